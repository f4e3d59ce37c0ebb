using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BrisaToDataBase;
using ConsoleApp.Form;
using ConsoleApp.ViewModel;

namespace ConsoleApp
{
    /// <summary>
    /// The main window: creates TaskMgr and MainViewModel, loads the settings and the item tables
    /// and hands the shared objects on. Events the view model takes as commands are forwarded here.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly TaskMgr _task;
        private readonly MainViewModel vm;

        public MainWindow()
        {
            InitializeComponent();

            _task = new TaskMgr();

            // The password is asked for unless none is set or its check is switched off.
            SystemXML.SystemParamater param = _task.SystemXML.Paramater!;
            if (!string.IsNullOrEmpty(param.Password) && param.PasswordEnable != API.HashPassword("True"))
            {
                new formPasswordInput(_task, param.Password).ShowDialog();
            }

            _task.MonitorVer = Common.GetAssemblyVersion();

            string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SAMPLE VENDOR", "SWC-ACS201M_V201");
            _task.SetDataDir = Directory.CreateDirectory(Path.Combine(dataDir, Common.SETDATA_FOLDER)).FullName;
            _task.SIFDataDir = Directory.CreateDirectory(Path.Combine(dataDir, Common.SIFDATA_FOLDER)).FullName;
            _task.LoggingDir = Directory.CreateDirectory(Path.Combine(dataDir, Common.LOGGING_FOLDER)).FullName;
            Directory.CreateDirectory(Path.Combine(dataDir, Common.REPORT_FOLDER));

            _task.XMLtoComDevice();
            _task.Protocol_Update();
            _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);

            _task.MakeBaseDictionary();
            _task.MakeItemCommon();
            _task.MakeItemCommonInfoSIF();
            _task.MakeItemSIF_Display();
            _task.GetInfoForItemSIF_Display();
            _task.MakeDataSIFForMultiDevices();
            _task.InitalDataForTreeviewDrg();
            _task.GetFWUpdateData();

            _task._formSubDispUPDown = new formSubDispUPDown(_task);
            _task._formConnectDevicesSelect = new formConnectDevicesSelect(_task);
            _task._formStatusFlag = new formStatusFlag(_task);
            ushort first = _task.ItemArr.ConnectItemArr[0];
            foreach (string address in _task.StatusFlgAdd)
            {
                _task._formStatusFlag.ViewModel.AddStatusFlgCommand.Execute(new StatusFlag { Flag = _task.ItemCommon[Common.GetDicKey(first, address)] });
            }

            foreach (ushort eq in _task.ItemArr.ConnectItemArr)
            {
                _task.UpdateItemCommonOnlineToOffline(eq);
                _task.UpdateItemCommon(eq, "readall");
            }

            vm = new MainViewModel { _task = _task };
            vm.DisplayItems = _task.ControlDisplay;
            vm.ItemArrMVVM = _task.ItemArr;
            vm.DisplaySelectItemArrMVVM = _task.DisplaySelectItemArr;
            vm.LicenseFlgItem = _task.LicenseFlgInfo;
            vm.ComErrorItems = _task.CommunicationErrors;
            vm.DevVersionItems = _task.CheckDevVersions;
            vm.MainDG = MainDG;
            vm.graph = proGraph.ViewModel;
            vm.skgr = new WpfBrisaToChart.TalvilioGraphViewModel();
            _task.MakeItem(vm.GroupDatas);

            DataContext = vm;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            vm.InitProGraphAndGraphCommand.Execute(null);
            vm.UpdateInstrumentNoCmb();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            _task._bCloseFlag = true;
            _task.Monitor_end();
        }

        /// <summary>
        /// One column per displayed device after the name column, each showing that device's cell of the row.
        /// </summary>
        private void UpdateDeviceColumns()
        {
            while (MainDG.Columns.Count > 1)
            {
                MainDG.Columns.RemoveAt(1);
            }
            int count = vm.DataGridRowDatas?.Count > 0 ? vm.DataGridRowDatas[0].Cells.Count : 0;
            for (int j = 0; j < count; j++)
            {
                FrameworkElementFactory cell = new FrameworkElementFactory(typeof(ContentControl));
                cell.SetBinding(ContentControl.ContentProperty, new Binding($"Cells[{j}]"));
                cell.SetValue(ContentControl.ContentTemplateProperty, FindResource("CellTemplate"));
                MainDG.Columns.Add(new DataGridTemplateColumn
                {
                    Header = Properties.Resources.MainForm_024 + vm.GroupComms[j].InstruNo,
                    Width = vm.WidthDevColumn,
                    CellTemplate = new DataTemplate { VisualTree = cell }
                });
            }
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            vm.TreeViewSelectedItemCommand.Execute(e.NewValue);
            UpdateDeviceColumns();
        }

        private void DGTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e) => vm.DGPreviewTextInputCommand.Execute(e);

        private void DGTextBox_LostFocus(object sender, RoutedEventArgs e) => vm.DGTextBoxLostFocusCommand.Execute(((FrameworkElement)sender).DataContext);

        private void DGTextBox_KeyUp(object sender, KeyEventArgs e) => vm.DGTextBoxKeyUpCommand.Execute(((FrameworkElement)sender).DataContext);

        private void DGCell_MouseDoubleClick(object sender, MouseButtonEventArgs e) => vm.ShowTenKeyCommand.Execute(((FrameworkElement)sender).DataContext);

        private void DGCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e) => vm.DGComboboxSelectChangedCommand.Execute(((FrameworkElement)sender).DataContext);

        private void RowHeaderToggleButton_Click(object sender, RoutedEventArgs e) => vm.DGHeaderRowToggleButtonClickCommand.Execute(e);

        private void MainDG_LoadingRowDetails(object sender, DataGridRowDetailsEventArgs e) => vm.RowDetailGridLoadingRowDetailsCommand.Execute(e);

        private void MonitorTextBox_Click(object sender, MouseButtonEventArgs e) => vm.TextBoxClickCommand.Execute(((FrameworkElement)sender).Tag);

        private void MonitorCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a choice the user makes is sent; the binding's own selection on load is not.
            ComboBox combo = (ComboBox)sender;
            if (combo.IsDropDownOpen || combo.IsKeyboardFocusWithin)
            {
                vm.ComboboxSelectChangeCommand.Execute(combo.Tag);
            }
        }

        private void PidBlock_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (pidBlockCombo.SelectedIndex >= 0)
            {
                vm.MonitorItem.PidBlockSelectionChangeCommand.Execute(pidBlockCombo.SelectedIndex);
            }
        }

        private void WaitBlock_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (waitBlockCombo.SelectedIndex >= 0)
            {
                vm.MonitorItem.WaitBlockSelectionChangeCommand.Execute(waitBlockCombo.SelectedIndex);
            }
        }
    }
}
