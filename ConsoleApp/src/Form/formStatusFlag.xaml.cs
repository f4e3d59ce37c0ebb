/*
 * Shows three status-flag items for the connected device chosen in DeviceCbx, through a
 * StatusFlagViewModel set as DataContext. The combo box lists each distinct device number from
 * _task.ItemArr.ConnectItemArr in ascending order, prefixed with the MainForm_024 resource string,
 * and the number is recovered by stripping that prefix. UpdateStatusDeviceCbxList rebuilds the
 * list from outside, while UserNoChangeCmbIndexFlg swallows the selection change this causes. A
 * real user selection rebinds every item to the device's entries in _task.ItemCommon. Closing only
 * hides the window unless _task._bCloseFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using ConsoleApp.Class;
using ConsoleApp.ViewModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.Form
{
    public partial class formStatusFlag : Window
    {
        public TaskMgr _task;
        public StatusFlagViewModel ViewModel
        {
            get
            {
                return (StatusFlagViewModel)DataContext;
            }
        }

        public event EventHandler<WinDowCloseEventArgs> RaiseCustomEvent;

        /// <summary>
        /// True means the next SelectionChanged comes from code. DeviceCbxSelectionChanged clears
        /// the flag and returns without rebinding, so each time it is set it suppresses one event.
        /// </summary>
        private bool UserNoChangeCmbIndexFlg = true;
        /// <summary>
        /// Bit[i] equals 1 &lt;&lt; i for i from 0 to 15; for example, Bit[4] is 0x0010.
        /// </summary>
        public ushort[] Bit = { 0x0001, 0x0002, 0x0004, 0x0008, 0x0010, 0x0020, 0x0040, 0x0080, 0x0100, 0x0200, 0x0400, 0x0800, 0x1000, 0x2000, 0x4000, 0x8000 };

        public formStatusFlag(TaskMgr task)
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");

            InitializeComponent();
            DataContext = new StatusFlagViewModel();
            _task = task;
            ResizeMode = ResizeMode.CanMinimize;

            this.DeviceCbx.Items.Clear();
            // Duplicates collapse and the numbers sort ascending, so {3, 1, 3} yields two entries,
            // for device 1 and then device 3.
            List<ushort> count = _task.ItemArr.ConnectItemArr.Distinct().OrderBy(x => x).ToList();
            for (int i = 0; i < count.Count(); i++)
            {
                this.DeviceCbx.Items.Add(ConsoleApp.Properties.Resources.MainForm_024 + count[i].ToString());
            }


            if (_task.LicenseFlgInfo.License)
            {
                borderDevice.Visibility = Visibility.Visible;
                // The licensed layout shows the device border, and 42 pixels of extra height (267
                // against 225) make room for it.
                this.Height = 267;
            }
            else
            {
                borderDevice.Visibility = Visibility.Collapsed;
                this.Height = 225;
            }

        }

        private void FormClosing(object sender, CancelEventArgs e)
        {
            if (_task._bCloseFlag == false)
            {
                // Cancelling the close and hiding the window keeps this instance alive so it can
                // be shown again. Only when _bCloseFlag is set does the window really close.
                e.Cancel = true;
                Visibility = Visibility.Hidden;
            }
        }

        private void btnStatusFlgExit(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        protected virtual void OnRaiseCustomEvent(WinDowCloseEventArgs e)
        {
            EventHandler<WinDowCloseEventArgs> raiseEvent = RaiseCustomEvent;
            raiseEvent(this, e);
        }
        public void UpdateStatusDeviceCbxList(ushort InsNo, bool ChangFlg)
        {
            ushort findData = 0;
            string data = DeviceCbx.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(data) == false)
            {
                findData = ushort.Parse(data.Replace(ConsoleApp.Properties.Resources.MainForm_024, ""));
            }
            else
            {
                // With nothing selected, the fallback is the first entry of ConnectItemArr in its
                // own order, not the lowest number.
                findData = _task.ItemArr.ConnectItemArr[0];
            }

            this.UserNoChangeCmbIndexFlg = true;
            this.DeviceCbx.Items.Clear();
            List<ushort> count = _task.ItemArr.ConnectItemArr.Distinct().OrderBy(x => x).ToList();
            for (int i = 0; i < count.Count(); i++)
            {
                this.DeviceCbx.Items.Add(ConsoleApp.Properties.Resources.MainForm_024 + count[i].ToString());
            }
            // Reset here because Items.Clear raises SelectionChanged only when an item was
            // selected; otherwise the flag would still be true.
            this.UserNoChangeCmbIndexFlg = false;

            if (ChangFlg)
            {
                if (count.Contains(InsNo))
                {
                    this.UserNoChangeCmbIndexFlg = true;
                    this.DeviceCbx.SelectedItem = ConsoleApp.Properties.Resources.MainForm_024 + InsNo.ToString();
                    // Cleared again because assigning the item that is already selected raises no
                    // SelectionChanged to consume the flag.
                    this.UserNoChangeCmbIndexFlg = false;
                }
                else
                {
                    // With the flag false, this selection reaches DeviceCbxSelectionChanged and
                    // rebinds the items to the first listed device.
                    this.DeviceCbx.SelectedIndex = 0;
                }
            }
            else
            {
                if (count.Contains(findData))
                {
                    this.UserNoChangeCmbIndexFlg = true;
                    this.DeviceCbx.SelectedItem = ConsoleApp.Properties.Resources.MainForm_024 + findData.ToString();
                    this.UserNoChangeCmbIndexFlg = false;
                }
                else
                {
                    this.DeviceCbx.SelectedIndex = 0;
                }
            }

        }
        private void DeviceCbxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.UserNoChangeCmbIndexFlg)
            {
                this.UserNoChangeCmbIndexFlg = false;
                return;
            }
            ushort findData = 0;
            string data = DeviceCbx.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(data) == false)
            {
                findData = ushort.Parse(data.Replace(ConsoleApp.Properties.Resources.MainForm_024, ""));
            }
            else
            {
                findData = _task.ItemArr.ConnectItemArr[0];
            }
            // For each of the three items, the dictionary key is built from the device number and
            // StatusFlgAdd[i], and the item's Flag is swapped for that ItemCommon entry.
            for (ushort i = 0; i < 3; i++)
            {
                Common.GetDicKey(findData, _task.StatusFlgAdd[i]);
                _task._formStatusFlag.ViewModel.StatusFlagItems[i].InstrumentNo = findData;
                // Unsubscribing from the old Flag before replacing it keeps Flag_PropertyChanged
                // attached only to the object now shown, so changes from a previously selected
                // device stop reaching the view model.
                _task._formStatusFlag.ViewModel.StatusFlagItems[i].Flag.PropertyChanged -= ViewModel.Flag_PropertyChanged;
                _task._formStatusFlag.ViewModel.StatusFlagItems[i].Flag = _task.ItemCommon[Common.GetDicKey(findData, _task.StatusFlgAdd[(int)i])];
                _task._formStatusFlag.ViewModel.UpdateBitStatusFlg(i);
                _task._formStatusFlag.ViewModel.StatusFlagItems[i].Flag.PropertyChanged += new PropertyChangedEventHandler(ViewModel.Flag_PropertyChanged);
            }
        }


    }
}
