/*
 * A WPF user control that creates its own view model as data context and passes input events on to
 * it. Checkbox handlers undo a check when the selected module has no remaining items of that kind;
 * otherwise they call the view model's register update methods. Text-changed handlers clamp
 * numeric entries by writing a min or max back into the bound values. Next and Back move a tab
 * control through indices 0 to 3. Read and write buttons raise events so that a host can do the
 * device work.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using WpfTenkey;
using WpfBrisaToProSIF.ViewModel;
using static System.Collections.Specialized.BitVector32;
using static System.Net.Mime.MediaTypeNames;
using System.Drawing;
using Image = System.Drawing.Image;

namespace WpfBrisaToProSIF;

/// <summary>
/// TalvilioProSIF.xaml の相互作用ロジック
/// </summary>
public partial class TalvilioProSIF : UserControl
{
    /// <summary>
    /// Casts on every access, so if DataContext is replaced by an object of another type, this
    /// throws InvalidCastException.
    /// </summary>
    public TalvilioProSIFViewModel ViewModel => (TalvilioProSIFViewModel)DataContext;

    public TalvilioProSIF()
    {
        InitializeComponent();
        // Must stay set here, because every handler reaches the view model through the ViewModel
        // property.
        DataContext = new TalvilioProSIFViewModel();
    }


    public delegate void RequestReadDeviceEventHandler(object sender, RequestReadDeviceEventArgs e);
    public event RequestReadDeviceEventHandler? RequestReadDevice;

    public delegate void RequestWriteDeviceEventHandler(object sender, RequestWriteDeviceEventArgs e);
    public event RequestWriteDeviceEventHandler? RequestWriteDevice;

    public virtual void OnRequestReadDevice(RequestReadDeviceEventArgs e)
    {
        // Handlers may change e.ResultOk, but the caller in this class never reads it afterwards.
        RequestReadDevice?.Invoke(this, e);
    }

    public virtual void OnRequestWriteDevice(RequestWriteDeviceEventArgs e)
    {
        RequestWriteDevice?.Invoke(this, e);
    }

    private void MonitorSelect(object sender, RoutedEventArgs e)
    {

        var checkBox = sender as CheckBox;
        if (checkBox.IsChecked == true)
        {
            // IndexSelected.Value is cast to int and used directly as the index, so it must be a
            // valid position in Modules.
            if (ViewModel.Modules[(int)ViewModel.IndexSelected.Value].MonitorItemRem == 0)
            {
                // With no monitor items left, the check is undone and the register methods are not
                // called.
                e.Handled = true;
                checkBox.IsChecked = false;
            }
            else
            {
                // Monitor, setting and system registers are updated in this order; the setting
                // handler below leaves out the monitor step.
                ViewModel.UpdateRegisterMonitor(true);
                ViewModel.UpdateRegisterSettei(false);
                ViewModel.UpdateRegisterSystem(true);
            }
        }
        else
        {
            ViewModel.UpdateRegisterMonitor(true);
            ViewModel.UpdateRegisterSettei(false);
            ViewModel.UpdateRegisterSystem(true);
        }
    }

    private void SetteiSelect(object sender, RoutedEventArgs e)
    {
        var checkBox = sender as CheckBox;
        if (checkBox.IsChecked == true)
        {
            if (ViewModel.Modules[(int)ViewModel.IndexSelected.Value].SetItemRem == 0)
            {
                e.Handled = true;
                checkBox.IsChecked = false;
            }
            else
            {
                ViewModel.UpdateRegisterSettei(true);
                ViewModel.UpdateRegisterSystem(true);
            }
        }
        else
        {
            ViewModel.UpdateRegisterSettei(true);
            ViewModel.UpdateRegisterSystem(true);
        }
    }

    private void PLCRegisterStarNoChange(object sender, TextChangedEventArgs e)
    {
        // A new start number moves every block, so all three register groups are recalculated.
        ViewModel.UpdateRegisterMonitor(false);
        ViewModel.UpdateRegisterSettei(false);
        ViewModel.UpdateRegisterSystem(true);

    }

    private void ButtonNext_Click(object sender, RoutedEventArgs e)
    {
        // Stops at index 3; pressing Next on the last tab does nothing.
        if (sif_tab.SelectedIndex == 0)
            sif_tab.SelectedIndex = 1;
        else if (sif_tab.SelectedIndex == 1)
            sif_tab.SelectedIndex = 2;
        else if (sif_tab.SelectedIndex == 2)
            sif_tab.SelectedIndex = 3;
    }

    private void ButtonBack_Click(object sender, RoutedEventArgs e)
    {
        // Stops at index 0; pressing Back on the first tab does nothing.
        if (sif_tab.SelectedIndex == 1)
            sif_tab.SelectedIndex = 0;
        else if (sif_tab.SelectedIndex == 2)
            sif_tab.SelectedIndex = 1;
        else if (sif_tab.SelectedIndex == 3)
            sif_tab.SelectedIndex = 2;
    }

    private void ModuleNumChanged(object sender, TextChangedEventArgs e)
    {
        var textbox = sender as TextBox;
        // Empty text is skipped so that the user can clear the field while typing.
        if (textbox.Text != "")
        {
            // Example: MaxValue 8 and text "12" gives 12 > 8, so Value becomes 8 and
            // ModuleNumChanged is not called in this pass.
            if (ParseClamped(textbox.Text) > ViewModel.SystemTab.ModuleNum.MaxValue)
            {
                ViewModel.SystemTab.ModuleNum.Value = (uint)ViewModel.SystemTab.ModuleNum.MaxValue;

            }
            else if (ParseClamped(textbox.Text) < ViewModel.SystemTab.ModuleNum.MinValue)
            {
                ViewModel.SystemTab.ModuleNum.Value = (uint)ViewModel.SystemTab.ModuleNum.MinValue;
            }
            else ViewModel.ModuleNumChanged();
        }
    }

    private void NumericOnly(object sender, TextCompositionEventArgs e)
    {
        

        // Runs on each piece of typed text: "5" or "." passes, while "a" or "-" is marked handled
        // and never reaches the box.
        if (!Regex.IsMatch(e.Text.ToString(), "^[0-9]*(?:\\.[0-9]*)?$"))
        {
            e.Handled = true;
        }
    }

    private void ModuleNumPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int num = 0;
        // The numbers 0 to 3 tell ShowTenkey which field the on-screen keypad is for.
        ViewModel.ShowTenkey(num);
    }

    private void PlcRegisterPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int num = 1;
        ViewModel.ShowTenkey(num);
    }

    private void PlcResTimeWaitPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int num = 2;
        ViewModel.ShowTenkey(num);
    }

    private void PlcStartTimeWaitPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        int num = 3;
        ViewModel.ShowTenkey(num);
    }

    private void PlcResTimeWaitTextChanged(object sender, TextChangedEventArgs e)
    {
        var textbox = sender as TextBox;
        if (textbox.Text != "")
        {
            // Only the upper bound is enforced here, unlike the start-wait handler below, which
            // also checks the minimum.
            if (ParseClamped(textbox.Text) > ViewModel.SystemTab.PlcResTimeWait.MaxValue)
            {
                ViewModel.SystemTab.PlcResTimeWait.Value = (uint)ViewModel.SystemTab.PlcResTimeWait.MaxValue;

            }
        }
    }

    private void PlcStartTimeWaitTextChanged(object sender, TextChangedEventArgs e)
    {
        var textbox = sender as TextBox;
        if (textbox.Text != "")
        {
            if (ParseClamped(textbox.Text) > ViewModel.SystemTab.PlcStartTimeWait.MaxValue)
            {
                ViewModel.SystemTab.PlcStartTimeWait.Value = (uint)ViewModel.SystemTab.PlcStartTimeWait.MaxValue;

            }
            else if (ParseClamped(textbox.Text) < ViewModel.SystemTab.PlcStartTimeWait.MinValue)
            {
                ViewModel.SystemTab.PlcStartTimeWait.Value = (uint)ViewModel.SystemTab.PlcStartTimeWait.MinValue;
            }
        }
    }

    private void ReadFromDevice(object sender, RoutedEventArgs e)
    {
        var eventArg = new RequestReadDeviceEventArgs();
        // ResultOk starts as true, and a handler may set it to false.
        eventArg.ResultOk = true;


        OnRequestReadDevice(eventArg);
    }

    private void WriteToDevice(object sender, RoutedEventArgs e)
    {
        var eventArgs = new RequestWriteDeviceEventArgs();
        eventArgs.ResultOk = true;

        OnRequestWriteDevice(eventArgs);
    }

    /// <summary>
    /// Reads the whole-number part of the text. Values beyond the 16-bit range become ushort.MaxValue.
    /// </summary>
    private static ushort ParseClamped(string text)
    {
        // Example: "123.9" gives "123" and so 123; ".5" gives "" and so 0; "70000" or "-1" fails
        // TryParse and gives 65535, so it clamps to the maximum.
        var digits = text.Split('.')[0];
        if (digits == "") return 0;
        return ushort.TryParse(digits, out ushort value) ? value : ushort.MaxValue;
    }

}

public class RequestReadDeviceEventArgs : EventArgs
{
    /// <summary>
    /// A public field that handlers write to report the outcome of the read request.
    /// </summary>
    public bool ResultOk;
}
public class RequestWriteDeviceEventArgs : EventArgs
{
    /// <summary>
    /// Works like the read result, but for write requests.
    /// </summary>
    public bool ResultOk;
}
