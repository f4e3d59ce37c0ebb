/*
 * Code-behind for a WPF user control that makes a new TalvilioProSIFViewModel its DataContext,
 * fills that view model's instrument-number list, and turns UI events into view-model calls or
 * into events for the hosting code. ChangeInstrumentNoCollectFlg is the shared state: while it is
 * set, the register, module-count and instrument-number handlers return without acting. Checkbox
 * handlers refuse a check when the selected module has no items left, and text handlers clamp
 * typed numbers to the view model's limits. Read, write and instrument-number changes are passed
 * to the host through three events whose arguments carry a ResultOk flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfBrisaToProSIF.ViewModel;

namespace WpfBrisaToProSIF;
/// <summary>
/// TalvilioProSIF.xaml の相互作用ロジック
/// </summary>
public partial class TalvilioProSIF : UserControl
{
    public TalvilioProSIF()
    {
        InitializeComponent();

        // ViewModel reads DataContext back by cast, so this assignment must come before any use of
        // ViewModel.
        DataContext = new TalvilioProSIFViewModel();
        // The flag stays raised while the list is cleared and refilled, so handlers that check it
        // do nothing during the refill.
        ViewModel.ChangeInstrumentNoCollectFlg = true;
        ViewModel.ListInstrumentNo.Clear();
        // The list holds 95 numbers either way: 0 to 94 when ProtocolTalvilioFlg is set, otherwise
        // 1 to 95.
        if (ViewModel.ProtocolTalvilioFlg)
        {
            for (ushort i = 0; i <= 94; i++)
            {
                ViewModel.ListInstrumentNo.Add(i);
            }
        }
        else
        {
            for (ushort i = 1; i <= 95; i++)
            {
                ViewModel.ListInstrumentNo.Add(i);
            }
        }
        // Lowering the flag lets later user changes reach the view model.
        ViewModel.ChangeInstrumentNoCollectFlg = false;
    }

    /// <summary>
    /// Casts DataContext on every read, so it always returns whatever view model is currently set.
    /// </summary>
    public TalvilioProSIFViewModel ViewModel
    {
        get { return (TalvilioProSIFViewModel)DataContext; }
    }

    /// <summary>
    /// A check is refused when the selected module's MonitorItemRem is 0: the box is unchecked
    /// again and no register is updated. Any other check or uncheck updates the monitor, Settei and
    /// system registers, in that order.
    /// </summary>
    private void MonitorSelect(object sender, RoutedEventArgs e)
    {
        CheckBox cb = sender as CheckBox;
        if (cb.IsChecked == true)
        {
            if (ViewModel.Modules[(int)ViewModel.IndexSelected].MonitorItemRem == 0)
            {
                e.Handled = true;
                cb.IsChecked = false;
                return;
            }
        }
        ViewModel.UpdateRegisterMonitor(true);
        ViewModel.UpdateRegisterSettei(false);
        ViewModel.UpdateRegisterSystem(true);
    }

    /// <summary>
    /// Same gate as MonitorSelect but on SetItemRem; on success only the Settei and system
    /// registers are updated, and monitor registers are left as they are.
    /// </summary>
    private void SetteiSelect(object sender, RoutedEventArgs e)
    {
        CheckBox cb = sender as CheckBox;
        if (cb.IsChecked == true)
        {
            if (ViewModel.Modules[(int)ViewModel.IndexSelected].SetItemRem == 0)
            {
                e.Handled = true;
                cb.IsChecked = false;
                return;
            }
        }
        ViewModel.UpdateRegisterSettei(true);
        ViewModel.UpdateRegisterSystem(true);
    }

    private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        // Selecting a module makes it the one the tabs show and edit.
        if (e.NewValue != null)
        {
            ViewModel.SelectedItemCommand.Execute(e.NewValue);
        }
    }

    private void PLCRegisterStarNoChange(object sender, TextChangedEventArgs e)
    {
        // The bindings fire while the host builds the modules; the build sets the registers at its end.
        if (ViewModel.ChangeInstrumentNoCollectFlg)
        {
            return;
        }
        // Same order as MonitorSelect, but the monitor update is called with false.
        ViewModel.UpdateRegisterMonitor(false);
        ViewModel.UpdateRegisterSettei(false);
        ViewModel.UpdateRegisterSystem(true);
    }

    private void ButtonNext_Click(object sender, RoutedEventArgs e)
    {
        // Moves forward one tab from index 0, 1 or 2; at index 3 or any other index nothing
        // changes.
        if (sif_tab.SelectedIndex == 0)
            sif_tab.SelectedIndex = 1;
        else
          if (sif_tab.SelectedIndex == 1)
            sif_tab.SelectedIndex = 2;
        else
            if (sif_tab.SelectedIndex == 2)
            sif_tab.SelectedIndex = 3;
    }

    private void ButtonBack_Click(object sender, RoutedEventArgs e)
    {
        // Moves back one tab from index 1, 2 or 3; at index 0 nothing changes.
        if (sif_tab.SelectedIndex == 1)
            sif_tab.SelectedIndex = 0;
        else
        if (sif_tab.SelectedIndex == 2)
            sif_tab.SelectedIndex = 1;
        else
        if (sif_tab.SelectedIndex == 3)
            sif_tab.SelectedIndex = 2;
    }

    private void ModuleNumChanged(object sender, TextChangedEventArgs e)
    {
        TextBox tb = sender as TextBox;
        // While the host builds the modules they are shown as the count says already.
        if (ViewModel.ChangeInstrumentNoCollectFlg)
        {
            return;
        }
        // Empty text or text that is not a ushort (for example "70000" or "-1") is ignored rather
        // than clamped. If MaxValue were 8 and "12" were typed, Value becomes 8 and
        // ModuleNumChanged is not called in this pass.
        if (tb.Text != "" && ushort.TryParse(tb.Text, out ushort num))
        {
            if (num > ViewModel.SystemTab.ModuleNum.MaxValue)
            {
                ViewModel.SystemTab.ModuleNum.Value = (uint)ViewModel.SystemTab.ModuleNum.MaxValue;
            }
            else
            if (num < ViewModel.SystemTab.ModuleNum.MinValue)
            {
                ViewModel.SystemTab.ModuleNum.Value = (uint)ViewModel.SystemTab.ModuleNum.MinValue;
            }
            else
                ViewModel.ModuleNumChanged();
        }
    }

    private void NumericOnly(object sender, TextCompositionEventArgs e)
    {
        // Tests only the newly typed text, not the whole box content, so digits and a dot pass and
        // any other character is blocked.
        if (!System.Text.RegularExpressions.Regex.IsMatch(e.Text.ToString(), "^[0-9]*(?:\\.[0-9]*)?$"))
        {
            e.Handled = true;
        }
    }

    private void ModuleNumPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        // Each of the four tap handlers passes its own mode, 0 to 3, to ShowTenkey.
        int TenkeyMode = 0;

        ViewModel.ShowTenkey(TenkeyMode);
    }

    private void PlcRegisterPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int TenkeyMode = 1;

        ViewModel.ShowTenkey(TenkeyMode);
    }

    private void PlcResTimeWaitPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int TenkeyMode = 2;

        ViewModel.ShowTenkey(TenkeyMode);
    }

    private void PlcStartTimeWaitPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int TenkeyMode = 3;

        ViewModel.ShowTenkey(TenkeyMode);
    }

    private void PlcResTimeWaitTextChanged(object sender, TextChangedEventArgs e)
    {
        TextBox tb = sender as TextBox;
        // Only the upper limit is enforced here, and no other view-model call follows.
        if (tb.Text != "" && ushort.TryParse(tb.Text, out ushort num))
        {
            if (num > ViewModel.SystemTab.PlcResTimeWait.MaxValue)
            {
                ViewModel.SystemTab.PlcResTimeWait.Value = (uint)ViewModel.SystemTab.PlcResTimeWait.MaxValue;
            }
        }
    }

    private void PlcStartTimeWaitTextChanged(object sender, TextChangedEventArgs e)
    {
        TextBox tb = sender as TextBox;
        // Unlike PlcResTimeWait, this value is clamped at both its maximum and its minimum.
        if (tb.Text != "" && ushort.TryParse(tb.Text, out ushort num))
        {
            if (num > ViewModel.SystemTab.PlcStartTimeWait.MaxValue)
            {
                ViewModel.SystemTab.PlcStartTimeWait.Value = (uint)ViewModel.SystemTab.PlcStartTimeWait.MaxValue;
            }
            else
            if (num < ViewModel.SystemTab.PlcStartTimeWait.MinValue)
            {
                ViewModel.SystemTab.PlcStartTimeWait.Value = (uint)ViewModel.SystemTab.PlcStartTimeWait.MinValue;
            }
        }
    }

    public event RequestReadDeviceEventHandler RequestReadDevice;
    public delegate void RequestReadDeviceEventHandler(object sender, RequestReadDeviceEventArgs e);
    /// <summary>
    /// Raises RequestReadDevice with this control as sender, and only when there is at least one
    /// subscriber.
    /// </summary>
    public virtual void OnRequestReadDevice(RequestReadDeviceEventArgs e)
    {
        if (RequestReadDevice != null)
        {
            RequestReadDevice(this, e);
        }
    }

    private void ReadFromDevice(object sender, RoutedEventArgs e)
    {
        // ResultOk is set to true before raising, and this method does not read it back
        // afterwards.
        RequestReadDeviceEventArgs re = new RequestReadDeviceEventArgs();
        re.ResultOk = true;
        OnRequestReadDevice(re);
    }

    public event RequestWriteDeviceEventHandler RequestWriteDevice;
    public delegate void RequestWriteDeviceEventHandler(object sender, RequestWriteDeviceEventArgs e);
    public virtual void OnRequestWriteDevice(RequestWriteDeviceEventArgs e)
    {
        if (RequestWriteDevice != null)
        {
            RequestWriteDevice(this, e);
        }
    }

    private void WriteToDevice(object sender, RoutedEventArgs e)
    {
        RequestWriteDeviceEventArgs we = new RequestWriteDeviceEventArgs();
        we.ResultOk = true;
        OnRequestWriteDevice(we);
    }

    private void InstrumentNoChanged(object sender, SelectionChangedEventArgs e)
    {
        // Skipped while the list is refilled or the host builds modules.
        if(!ViewModel.ChangeInstrumentNoCollectFlg)
        {
            // Compares the values currently stored, before the new combo selection is read; if
            // they are already equal, nothing is written and no event is raised.
            if (!(ViewModel.ModuleSelected.InstrumentNum == ViewModel.SystemTab.InstrumentNo))
            {
                // The cast needs the selected item to be a boxed ushort. The new number is written
                // to both SystemTab and the selected module before the host is told.
                ViewModel.SystemTab.InstrumentNo = (ushort)cmbInstrumentNo.SelectedItem;
                ViewModel.ModuleSelected.InstrumentNum = ViewModel.SystemTab.InstrumentNo;
                RequestChangeInstrumentNoEventArgs re = new RequestChangeInstrumentNoEventArgs();
                re.ResultOk = true;
                OnRequestChangeInstrumentNo(re);
            }
        }
    }

    public event RequestChangeInstrumentNoEventHandler RequestChangeInstrumentNo;
    public delegate void RequestChangeInstrumentNoEventHandler(object sender, RequestChangeInstrumentNoEventArgs e);
    /// <summary>
    /// Raises RequestChangeInstrumentNo with this control as sender when it has subscribers.
    /// </summary>
    public virtual void OnRequestChangeInstrumentNo(RequestChangeInstrumentNoEventArgs e)
    {
        if (RequestChangeInstrumentNo != null)
        {
            RequestChangeInstrumentNo(this, e);
        }
    }
}

/// <summary>
/// Argument classes for the three request events; each carries a single ResultOk flag, which the
/// raising methods set to true.
/// </summary>
public class RequestReadDeviceEventArgs : EventArgs
{
    public bool ResultOk;
}
public class RequestWriteDeviceEventArgs : EventArgs
{
    public bool ResultOk;
}
public class RequestChangeInstrumentNoEventArgs : EventArgs
{
    public bool ResultOk;
}
