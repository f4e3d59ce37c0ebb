/*
 * A dialog that writes all settings to the running items (download) or reads them all back
 * (upload) on a TaskWrite or TaskRead worker. The completion handlers restart periodic reading,
 * close the COM port, or re-read device information, depending on how the transfer ended, the
 * online state and MenuFlg. A 10 ms timer watches the two worker fields: while one exists, only
 * Stop is enabled; once both are null, the window hides. Closing only collapses the window unless
 * _task._bCloseFlag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using ConsoleApp.Properties;
using BrisaToDataBase;

namespace ConsoleApp.Form
{
    /// <summary>
    /// FormSubDispUPDown.xaml の相互作用ロジック
    /// </summary>
    public partial class formSubDispUPDown : Window
    {

        public TaskMgr _task;
        private TaskWrite _writeThread = null;
        private TaskRead _readThread = null;
        internal List<short> _RunneqNoArr = new List<short>();
        private bool _bEndFlag;
        private bool MenuFlg = false;
        /// <summary>
        /// Started by download and upload, and stopped by its own Tick once both worker fields are
        /// null.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer tmRefresh;

        public bool EndFlag
        {
            set { _bEndFlag = value; }
        }
        public formSubDispUPDown(TaskMgr task)
        {
            FontFamily = new FontFamily("Yu Gothic UI");
            this.InitializeComponent();
            _task = task;

            // タイマー設定
            tmRefresh = new System.Windows.Threading.DispatcherTimer();
            tmRefresh.Interval = TimeSpan.FromMilliseconds(10);
            tmRefresh.Tick += new EventHandler(tmRefresh_Tick);

            // The window handle only exists once the window has loaded, so the style change waits
            // for Loaded.
            Loaded += RemoveCloseButton;
        }

        private void RemoveCloseButton(object sender, RoutedEventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            int value = GetWindowLong(hwnd, GWL_STYLE);
            // Clearing WS_SYSMENU removes the system menu and the title-bar close button, so the
            // dialog is left only through its own buttons.
            SetWindowLong(hwnd, GWL_STYLE, value & ~WS_SYSMENU);
        }

        private void btnDownLoadClick(object sender, RoutedEventArgs e)
        {
            download(_task.RunItemArr, false);
        }
        public async void download(List<ushort> runEqNoArr, bool _menuFlg)
        {
            // The checks run in order and the first one that fails ends the method. Only a failed
            // option check also hides the window.
            if (!await _task.Sendcomm.OptionChkAsync(runEqNoArr))
            {
                this.Hide();
                return;
            }
            // KEYロック中は書込みできない
            if (_task.KeyOperationProhibition(runEqNoArr, true))
            {
                return;
            }
            // AT中は書込みできない
            if (_task.ATProhibition(runEqNoArr, true))
            {
                return;
            }
            // MAN中は書込みできない
            if (_task.ManualProhibition(runEqNoArr, true))
            {
                return;
            }
            // プログラム動作中は書込みできない
            if (_task.ProgramRunProhibition(runEqNoArr, true))
            {
                return;
            }

            _task.WriteError = false;
            // 通信エラー状態クリア
            foreach (ushort eqNo in runEqNoArr.ToList())
            {
                _task.UpdateItemCommonOnlineToOffline(eqNo);
            }

            // The handler is detached before the abort, so the old writer's completion cannot run
            // against the new one.
            if (_writeThread != null)
            {
                _writeThread.OnComplete -= _writeThread_OnComplete;
                _writeThread.WriteAbort();
                _writeThread = null;
            }
            _writeThread = new TaskWrite(_task);
            _writeThread.LoadingDisp = true;
            _writeThread.SetParameter(runEqNoArr,"writeall");
            if (_task._formWriteItemError != null)
            {
                // The error window belongs to the UI thread, so its list is cleared through its
                // Dispatcher. ComErrorNo 0 makes UpdateErrorText do nothing.
                _task._formWriteItemError.Dispatcher.Invoke(() => _task._formWriteItemError.ViewModel.ClearErrorCommand.Execute(null));
                _task.ComErrorNo = 0;
            }
            if (_menuFlg)
            {
                MenuFlg = true;
            }
            else
            {
                MenuFlg = false;
            }
            // Subscribing before WriteStart makes sure that even a quickly finishing writer
            // reports completion.
            _writeThread.OnComplete += _writeThread_OnComplete;
            _writeThread.WriteStart();
            tmRefresh.Start();
        }
        private void _writeThread_OnComplete(object sender, EventArgs e)
        {
            // After a failed or aborted write, an online session resumes periodic reading and an
            // offline one closes the port. A menu write makes the same choice by online state. A
            // button write re-reads device information and blocks the event's thread until that
            // finishes.
            if (_writeThread.Abort || _task.WriteError)
            {
                _task.WriteError = false;
                // 異常終了時は
                if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
                {
                    // 正常に通信できなかったので、オフラインに戻す。
                    _task.TaskRegularReadingStart();    // 通常周期監視スレッド開始
                }
                else
                {
                    _task.ACSCom.PortClose();           // COMクローズ
                    _task.ComPortOpen = false;          // ポートオープンフラグクリア
                }
            }
            else if (MenuFlg)   //Download　メニュ実行
            {
                if(_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
                {
                    _task.ACSCom.PortClose();           // COMクローズ
                    _task.ComPortOpen = false;          // ポートオープンフラグクリア
                }
                else
                {
                    _task.TaskRegularReadingStart();    // 通常周期監視スレッド開始
                }

            }
            else
            {
                _task.ReadDeviceInforAsync(_task.RunItemArr, EListType._ReadDeviceInfor).GetAwaiter().GetResult();
            }
            _writeThread.OnComplete -= _writeThread_OnComplete;
            // Clearing the field is what lets tmRefresh_Tick re-enable the buttons and hide the
            // window.
            _writeThread = null;
            // 表示更新（処理した分、編集中(Write)を表示(Read)に戻す。）
            foreach (ushort eqNo in _task.RunItemArr.ToList())
            {
                _task.UpdateItemCommon(eqNo, "readall");
            }
            
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                foreach (ushort eqNo in _task.ItemArr.ConnectItemArr)
                {
                    _task.CommunicationErrors[eqNo].CommErrStat = CommunicationStatus._OfflineDisplay;
                }
            }

        }
        private void btnUpLoadClick(object sender, RoutedEventArgs e)
        {
            upload(_task.RunItemArr, false);
        }
        public void upload(List<ushort> runEqNoArr, bool _menuFlg)
        {
            // Unlike download, no option, lock or run-state check comes first.
            foreach (ushort eqNo in runEqNoArr.ToList())
            {
                _task.ReadError[eqNo] = false;
            }
            if (_readThread != null)
            {
                _readThread.OnComplete -= _readThread_OnComplete;
                _readThread.ReadAbort();
                _readThread = null;
            }
            _readThread = new TaskRead(_task);
            _readThread.LoadingDisp = true;
            _readThread.SetParameter(runEqNoArr, _task.GetItemList(EListType._AllRD));
            if (_menuFlg)
            {
                MenuFlg = true;
            }
            else
            {
                MenuFlg = false;
            }
            _readThread.OnComplete += _readThread_OnComplete;
            _readThread.ReadStart();

            tmRefresh.Start();
        }
        public void _readThread_OnComplete(object sender, EventArgs e)
        {
            // Takes the same three paths as the write handler. The difference is that a successful
            // button-started read starts periodic reading and sets the display to online.
            if (_readThread.Abort || _task.UploadComunicationError) 
            {
                _task.UploadComunicationError = false;
                // 異常終了時は
                if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
                {
                    // 正常に通信できなかったので、オフラインに戻す。
                    _task.TaskRegularReadingStart();    // 通常周期監視スレッド開始
                }
                else
                {
                    _task.ACSCom.PortClose();           // COMクローズ
                    _task.ComPortOpen = false;          // ポートオープンフラグクリア
                }
            }
            else if (MenuFlg)   //アップロード　メニュ実行
            {
                if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
                {
                    _task.ACSCom.PortClose();           // COMクローズ
                    _task.ComPortOpen = false;          // ポートオープンフラグクリア
                }
                else
                {
                    _task.TaskRegularReadingStart();    // 通常周期監視スレッド開始
                }

            }
            else
            {
                _task.TaskRegularReadingStart();    // 通常周期監視スレッド開始
                _task.ControlDisplay.OnlineStat = OnlineStatus._Online;
            }
            _readThread.OnComplete -= _readThread_OnComplete;
            _readThread = null;
            // 表示更新（処理した分、編集中(Write)を表示(Read)に戻す。）
            foreach (ushort eqNo in _task.RunItemArr.ToList())
            {
                _task.UpdateItemCommon(eqNo, "readall");
            }
            
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                foreach (ushort eqNo in _task.ItemArr.ConnectItemArr)
                {
                    _task.CommunicationErrors[eqNo].CommErrStat = CommunicationStatus._OfflineDisplay;
                }
            }

        }
        private async void btnStopClick(object sender, RoutedEventArgs e)
        {
            // Only one worker is stopped, and the writer is checked first. The reader is awaited
            // before it is cleared; the writer is not. The handlers are detached, so this method
            // closes the port and marks offline status itself.
            if (_writeThread != null)
            {
                _writeThread.OnComplete -= _writeThread_OnComplete;
                _writeThread.WriteAbort();
                _writeThread = null;
            }
            else if (_readThread != null)
            {
                _readThread.OnComplete -= _readThread_OnComplete;
                _readThread.ReadAbort();
                await _readThread.WaitToFinish();
                _readThread = null;
            }

            // COMポートをクローズ
            if (_task.ACSCom != null && _task.ComPortOpen)
            {
                _task.ACSCom.PortClose();
                _task.ComPortOpen = false;
            }
            
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                foreach (ushort eqNo in _task.ItemArr.ConnectItemArr)
                {
                    _task.CommunicationErrors[eqNo].CommErrStat = CommunicationStatus._OfflineDisplay;
                }
            }

        }

        private void btnCancelClick(object sender, RoutedEventArgs e)
        {
            //自分自身は隠す
            if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
            {
                foreach (ushort eqNo in _task.ItemArr.ConnectItemArr)
                {
                    _task.CommunicationErrors[eqNo].CommErrStat = CommunicationStatus._OfflineDisplay;
                }
            }

            // COMポートをクローズ
            if (_task.ACSCom != null && _task.ComPortOpen)
            {
                _task.ACSCom.PortClose();
                _task.ComPortOpen = false;
            }
            // FormClosing turns this into a collapse unless _task._bCloseFlag is set.
            this.Close();               // 自分を閉じる
        }

        #region FormSubDispUPDown Timer region

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            bool Flag = false;

            // b is true only when neither worker exists. Then the transfer and cancel buttons come
            // back, the main display is re-enabled, the timer stops and the window hides.
            bool b = true;
            if (_writeThread != null)     // 動作が完了したか確認
            {
                b = false;
            }
            else if (_readThread != null) // 動作が完了したか確認
            {
                b = false;
            }
            else
            {
                _task.MainDispEnable = true;
                Flag = true;
            }

            btnDown.IsEnabled = b;
            btnUp.IsEnabled = b;
            btnCancel.IsEnabled = b;

            btnStop.IsEnabled = !b;
            if (Flag)
            {
                tmRefresh.Stop();
                this.Hide();
                // The main window is brought to the front, if one is present.
                Application.Current.MainWindow?.Activate();
            }
        }

        private void FormClosing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and collapsing the window keeps the same instance available to
            // be shown again.
            if (!_task._bCloseFlag)
            {
                e.Cancel = true; // キャンセルしたいのでtrueをセットする
                this.Visibility = Visibility.Collapsed;
            }
        }
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// These are the standard Win32 style index and system-menu style bit used by GetWindowLong
        /// and SetWindowLong.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000;
        #endregion
    }
}
