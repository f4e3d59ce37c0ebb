/*
 * Shows a window of 95 numbered device checkboxes in six columns, where the user picks which
 * devices to connect to. Labels are numbered from 0 under protocol 0 and from 1 otherwise, and the
 * code reads a box's device number back by parsing its label. UpdateCheckComStatus loads the
 * current selection from the task and colours each box by its communication status. The buttons
 * and box clicks edit the selection and a running count, and OK hands a changed selection back to
 * the task. Closing is turned into hiding so the one instance is reused.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using BrisaToDataBase;
using ConsoleApp;

namespace ConsoleApp
{
    /// <summary>
    /// formConnectDevicesSelect.xaml の相互作用ロジック
    /// </summary>
    public partial class formConnectDevicesSelect : Window
    {
        //WPFでインスタンス化すると処理が1秒位とても重い
        //アプリ開始時にインスタンス化しておいて、表示・非表示を切り替え
        //終了時には非表示に変更して、一部リソースを開放
        public TaskMgr _task;
        /// <summary>
        /// Sorted device numbers that were checked when UpdateCheckComStatus last ran; btnOK
        /// compares the current checks against it to decide whether anything changed.
        /// </summary>
        List<ushort> ListSelectItem = new List<ushort>();
        /// <summary>
        /// Copy of the checked device numbers that UpdateSelectResult hands to the task.
        /// </summary>
        List<ushort> NewSelectItem = new List<ushort>();
        /// <summary>
        /// Protocol the checkbox labels are currently numbered for; it is compared with the task's
        /// live protocol to decide whether every label must be shifted by one.
        /// </summary>
        short Protocol;
        /// <summary>
        /// Running count of checked boxes shown in TxbSelectedNo; the click handler moves it by
        /// one, and the bulk operations overwrite it.
        /// </summary>
        ushort SelectedNo;
        /// <summary>
        /// Grid layout of 95 boxes in 6 columns, which gives 16 rows.
        /// </summary>
        private int ColumnNo = 6;
        private int ItemNo = 95;
        /// <summary>
        /// Constructer
        /// </summary>
        public formConnectDevicesSelect(TaskMgr task)
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            InitializeComponent();
            _task = task;
            this.ResizeMode = ResizeMode.CanMinimize;
            // Only the last assignment takes effect, so the window ends up with no resizing.
            this.ResizeMode = ResizeMode.NoResize;
            //protocol check normal-0
            Protocol = _task.Com.Protocol;
            //create checkboxes
            CreateUniformGridCheckboxes(ItemNo, ColumnNo);
            // A Japanese UI culture, judged by the first two letters of a name such as "ja-JP",
            // gets a narrower window (850) than every other culture (1024).
            if (API.Left(System.Threading.Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
            {
                this.Width = 850;
            }
            else
            {
                this.Width = 1024;
            }
        }

        /// <summary>
        /// Create Check Box
        /// </summary>
        private void CreateUniformGridCheckboxes(int total, int columns)
        {
            // Clearing first lets the grid be rebuilt without duplicate boxes.
            this.CheckboxContainer.Children.Clear();
            this.CheckboxContainer.Columns = columns;

            // The row count rounds up: 95 items over 6 columns gives 16 rows, so the last column
            // holds only 15 boxes.
            int numberOfRows = (int)Math.Ceiling((double)(total) / columns);

            // The UniformGrid places children left to right, row by row, while the numbering below
            // runs down each column, so numbers read top to bottom and then across.
            for (int row = 0; row < numberOfRows; row++) 
            {
                for (int col = 0; col < columns; col++)
                {
                    // Example: row 0, column 1 gives item 16; row 15, column 5 gives 95, which is
                    // past the end and stops that row.
                    int currentItem = col * numberOfRows + row;
                    if (currentItem >= total)
                    break;

                    CheckBox checkbox = new CheckBox();
                    // Protocol 0 labels the boxes 0 to 94 and other protocols label them 1 to 95.
                    // The rest of the class parses this label number as the device number, while
                    // Tag always holds the 1-based value.
                    checkbox.Content = ((_task.Com.Protocol == 0) ? $"{ConsoleApp.Properties.Resources.MainForm_024}{currentItem}" : $"{ConsoleApp.Properties.Resources.MainForm_024}{currentItem+1}");
                    checkbox.Margin = new Thickness(6);
                    checkbox.Tag = currentItem + 1;
                    // The handlers are attached after IsChecked is left at its default, so
                    // building the grid does not change SelectedNo.
                    checkbox.Checked += CheckBox_CheckedChanged;
                    checkbox.Unchecked += CheckBox_CheckedChanged;
                    this.CheckboxContainer.Children.Add(checkbox);
                }
            }
        }
        /// <summary>
        /// status Change
        /// </summary>
        public void UpdateCommunicationStatus()
        {
            ushort NO;
            // Only a switch between protocol 0 and 3 relabels the boxes, by plus or minus one
            // (label 0 becomes 1, or the reverse). The stored Protocol is updated only in these
            // two cases.
            if ((Protocol == 0) && (_task.Com.Protocol == 3))
            {//normal to modbus
                foreach (var checkbox in CheckboxContainer.Children.OfType<CheckBox>())
                {
                    NO = (ushort)(ushort.Parse(checkbox.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024,""))+1);
                    checkbox.Content = $"{ConsoleApp.Properties.Resources.MainForm_024}{NO}";
                }
                Protocol = _task.Com.Protocol;
            }
            else if ((Protocol == 3) && (_task.Com.Protocol == 0))
            {
                foreach (var checkbox in CheckboxContainer.Children.OfType<CheckBox>())
                {
                    NO = (ushort)(ushort.Parse(checkbox.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024, "")) - 1);
                    checkbox.Content = $"{ConsoleApp.Properties.Resources.MainForm_024}{NO}";
                }
                Protocol = _task.Com.Protocol;
            }


            foreach (var checkbox in CheckboxContainer.Children.OfType<CheckBox>())
            {
                // The parsed label number indexes CommunicationErrors directly, so the indexes
                // used follow the current protocol numbering. Errors are shown red, OK green, and
                // any other status black.
                NO = ushort.Parse(checkbox.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024, ""));
                switch (_task.CommunicationErrors[NO].CommErrStat)
                {
                    case CommunicationStatus._OnlineCommunicationError:
                        checkbox.Foreground = Brushes.Red;
                        break;
                    case CommunicationStatus._OnlineCommunicationOK:
                        checkbox.Foreground = Brushes.Green;
                        break;
                    default:
                        checkbox.Foreground = Brushes.Black;
                        break;
                }
            }
        }

        /// <summary>
        /// Update Status Check Box
        /// </summary>
        public void UpdateCheckComStatus()
        {
            // Snapshot of the task's currently connected device numbers, used to decide which
            // boxes start checked.
            ushort[] CrossRefArr = new ushort[_task.ItemArr.ConnectItemArr.Count()];
            int CrossRefArrIdx = 0;
            foreach (ushort item in _task.ItemArr.ConnectItemArr.ToList())
            {
                CrossRefArr[CrossRefArrIdx] = item;
                CrossRefArrIdx++;
            }


            ushort NO;
            // This is the same relabelling as in UpdateCommunicationStatus, so the labels match
            // the live protocol before they are compared with the connected numbers.
            if ((Protocol == 0) && (_task.Com.Protocol == 3))
            {//normal to modbus
                foreach (var checkbox in CheckboxContainer.Children.OfType<CheckBox>())
                {
                    NO = (ushort)(ushort.Parse(checkbox.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024, "")) + 1);
                    checkbox.Content = $"{ConsoleApp.Properties.Resources.MainForm_024}{NO}";
                }
                Protocol = _task.Com.Protocol;
            }
            else if ((Protocol == 3) && (_task.Com.Protocol == 0))
            {
                foreach (var checkbox in CheckboxContainer.Children.OfType<CheckBox>())
                {
                    NO = (ushort)(ushort.Parse(checkbox.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024, "")) - 1);
                    checkbox.Content = $"{ConsoleApp.Properties.Resources.MainForm_024}{NO}";
                }
                Protocol = _task.Com.Protocol;
            }

            //　existing selections
            foreach (var checkbox in CheckboxContainer.Children.OfType<CheckBox>())
            {
                NO = ushort.Parse(checkbox.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024, ""));
                switch (_task.CommunicationErrors[NO].CommErrStat)
                {
                    case CommunicationStatus._OnlineCommunicationError:
                        checkbox.Foreground = Brushes.Red;
                        break;
                    case CommunicationStatus._OnlineCommunicationOK:
                        checkbox.Foreground = Brushes.Green;
                        break;
                    default:
                        checkbox.Foreground = Brushes.Black;
                        break;
                }
                // Setting IsChecked fires CheckBox_CheckedChanged only when the state actually
                // changes, so SelectedNo drifts here and is recomputed below.
                if (CrossRefArr.Contains(NO))
                {
                    checkbox.IsChecked = true;
                }
                else
                {
                    checkbox.IsChecked = false;
                }

            }


            var result = GetCheckedIndexes().OrderBy(x => x).ToList();
            // This becomes the baseline that btnOK compares against. It is taken before the forced
            // first check below, so when no device was connected it stays empty.
            ListSelectItem = result;
            if (result.Count() == 0)
            {//devie selection =0, force first director check
                // With no connected device, the first child (the top-left box, label 0 or 1
                // depending on protocol) is checked so that one device is selected.
                var checkbox = CheckboxContainer.Children[0] as CheckBox;
                if (checkbox != null)
                {
                    checkbox.IsChecked = true;
                    SelectedNo = 1;
                }
            }
            else
            {
                SelectedNo = (ushort)result.Count();
            }
            this.TxbSelectedNo.Text = SelectedNo.ToString();
            SetEnable();//status confirm
        }

        /// <summary>
        /// set button and checkbox Enable
        /// </summary>
        private void SetEnable()
        {
            // Offline disables both selection buttons and the whole checkbox grid, so the
            // selection can only be edited while online.
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                btnAllSelect.IsEnabled = false;
                btnOneSelect.IsEnabled = false;
                CheckboxContainer.IsEnabled = false;
            }
            else
            {
                btnAllSelect.IsEnabled = true;
                btnOneSelect.IsEnabled = true;
                CheckboxContainer.IsEnabled = true;
            }
        }
        /// <summary>
        /// Checkbox all check
        /// </summary>
        private void CheckAllCheckboxes()
        {
            // every selection CheckBox
            foreach (var element in CheckboxContainer.Children)
            {
                if (element is CheckBox checkbox)
                {
                    checkbox.IsChecked = true;
                }
            }
            // Each IsChecked change above already moved the counter; assigning the total makes it
            // exact whatever the earlier state was.
            SelectedNo = (ushort)ItemNo;
            this.TxbSelectedNo.Text = SelectedNo.ToString();
        }
        /// <summary>
        /// check syokimode
        /// </summary>
        private void CheckOneCheckboxes()
        {
            // every selection CheckBox
            bool FirstFlag = true;
            foreach (var element in CheckboxContainer.Children)
            {
                if (element is CheckBox checkbox)
                {
                    // The first child is the top-left box, device 0 or 1 depending on protocol.
                    if (FirstFlag)
                    {
                        checkbox.IsChecked = true;
                        FirstFlag = false;
                    }
                    else
                    {
                        checkbox.IsChecked = false;
                    }
                }
            }
            SelectedNo = 1;
            this.TxbSelectedNo.Text = SelectedNo.ToString();
        }

        /// <summary>
        /// no. count update
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Checked and Unchecked both route here, so the count stays right only if
            // UpdateCheckComStatus or a select button set it correctly beforehand.
            if ((sender as CheckBox).IsChecked == true)
            {
                SelectedNo++;
            }
            else
            {
                SelectedNo--;
            }
            this.TxbSelectedNo.Text = SelectedNo.ToString();
        }
        /// <summary>
        /// selectItem create
        /// </summary>
        private IEnumerable<ushort> GetCheckedIndexes()
        {
            // Returns label numbers, not Tag values, so the result follows the current protocol
            // numbering. The query is lazy and reads the boxes only when it is enumerated.
            return CheckboxContainer.Children.OfType<CheckBox>()
                .Where(x => x.IsChecked == true)
                .Select(cb => ushort.Parse(cb.Content.ToString()!.Replace(ConsoleApp.Properties.Resources.MainForm_024, "")));
        }
        /// <summary>
        /// select Form close
        /// </summary>
        private void ConnectDevicesSelectFormClosing(object sender, CancelEventArgs e)
        {

            // Unless the task has set its close flag, the close is cancelled and the window only
            // hidden, so the same instance and its boxes are reused next time.
            if (!_task._bCloseFlag)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// one mode
        /// </summary>
        private void btnSelectOne(object sender, RoutedEventArgs e)
        {
            CheckOneCheckboxes();
        }
        /// <summary>
        /// all mode
        /// </summary>
        private void btnSelectAll(object sender, RoutedEventArgs e)
        {
            CheckAllCheckboxes();
        }
        /// <summary>
        /// button=OK
        /// </summary>
        private void btnOK(object sender, RoutedEventArgs e)
        {
            // While offline, OK just hides the window and applies nothing.
            if (_task.ControlDisplay.OnlineStat != OnlineStatus._Offline)
            {
                var result = GetCheckedIndexes().OrderBy(x => x).ToList();
                //selectidx count 0
                if (result.Count() == 0)
                {
                    // An empty selection is refused and the window stays open.
                    MessageBox.Show(ConsoleApp.Properties.Resources.formConnectSet_04, ConsoleApp.Properties.Resources.msg000, MessageBoxButton.OK);
                    return;
                }


                else if (!ListSelectItem.SequenceEqual(result))
                {
                    NewSelectItem = new List<ushort>();
                    foreach (var item in result)
                    {
                        NewSelectItem.Add(item);
                    }
                    UpdateSelectResult();
                }
            }
            // Close passes through ConnectDevicesSelectFormClosing, which normally hides the
            // window instead.
            this.Close();
        }
        /// <summary>
        /// select no run
        /// </summary>
        private void UpdateSelectResult()
        {
            // The task receives the new device numbers, and ConnectItemCount is then set to how
            // many were chosen.
            _task.UpdateDataAfterConnectSelectChange(NewSelectItem, false);
            _task.ControlDisplay.ConnectItemCount = (ushort)NewSelectItem.Count();

            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                if (_task._formStatusFlag.Visibility == Visibility.Visible)
                {
                    // The status window is updated through its own dispatcher, and only while it
                    // is visible.
                    _task._formStatusFlag.Dispatcher.Invoke(() =>
                    {
                        _task._formStatusFlag.UpdateStatusDeviceCbxList(0, false);
                    });
                }
            }
        }
        /// <summary>
        /// Button Cancel
        /// </summary>
        private void btnCancelClick(object sender, RoutedEventArgs e)
        {
            // Checks changed before cancelling are not reverted here; UpdateCheckComStatus resets
            // them from the task's connected list the next time it runs.
            this.Close();
        }

    }
}
