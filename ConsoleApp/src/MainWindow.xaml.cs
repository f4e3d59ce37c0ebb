/*
 * Builds and runs the main screen: the constructor asks for the password, creates the data
 * folders, loads the port settings and item tables into one TaskMgr, makes the helper forms and
 * fills a MainViewModel that becomes the DataContext. The device grid keeps a fixed name column
 * and adds one template column per device shown; UpdatePageCount, ShowPage and UpdateDeviceColumns
 * rebuild the pages, tree and columns whenever the device set, page size, tree choice or a
 * header's device changes. Menu handlers open forms kept on TaskMgr and reuse them, and port
 * changes first pass ConfirmOffline. Grid and monitor events go to view model commands.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BrisaToDataBase;
using ConsoleApp.Form;
using ConsoleApp.ViewModel;
using RJCP.IO.Ports;

namespace ConsoleApp
{
    /// <summary>
    /// The main window: creates TaskMgr and MainViewModel, loads the settings and the item tables
    /// and hands the shared objects on. Events the view model takes as commands are forwarded here.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Passed to the view model and to the forms this window creates, other than the
        /// password-setting form.
        /// </summary>
        private readonly TaskMgr _task;
        private readonly MainViewModel vm;

        public MainWindow()
        {
            InitializeComponent();

            _task = new TaskMgr();

            // The password is asked for unless none is set or its check is switched off.
            SystemXML.SystemParamater param = _task.SystemXML.Paramater!;
            // PasswordEnable is kept as a hash; the prompt is skipped only when it equals the hash
            // of "True".
            if (!string.IsNullOrEmpty(param.Password) && param.PasswordEnable != API.HashPassword("True"))
            {
                // Only the right password closes the prompt with true; closed any other way, the program ends as its Cancel does.
                if (new formPasswordInput(_task, param.Password).ShowDialog() != true)
                {
                    // Ends the whole process before any folder, port or table is set up.
                    Environment.Exit(0);
                }
            }

            _task.MonitorVer = Common.GetAssemblyVersion();

            // Every folder below sits under this one in the user's Documents; CreateDirectory
            // makes any missing parent and leaves an existing folder as it is.
            string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SAMPLE VENDOR", "SWC-ACS201M_V201");
            // FullName keeps each folder's absolute path on TaskMgr; the report folder is created
            // but its path is not stored here.
            _task.SetDataDir = Directory.CreateDirectory(Path.Combine(dataDir, Common.SETDATA_FOLDER)).FullName;
            _task.SIFDataDir = Directory.CreateDirectory(Path.Combine(dataDir, Common.SIFDATA_FOLDER)).FullName;
            _task.LoggingDir = Directory.CreateDirectory(Path.Combine(dataDir, Common.LOGGING_FOLDER)).FullName;
            Directory.CreateDirectory(Path.Combine(dataDir, Common.REPORT_FOLDER));

            _task.XMLtoComDevice();
            _task.Protocol_Update();
            // LoadComSet takes every setting from _task.Com; ComApply_Click repeats this
            // Protocol_Update then LoadComSet order after changing those values.
            _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);

            // The tables are built before the status flags below look items up in ItemCommon and
            // before the view model is filled.
            _task.MakeBaseDictionary();
            _task.MakeItemCommon();
            _task.MakeItemCommonInfoSIF();
            _task.MakeItemSIF_Display();
            _task.GetInfoForItemSIF_Display();
            _task.MakeDataSIFForMultiDevices();
            _task.InitalDataForTreeviewDrg();
            _task.GetFWUpdateData();

            // These three forms are made once and kept on TaskMgr; Online_Click and
            // ConnectSet_Click show the same instances again.
            _task._formSubDispUPDown = new formSubDispUPDown(_task);
            _task._formConnectDevicesSelect = new formConnectDevicesSelect(_task);
            _task._formStatusFlag = new formStatusFlag(_task);
            // Needs at least one entry in ConnectItemArr; the status flags come from the items of
            // this first connected instrument only.
            ushort first = _task.ItemArr.ConnectItemArr[0];
            foreach (string address in _task.StatusFlgAdd)
            {
                // Each address becomes one StatusFlag whose Flag is the ItemCommon entry under the
                // key GetDicKey builds from that instrument and the address.
                _task._formStatusFlag.ViewModel.AddStatusFlgCommand.Execute(new StatusFlag { Flag = _task.ItemCommon[Common.GetDicKey(first, address)] });
            }

            _task.PrepareConnectedItems();

            vm = new MainViewModel { _task = _task };
            vm.DisplayItems = _task.ControlDisplay;
            vm.ItemArrMVVM = _task.ItemArr;
            vm.DisplaySelectItemArrMVVM = _task.DisplaySelectItemArr;
            vm.LicenseFlgItem = _task.LicenseFlgInfo;
            vm.ComErrorItems = _task.CommunicationErrors;
            vm.DevVersionItems = _task.CheckDevVersions;
            vm.MainDG = MainDG;
            // Set here as the device columns' width is: a binding to MainDG from inside its own columns cannot be resolved while it is built.
            MainDG.Columns[0].Width = vm.WidthNameColumn;
            vm.graph = proGraph.ViewModel;
            vm.skgr = new WpfBrisaToChart.TalvilioGraphViewModel();
            // Sets DisplayNo, DisplayNoSetValue and DisplayPageNo before the tree is built and
            // before the page text reads DisplayPageNo.
            UpdatePageCount();
            // Fills the view model's GroupDatas tree, the same call ShowPage makes after replacing
            // that collection.
            _task.MakeItem(vm.GroupDatas);
            pageText.Text = $"{vm.DisplayPageIndex + 1} / {vm.DisplayPageNo}";

            // Set last, so the bindings first see a fully filled view model.
            DataContext = vm;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            vm.InitProGraphAndGraphCommand.Execute(null);
            vm.UpdateInstrumentNoCmb();
            // The menu tick shows the saved SyncRunStart; LoggingAutoStart_Click writes it back.
            menuLoggingAutoStart.IsChecked = _task.SystemXML.Paramater!.SyncRunStart;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Set before Monitor_end: while it is false, formLicense's closing handler only hides
            // that window instead of letting it close.
            _task._bCloseFlag = true;
            _task.Monitor_end();
        }

        /// <summary>
        /// One column per displayed device after the name column, each showing that device's cell of the row.
        /// </summary>
        private void UpdateDeviceColumns()
        {
            // Column 0 is the name column and stays; every device column after it is removed and
            // built again.
            while (MainDG.Columns.Count > 1)
            {
                MainDG.Columns.RemoveAt(1);
            }
            // The first row decides the column count, so with no rows no device column is made;
            // DeviceHeader indexes GroupComms with the same j, so GroupComms needs at least that
            // many entries.
            int count = vm.DataGridRowDatas?.Count > 0 ? vm.DataGridRowDatas[0].Cells.Count : 0;
            for (int j = 0; j < count; j++)
            {
                FrameworkElementFactory cell = new FrameworkElementFactory(typeof(ContentControl));
                // Each column binds its ContentControl to one cell of the row, e.g. the third
                // device column to Cells[2], and draws it with the CellTemplate resource.
                cell.SetBinding(ContentControl.ContentProperty, new Binding($"Cells[{j}]"));
                cell.SetValue(ContentControl.ContentTemplateProperty, FindResource("CellTemplate"));
                MainDG.Columns.Add(new DataGridTemplateColumn
                {
                    Header = DeviceHeader(j),
                    Width = vm.WidthDevColumn,
                    CellTemplate = new DataTemplate { VisualTree = cell }
                });
            }
        }

        /// <summary>
        /// Devices per page (from System.xml) and the page count of the displayed devices.
        /// </summary>
        private void UpdatePageCount()
        {
            // Math.Max keeps at least one entry, so the clamp and the division below never work on
            // zero.
            int count = Math.Max(1, _task.DisplaySelectItemArr.ConnectItemArr.Count);
            vm.ScreenDisplayItems = new ObservableCollection<ushort>(Enumerable.Range(1, count).Select(n => (ushort)n));
            vm.DisplayNo = (ushort)Math.Clamp(_task.SystemXML.Paramater!.DisplayNumber, 1, count);
            _task.DisplayNoSetValue = vm.DisplayNo;
            // Rounds up: 5 devices with DisplayNumber 2 give DisplayNo 2 and (5 + 2 - 1) / 2 = 3
            // pages; DisplayNumber 9 is clamped to 5, giving 1 page.
            vm.DisplayPageNo = (ushort)((count + vm.DisplayNo - 1) / vm.DisplayNo);
        }

        /// <summary>
        /// Shows the page's devices: the tree and the grid are rebuilt from DGStartDeviceIndex, keeping the selection.
        /// </summary>
        private void ShowPage(int pageIndex)
        {
            // The clamp makes Back on the first page and Next on the last reload the same page; it
            // needs DisplayPageNo of at least 1, which UpdatePageCount ensures.
            vm.DisplayPageIndex = (ushort)Math.Clamp(pageIndex, 0, vm.DisplayPageNo - 1);
            // Example: page index 2 with 2 devices per page starts at device index 4.
            _task.DGStartDeviceIndex = (ushort)(vm.DisplayPageIndex * _task.DisplayNoSetValue);
            pageText.Text = $"{vm.DisplayPageIndex + 1} / {vm.DisplayPageNo}";

            // Read before GroupDatas is replaced and written back after MakeItem, so the tree
            // keeps the same group and branch; the rebuilt tree must still have both, as they are
            // indexed directly.
            int group = vm.GroupIndexSelect, branch = vm.BranchIndexSelect;
            vm.GroupDatas = [];
            _task.MakeItem(vm.GroupDatas);
            vm.GroupIndexSelect = group;
            vm.BranchIndexSelect = branch;
            vm.GroupComms = vm.GroupDatas[group].GroupBranchs[branch].InstruDatas;
            // The grid source is refreshed before the columns, as UpdateDeviceColumns counts the
            // cells of the first row of DataGridRowDatas.
            vm.UpdateDataGridBinSource();
            UpdateDeviceColumns();
        }

        private void PageBack_Click(object sender, RoutedEventArgs e) => ShowPage(vm.DisplayPageIndex - 1);

        private void PageNext_Click(object sender, RoutedEventArgs e) => ShowPage(vm.DisplayPageIndex + 1);

        private void DisplayNo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsLoaded skips selections made while the window is still being built, and choosing
            // the current value again does nothing; DisplayNumber is set first because
            // UpdatePageCount reads it.
            if (IsLoaded && ((ComboBox)sender).SelectedItem is ushort no && no != _task.DisplayNoSetValue)
            {
                _task.SystemXML.Paramater!.DisplayNumber = no;
                UpdatePageCount();
                ShowPage(0);
            }
        }

        /// <summary>
        /// The instrument of the grid's current device column, else the first connected one.
        /// </summary>
        private ushort SelectedInstrument()
        {
            // Column index minus one maps device columns to GroupComms, e.g. column 3 to entry 2;
            // the name column or no current column gives -1, and the first connected instrument is
            // used.
            int j = MainDG.CurrentColumn == null ? -1 : MainDG.Columns.IndexOf(MainDG.CurrentColumn) - 1;
            return vm.GroupComms != null && j >= 0 && j < vm.GroupComms.Count ? vm.GroupComms[j].InstruNo!.Value : _task.ItemArr.ConnectItemArr[0];
        }

        /// <summary>
        /// A device column's header: the device shown (a change rebuilds the grid for the new one) and its per-device commands.
        /// </summary>
        private ComboBox DeviceHeader(int j)
        {
            // The header's device is read once here; the selection handler and every menu item use
            // this captured value.
            ushort ins = vm.GroupComms[j].InstruNo!.Value;
            ComboBox header = new ComboBox { ItemsSource = vm.DGComboDisplayList, DisplayMemberPath = nameof(InstrumentProxy.Instrument) };
            header.SelectedItem = vm.DGComboDisplayList.FirstOrDefault(x => x.Instrument == ins);
            header.SelectionChanged += (s, e) =>
            {
                if (header.SelectedItem is InstrumentProxy proxy && proxy.Instrument != ins)
                {
                    // The slot is the page start plus the column, e.g. start 4 and column 1 write
                    // slot 5; rebuilding the columns then replaces this header with one built for
                    // the new device.
                    _task.DisplaySelectItemArr.ConnectItemArr[_task.DGStartDeviceIndex + j] = proxy.Instrument;
                    vm.UpdateDataWhenChangeInstrument(ins, proxy.Instrument);
                    UpdateDeviceColumns();
                }
            };
            header.ContextMenu = new ContextMenu();
            foreach ((string text, ICommand command) in new (string, ICommand)[]
            {
                (Properties.Resources.Menu_Upload, vm.UploadItemCommand),
                (Properties.Resources.Menu_Download, vm.DownloadItemCommand),
                (Properties.Resources.Menu_DataClearAll, vm.DataClearItemCommand),
                (Properties.Resources.Menu_ProgramClear, vm.DataClearItem_ProgramCommand),
                (Properties.Resources.Menu_ErrorClear, vm.DataClearItem_ErrorItemCommand),
                (Properties.Resources.Menu_Print, vm.AllDataReportOneDeviceCommand),
            })
            {
                header.ContextMenu.Items.Add(new MenuItem { Header = text, Command = command, CommandParameter = ins });
            }
            return header;
        }

        // ---- Online / offline ----

        private async void Online_Click(object sender, RoutedEventArgs e)
        {
            // Online, a click goes offline; offline, RunItemArr is cleared and the connected
            // devices are checked, and only a true result opens _formSubDispUPDown modally.
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
            {
                _task.ChangeOnlineToOffline();
            }
            else
            {
                // Going online works on the devices that pass this check only.
                _task.RunItemArr.Clear();
                if (await _task.Sendcomm.ConnectChkAsync(_task.ItemArr.ConnectItemArr))
                {
                    _task._formSubDispUPDown.ShowDialog();
                }
            }
        }

        private void ConnectSet_Click(object sender, RoutedEventArgs e)
        {
            // UpdateCheckComStatus runs before the dialog is shown; after it closes, the device
            // lists and pages are rebuilt both online and offline.
            _task._formConnectDevicesSelect.UpdateCheckComStatus();
            _task._formConnectDevicesSelect.ShowDialog();
            // Offline, a device ticked here is prepared as at start; online, its check and upload do that.
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                _task.PrepareConnectedItems();
            }
            ShowConnectedDevices();
        }

        /// <summary>
        /// After the connected devices change: the device lists, the page count and the grid from page 1.
        /// </summary>
        private void ShowConnectedDevices()
        {
            // UpdatePageCount must set the new DisplayPageNo before ShowPage clamps to it.
            vm.UpdateInstrumentNoCmb();
            UpdatePageCount();
            ShowPage(0);
        }

        // ---- Manual communication settings ----

        private static readonly string[] Speeds = { "2400", "4800", "9600", "19200", "38400", "57600", "115200" };
        /// <summary>
        /// Indexed like cmbProtocol's items: the first entry is 0, the second 3.
        /// </summary>
        private static readonly short[] Protocols = { 0, 3 };

        /// <summary>
        /// Shows the current settings in the panel.
        /// </summary>
        private void ShowComSettings()
        {
            // Port names are read anew each time the panel opens; Speed and Databit are strings,
            // so they select the matching string items by value.
            cmbPort.ItemsSource = new SerialPortStream().GetPortNames();
            cmbPort.Text = _task.Com.Port;
            cmbSpeed.ItemsSource = Speeds;
            cmbSpeed.SelectedItem = _task.Com.Speed;
            cmbDatabit.ItemsSource = new[] { "7", "8" };
            cmbDatabit.SelectedItem = _task.Com.Databit;
            cmbParity.ItemsSource = new[] { Parity.None, Parity.Even, Parity.Odd };
            cmbParity.SelectedItem = _task.Com.Parity;
            cmbStopbit.ItemsSource = new[] { StopBits.One, StopBits.Two };
            cmbStopbit.SelectedItem = _task.Com.Stopbit;
            cmbProtocol.ItemsSource = new[] { "Talvilio", "Modbus RTU" };
            // A protocol not in Protocols gives -1 and leaves the list unselected.
            cmbProtocol.SelectedIndex = Array.IndexOf(Protocols, _task.Com.Protocol);
        }

        private void ComPanel_Expanded(object sender, RoutedEventArgs e) => ShowComSettings();

        private void ComApply_Click(object sender, RoutedEventArgs e)
        {
            // The port is changed only offline, as the search and SIF screens do.
            if (!_task.ConfirmOffline())
            {
                return;
            }
            _task.Com.Port = cmbPort.Text;
            _task.Com.Speed = (string)cmbSpeed.SelectedItem;
            _task.Com.Databit = (string)cmbDatabit.SelectedItem;
            _task.Com.Parity = (Parity)cmbParity.SelectedItem;
            _task.Com.Stopbit = (StopBits)cmbStopbit.SelectedItem;
            // An empty selection's -1 becomes index 0, so protocol 0 is used.
            _task.Com.Protocol = Protocols[Math.Max(0, cmbProtocol.SelectedIndex)];
            _task.Protocol_Update();
            _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);
            // The applied settings are written back with ComDevicetoXML, then the instrument lists
            // and device columns are rebuilt.
            _task.ComDevicetoXML(true);
            vm.UpdateInstrumentNoCmb();
            UpdateDeviceColumns();
        }

        /// <summary>
        /// Shows the defaults that SaveComPara_SetDefault sets (protocol 0, 9600, 7 data bits, even parity);
        /// only Apply changes the live settings.
        /// </summary>
        private void ComDefault_Click(object sender, RoutedEventArgs e)
        {
            // Port and stop bits are left as the panel shows them.
            cmbProtocol.SelectedIndex = Array.IndexOf(Protocols, (short)0);
            cmbSpeed.SelectedItem = "9600";
            cmbDatabit.SelectedItem = "7";
            cmbParity.SelectedItem = Parity.Even;
        }

        // Back shows the live settings again.
        private void ComBack_Click(object sender, RoutedEventArgs e) => ShowComSettings();

        // ---- Menu ----

        private void Fileload_Click(object sender, RoutedEventArgs e) => _task.LoadFile();

        private void Filesave_Click(object sender, RoutedEventArgs e) => _task.SaveFile();

        private void Close_Click(object sender, RoutedEventArgs e) => Close();

        private void ComSearch_Click(object sender, RoutedEventArgs e)
        {
            // The search retunes the port, so it runs offline, as Apply does.
            if (!_task.ConfirmOffline())
            {
                return;
            }
            // Made on first use with this view model and reused; after it closes, the connected
            // items are prepared and the pages rebuilt.
            _task._formComAutoSearch ??= new formComAutoSearch(_task, vm);
            _task._formComAutoSearch.ShowDialog();
            _task.PrepareConnectedItems();
            ShowConnectedDevices();
        }

        /// <summary>
        /// A new copy-settings window each time, owned by this window and shown modally.
        /// </summary>
        private void CopySettings_Click(object sender, RoutedEventArgs e) => new CopySettingsView(_task) { Owner = this }.ShowDialog();

        private void Error_Click(object sender, RoutedEventArgs e)
        {
            // Created on first use and shown without blocking; later clicks show the same window.
            _task._formWriteItemError ??= new formWriteItemError(_task);
            _task._formWriteItemError.Show();
        }

        private async void FirmwareUpdate_Click(object sender, RoutedEventArgs e)
        {
            // The instrument is taken from the grid before regular reading is stopped.
            ushort ins = SelectedInstrument();
            // The update runs with regular reading stopped; the form starts it again when it is done.
            await _task.TaskRegularReadingEnd();
            // Built for ins only the first time; a reused form gets the device through the calls
            // below, and Show returns at once.
            _task._formDeviceSoftUpdate ??= new formDeviceSoftUpdate(_task, ins);
            // The grid's device takes the form's own path for a device change, so every write step goes to it.
            _task.FWUpdateSelectInstrumentNo = ins;
            _task._formDeviceSoftUpdate.UpdateDataWhenChangeInstrumentNo(ins);
            _task._formDeviceSoftUpdate.Show();
        }

        private void Option_Click(object sender, RoutedEventArgs e)
        {
            ushort ins = SelectedInstrument();
            // The first click builds the form for ins; later clicks pass ins to UpdateOptionData
            // on the kept form instead.
            if (_task._formOptionset == null)
            {
                _task._formOptionset = new formOptionset(_task, ins);
            }
            else
            {
                _task._formOptionset.UpdateOptionData(ins);
            }
            _task._formOptionset.Show();
        }

        /// <summary>
        /// A new sensor form each time, shown modally.
        /// </summary>
        private void Sensor_Click(object sender, RoutedEventArgs e) => new formSensor(_task).ShowDialog();

        // The logging items are shown only with a licence (see the menu's Visibility).
        private void LoggingStart_Click(object sender, RoutedEventArgs e) => vm.skgr.IsStart = true;

        private void LoggingStop_Click(object sender, RoutedEventArgs e) => vm.skgr.IsStart = false;

        private void LoggingAutoStart_Click(object sender, RoutedEventArgs e)
        {
            _task.SystemXML.Paramater!.SyncRunStart = menuLoggingAutoStart.IsChecked;
            _task.SystemXML.Write();
        }

        private void PasswordSet_Click(object sender, RoutedEventArgs e)
        {
            SystemXML.SystemParamater param = _task.SystemXML.Paramater!;
            // The form gets the current values; both are replaced and saved only when it returns
            // true, so cancelling changes nothing.
            formPasswordSet form = new formPasswordSet(param.Password, param.PasswordEnable);
            if (form.ShowDialog() == true)
            {
                param.Password = form.Password;
                param.PasswordEnable = form.PasswordEnable;
                _task.SystemXML.Write();
            }
        }

        private void License_Click(object sender, RoutedEventArgs e)
        {
            // The one license window is reused: its closing handler hides it while _bCloseFlag is
            // false, so ShowDialog can open it again.
            _task._formLicense ??= new formLicense(_task);
            _task._formLicense.ShowDialog();
        }

        private void Version_Click(object sender, RoutedEventArgs e)
        {
            _task._formAbout ??= new formAbout(_task);
            // Version data is updated each time before the kept window is shown.
            _task._formAbout.UpdateVersionData();
            _task._formAbout.Show();
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            vm.TreeViewSelectedItemCommand.Execute(e.NewValue);
            // The columns are rebuilt after the command, so their count and headers follow the
            // rows the new tree selection leaves.
            UpdateDeviceColumns();
        }

        private void DGTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e) => vm.DGPreviewTextInputCommand.Execute(e);

        /// <summary>
        /// These cell handlers pass the item the element is bound to as the command parameter.
        /// </summary>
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
            // A mouse pick has the drop-down open and a keyboard change has focus inside the box;
            // neither holds while the binding sets the value.
            if (combo.IsDropDownOpen || combo.IsKeyboardFocusWithin)
            {
                vm.ComboboxSelectChangeCommand.Execute(combo.Tag);
            }
        }

        private void PidBlock_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that is not sent.
            if (pidBlockCombo.SelectedIndex >= 0)
            {
                vm.MonitorItem.PidBlockSelectionChangeCommand.Execute(pidBlockCombo.SelectedIndex);
            }
        }

        private void WaitBlock_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (waitBlockCombo.SelectedIndex >= 0)
            {
                // Same -1 check as the PID block list.
                vm.MonitorItem.WaitBlockSelectionChangeCommand.Execute(waitBlockCombo.SelectedIndex);
            }
        }
    }
}
