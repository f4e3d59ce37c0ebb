/*
 * Writes a hex program file to one connected instrument over the serial ports held by the shared
 * TaskMgr. The user picks an instrument in the combo box and reads its current version. On
 * confirmation, the file is located (copied into the per-user data folder when missing there) and
 * parsed by a worker thread while the UI thread waits, and only a clean parse enables the write
 * button. The write runs on a background thread as a fixed sequence: open the port, turn control
 * off, check PRS, request update mode, send the start notice, stream the data in 16-byte frames,
 * send a one-byte checksum, recheck PRS, read the version back and clear data. Each step logs
 * through Dispatcher-marshalled helpers, and OutputMsgBox normally ends every run by showing the
 * result and re-enabling the controls. Flags such as WritingFlg, FileLord, ErrorWriteStepNo and
 * checkSum are shared between the UI thread and these worker threads.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using RJCP.IO.Ports;
using BrisaToDataBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ConsoleApp;
using System.Windows.Media;

namespace ConsoleApp.Form
{
    /// <summary>
    /// formDeviceSoftUpdate.xaml の相互作用ロジック
    /// </summary>
    public partial class formDeviceSoftUpdate : Window
    {
        public TaskMgr _task;

        /// <summary>
        /// Builds the window for the shared task: applies the font before InitializeComponent, runs
        /// initialProc, then lists each connected instrument number once, in ascending order,
        /// prefixed with the MainForm_024 resource text. Connected items 3, 1, 3 give two entries,
        /// for 1 and for 3.
        /// </summary>
        public formDeviceSoftUpdate(TaskMgr task, ushort instrumentIndex)
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            this.InitializeComponent();

            this._task = task;

            this.initialProc();
            base.ResizeMode = ResizeMode.CanMinimize;

            ushort i;
            this.InstrumentNoCbx.Items.Clear();
            List<ushort> Device_List = task.ItemArr.ConnectItemArr.Distinct().OrderBy(x => x).ToList();
            for (i = 0; i < Device_List.Count(); i++) this.InstrumentNoCbx.Items.Add(ConsoleApp.Properties.Resources.MainForm_024 + Device_List[i].ToString());

            // DataLoadingFlg is raised around the programmatic selection so
            // DeviceCbxSelectionChanged returns early instead of starting a version check while
            // the window is still being built.
            DataLoadingFlg = true;
            this.InstrumentNoCbx.SelectedIndex = 0;
            DataLoadingFlg = false;


        }
        /// <summary>
        /// Refreshes the whole window for one instrument: stores the version text and display flag,
        /// rebuilds the instrument list, redraws both version labels, applies SetEnable, picks the
        /// step captions for the UI language and resets the PRS box, checkbox, progress bar and
        /// log. It must run before a write, because ComStart reads nowMessage[11], which exists
        /// only in the twelve-element arrays built here.
        /// </summary>
        public void UpdateFormData(string szACS2Version, bool VerDispFlgFW, ushort instrumentNo)
        {
            _ACS2Version = szACS2Version;
            ACS2VerDispFlgFW = VerDispFlgFW;

            UpdateInstrumentNoCbx(instrumentNo);
            UpdateVersionData();
            this.lblNewVerText.Content = _task.UpdateVerNoStr;

            SetEnable();

            // The fail-before checkbox starts hidden; PRSInputKeyUp shows it again only when the
            // typed PRS value matches the default.
            this.ckbFailBefore.Visibility = Visibility.Hidden;

            // Only the first two letters of the UI culture name are compared, so "ja-JP" takes the
            // first table and every other culture the second; both tables use the same resource
            // texts and differ only in the tab padding that lines the log columns up.
            if (API.Left(System.Threading.Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
            {
                // Entry 0 is the OK suffix appended after a finished step; entries 1 to 11 are
                // step captions that ComStart writes to the log before each step.
                nowMessage = new string[]{
                    "\t\t\tOK\r\n",                                                                               //* LANG-5700　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_00 + "\t\t",                              //* LANG-5690　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_01 + "\t\t",                              //* LANG-5691　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_02 + "\t",                                //* LANG-5692　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_03 + "\t",                                //* LANG-5693　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_04 + "\t\t",                              //* LANG-5694　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_05 + "\t\t",                              //* LANG-5695　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_06,                                       //* LANG-5696　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_07 + "\t",                                //* LANG-5697　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_08 + "\t",                                //* LANG-5698　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_09 + "\t\t",                              //* LANG-5699　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_10 + "\t\t"                               //* LANG-5710　デバイス書込完了時のドキュメント内容 20230218
                    };
            }
            else
            {
                nowMessage = new string[]{
                    "\t\t\tOK\r\n",                                                                               //* LANG-5400　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_00 + "\t\t\t",                            //* LANG-5390　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_01 + "\t",                                //* LANG-5391　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_02 + "\t\t",                              //* LANG-5392　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_03,                                       //* LANG-5393　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_04 + "\t\t",                              //* LANG-5394　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_05 + "\t\t\t",                            //* LANG-5395　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_06,                                       //* LANG-5396　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_07 + "\t\t",                              //* LANG-5397　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_08 + "\t",                                //* LANG-5398　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_09 + "\t",                                //* LANG-5399　デバイス書込完了時のドキュメント内容 20230218
                    ConsoleApp.Properties.Resources.DataUpdate_nowMessage_10 + "\t"                                 //* LANG-5410　デバイス書込完了時のドキュメント内容 20230218
                    };
            }

            this.txbPRS.Text = "";
            this.ckbFailBefore.IsChecked = false;

            this.pgbNowCounter.Value = 0;

            txbNowDataShow.Clear();

            // ReadNow false tells SetWriteFile that no analysis thread needs to be stopped.
            ReadNow = false;
        }

        /// <summary>
        /// Rebuilds the instrument list from the task's connected items and selects instrumentNo by
        /// matching its displayed text. DataLoadingFlg stays true throughout, so clearing the items
        /// and setting the selection do not re-enter DeviceCbxSelectionChanged, which itself
        /// reaches this method through UpdateFormData.
        /// </summary>
        private void UpdateInstrumentNoCbx(ushort instrumentNo)
        {
            DataLoadingFlg = true;

            if (this.InstrumentNoCbx.Items.Count > 0)
            {
                // The selection is cleared before the items are removed so the list is emptied
                // with nothing selected.
                this.InstrumentNoCbx.SelectedIndex = -1;
                this.InstrumentNoCbx.Items.Clear();
            }

            ushort i;
            List<ushort> Device_List = _task.ItemArr.ConnectItemArr.Distinct().OrderBy(x => x).ToList();
            for (i = 0; i < Device_List.Count(); i++) this.InstrumentNoCbx.Items.Add(ConsoleApp.Properties.Resources.MainForm_024 + Device_List[i].ToString());


            // InstrumentNo is the number btnVerUpClick later passes to VersionChk.
            InstrumentNo = instrumentNo;
            this.InstrumentNoCbx.SelectedItem = ConsoleApp.Properties.Resources.MainForm_024 + InstrumentNo.ToString();

            DataLoadingFlg = false;
        }


        /// <summary>
        /// Write-only; the value is stored in _bEndFlag.
        /// </summary>
        public bool EndFlag
        {
            set
            {
                _bEndFlag = value;
            }
        }

        /// <summary>
        /// Parser holding the records read by Analys; btnWriteClick sizes the progress bar from its
        /// HexData list, UpdateDataWrite sends it, and SetWriteFile clears it before each new read.
        /// </summary>
        public HexFileParser Hex = new HexFileParser();



        #region 宣言
        //プロパティ***********************************
        private bool DataLoadingFlg = true;


        /// <summary>
        /// Texts for the final message box, indexed by MBox: Complete, Failure, and
        /// Failure_NeedCheck, the last made of two resources joined by a line break.
        /// </summary>
        private string[] ShowMesBox ={  //20211129 LANG対応
                                        ConsoleApp.Properties.Resources.DataUpdate_ShowMesBox_00,   // 0
                                        ConsoleApp.Properties.Resources.DataUpdate_ShowMesBox_01,   // 1
			                            ConsoleApp.Properties.Resources.DataUpdate_ShowMesBox_02 + "\n"     //* LANG-4600 高天井形プロファイル調整機能対応に伴う転送用ツールの修正 20230215
                                        +ConsoleApp.Properties.Resources.DataUpdate_ShowMesBox_03   // 2
                                     };

        //20200522ここから===============================================
        private string[] nowMessage = new string[10];
        /// <summary>
        /// OK suffix used after the control-off step when the UI language is not Japanese.
        /// </summary>
        private string nowMessage_English = "\t\tOK\r\n";
        /// <summary>
        /// Error line appended when the control-off write fails, and also by DataClear when the
        /// data clear fails.
        /// </summary>
        private string nowMessage_ControlOffError = "\t\t" + ConsoleApp.Properties.Resources.DataUpdate_ErrControlOff + "\r\n";        //20211027
        /// <summary>
        /// Generic error line appended by ErrorDisplay.
        /// </summary>
        private string nowMessage_Error = "\t\t" + ConsoleApp.Properties.Resources.DataUpdate_ErrComment_22 + "\r\n";                 //20211020LANG対応//20211027
        //20200522ここまで===============================================

        private string[] ErrComment =     //20211129 LANG対応
            {ConsoleApp.Properties.Resources.DataUpdate_ErrComment_00 + "\r\n" ,                                // 0

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_01 + "\r\n\r\n",                            // 1

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_02 + "\r\n",                                // 2

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_03 + "\r\n",                                // 3

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_04 + "\r\n",                                // 4

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_05 + "\r\n",                                // 5

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_06 + "\r\n",                                // 6

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_07 + "\r\n",                                // 7

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_08 + "\r\n",                                // 8

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_09 + "\r\n",                                // 9

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_10 + "\r\n",                                // 10

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_11 + "\r\n",                                // 11

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_12 + "\r\n",                                // 12
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_13 + "\r\n",                                // 13
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_14 + "\r\n",                                // 14

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_15 + "\r\n",                                // 15
	         ConsoleApp.Properties.Resources.DataUpdate_ErrComment_16 + "\r\n",                                // 16
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_17 + "\r\n",                                // 17
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_18 + "\r\n",                                // 18
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_19 + "\r\n",                                // 19
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_20 + "\r\n",                                // 20

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_21 + "\r\n",                                // 21
             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_22 + "\r\n",                                // 22

             ConsoleApp.Properties.Resources.DataUpdate_ErrComment_23 + "\r\n",                                // 23 20211020LANG対応
            };

        /// <summary>
        /// Result codes of the update steps; each value is also an index into ErrComment, whose 24
        /// entries run from NoError (0) to ReadNonresponse (23), so a new value needs a matching
        /// text at the same position. Example: Hex_File_NoExist is 20 and selects the text built
        /// from DataUpdate_ErrComment_20.
        /// </summary>
        private enum Err                                    //20211027
        {
            NoError = 0,
            Write_Complete,
            Hex_File_Read_OK,
            Hex_File_Read_err,
            Port_Open_Disable,
            No_Response,
            PRS_No_Disable,
            Reset_Disable,
            Flash_Clear_Disable,
            Flash_Write_Disable,
            Checksum_Write_Disable,
            GouzuSend_ReSendRequest,
            DataSend_ErrorEnd,
            DataSend_OK,
            DataSend_Erasing,
            DataSend_Writing,
            DataSend_Error,
            CheckSumSend_OK,
            CheckSumSend_Error,
            CheckSumSend_ReceiveByteNo_Error,
            Hex_File_NoExist,
            ControlProhibi_Error,//20211026		

            Error,//①syokashano_NewSC 20220216
            ReadNonresponse
        };
        //20200602ここまで===========================================================

        private enum MBox
        {
            /// <summary>
            /// Indexes into ShowMesBox; OutputMsgBox picks one from the write result and
            /// ErrorWriteStepNo.
            /// </summary>
            Complete = 0,
            Failure,
            Failure_NeedCheck,
        };

        /// <summary>
        /// Running value of the progress bar, reset by btnWriteClick and raised by the write
        /// thread: 10 or 20 per step and 1 per data frame.
        /// </summary>
        private int progress_value;//プログレスバー用の変数

        /// <summary>
        /// ACS2バージョン データ値 (xxxx形式)←ACS2のバージョンがxのデータ値が返ります
        /// </summary>
        private string _ACS2Version;

        /// <summary>
        /// ACS2のバージョン表示するか判定用  表示する:true 表示しない:false
        /// </summary>
        private bool ACS2VerDispFlgFW;

        /// <summary>
        /// Full path of the hex file, set by SetWriteFile and opened by Analys.
        /// </summary>
        private string WriteFileName;               //書き込みファイルパス格納

        /// <summary>
        /// True only after Analys reached end of file with no parse error; btnWriteClick refuses to
        /// start without it.
        /// </summary>
        private bool FileLord = false;

        /// <summary>
        /// Set by Analys when it starts; SetWriteFile stops HexFileAnalize when it is still set.
        /// </summary>
        private bool ReadNow = false;

        private int HexStartAddr = 0;

        /// <summary>
        /// Outcome of the last file read; only meaningful once ReadFileEndFlag is true.
        /// </summary>
        private bool ReadFileOKFlag = false;

        /// <summary>
        /// Completion signal polled by btnVerUpClick every 500 ms; the failure paths of
        /// SetWriteFile and the end-of-file and parse-error exits of Analys set it, which ends that
        /// wait.
        /// </summary>
        private bool ReadFileEndFlag = false;

        /// <summary>
        /// Guards btnVerUpClick against re-entry while it waits with DoEvents, which lets further
        /// clicks be handled meanwhile.
        /// </summary>
        private bool VerUpBtnBusyFlg = false;

        private bool _bEndFlag = false;

        /// <summary>
        /// Instrument whose version btnVerUpClick checks; set by UpdateInstrumentNoCbx and
        /// UpdateDataWhenChangeInstrumentNo.
        /// </summary>
        private ushort InstrumentNo = new ushort();    //機器番号を格納

        /// <summary>
        /// Serial port names present when the window was built, read in initialProc.
        /// </summary>
        public string[] strListPorts_SoftStart;

        /// <summary>
        /// Snapshot from DefaultComPara taken by SubDataClear; ReCheckDataClear treats a failed
        /// clear as final when it was true.
        /// </summary>
        private bool DefaultComParaFlag = false;                 //初期状態のとき規定の通信条件になっているか否かフラグ true:規定条件 False:異なる

        /// <summary>
        /// Result of DefaultComParaCheck(false, false) in SubDataClear; it selects which argument
        /// pair ReCheckDataClear passes to its own DefaultComParaCheck call.
        /// </summary>
        private bool HasDefaultComParaFlag = false;              //割付のフラグの保存用

        public string[] strListPorts_BootBefore;         //システム情報取得用
        public string[] strListPorts_BootAfter;          //SCシステム情報取得用

        //*書込み時*
        public string[] strListPorts_DataClearBefore;    //データクリア実行前の番号取得
        public string BinDataStr;                        //そのままの状態で保持するBIN形式

        //ここまでギヤード変更時に追加

        public ushort FWUpdateInstrumentNo;

        #endregion


        #region 実行

        #region 初期処理
        /// <summary>
        /// Marks the task live, pumps the dispatcher once and waits 100 ms before setting the
        /// status text, then records the current serial port names and clears the error step so the
        /// next write starts from port opening.
        /// </summary>
        private void initialProc()
        {
            this._task.Live = true;
            DoEvents();
            Thread.Sleep(100);

            this.lblStatus.Content = ConsoleApp.Properties.Resources.DataUpdate_form_13;  //20200117追加

            SerialPortStream serialPortStream = new SerialPortStream();
            strListPorts_SoftStart = serialPortStream.GetPortNames();

            ErrorWriteStepNo = WriteErrorStep._NoError;
        }

        /// <summary>
        /// Runs an empty action at Background priority through Dispatcher.Invoke, which returns
        /// only after queued work of higher priority, such as input and rendering, has been
        /// handled; this keeps the window responsive inside the blocking wait in btnVerUpClick.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => { }));
        }
        #endregion

        #region 認証デバイス
        #endregion
        #endregion




        #region 画面制御関連

        #region イベント


        /// <summary>
        /// Enables or disables the controls from the task's online status: offline turns every
        /// listed control off, online turns them on except btnWrite, which stays off until
        /// btnVerUpClick has read a file. The instrument-number area is shown only when the task's
        /// license flag is set.
        /// </summary>
        private void SetEnable()
        {
            if ((_task.ControlDisplay.OnlineStat == OnlineStatus._Offline))
            {
                this.borderDevice.IsEnabled = false;
                this.grbNowVer.IsEnabled = false;
                this.grbNewVer.IsEnabled = false;

                this.btnVerUp.IsEnabled = false;
                this.ckbFailBefore.IsEnabled = false;
                this.txbPRS.IsEnabled = false;
                this.btnWrite.IsEnabled = false;
                this.ckbFailBefore.IsEnabled = false;
                this.pgbNowCounter.IsEnabled = false;
                this.lblMemo.IsEnabled = false;
                this.txbNowDataShow.IsEnabled = false;
                this.barStatus.IsEnabled = false;
                this.borderDeviceNo.IsEnabled = false;
                this.InstrumentNoCbx.IsEnabled = false;
            }
            else
            {
                this.borderDevice.IsEnabled = true;
                this.grbNowVer.IsEnabled = true;
                this.grbNewVer.IsEnabled = true;

                this.btnVerUp.IsEnabled = true;
                this.ckbFailBefore.IsEnabled = true;
                this.txbPRS.IsEnabled = true;
                this.btnWrite.IsEnabled = false;
                this.ckbFailBefore.IsEnabled = true;
                this.pgbNowCounter.IsEnabled = true;
                this.lblMemo.IsEnabled = true;
                this.txbNowDataShow.IsEnabled = true;
                this.barStatus.IsEnabled = true;
                this.borderDeviceNo.IsEnabled = true;
                this.InstrumentNoCbx.IsEnabled = true;

                
            }

            if (_task.LicenseFlgInfo.License)
            {
                this.borderDeviceNo.Visibility = Visibility.Visible;
            }
            else
            {
                this.borderDeviceNo.Visibility = Visibility.Hidden;
            }

        }

        #region キーダウン
        #endregion

        #region クリック

        /// <summary>
        /// While no write runs, this closes the update and ACS ports and, unless the task's close
        /// flag is set, cancels the close and only hides the window so it can be shown again.
        /// During a write the close is cancelled as long as the close flag is clear; with the flag
        /// set the window closes in both cases.
        /// </summary>
        private void DeviceSoftUpdateClosing(object sender, CancelEventArgs e)
        {
            if (WritingFlg == false)
            {
                // The update port is closed first because UpdateStartGouzuSend can leave it open
                // after a successful start notice.
                if (_task.ComUpdate_ComPortOpen)
                {
                    _task.DataUpdateCom.PortClose();
                    _task.ComUpdate_ComPortOpen = false;
                }

                if ((_task.ControlDisplay.OnlineStat != OnlineStatus._Offline))
                {
                    if (_task.ACSCom != null)
                    {
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                    }
                }

                if (_task._bCloseFlag == false)
                {
                    e.Cancel = true;
                    this.Visibility = Visibility.Collapsed;//ウィンドウを非表示に
                    // Regular reading, stopped while the form was open, resumes while still online.
                    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
                    {
                        _task.TaskRegularReadingStart();
                    }
                    return;
                }
            }
            else
            {
                if (_task._bCloseFlag == false)
                {
                    e.Cancel = true;

                    return;
                }
            }
        }


        /// <summary>
        /// Formats the device version held in the task into lblNowVerText, or blanks it when
        /// ACS2VerDispFlgFW is false. The minor part is always the last two hex characters
        /// converted to decimal and padded to two digits, so a trailing "0C" shows ".12" and "05"
        /// shows ".05".
        /// </summary>
        public void UpdateVersionData()
        {
            if (ACS2VerDispFlgFW == true)
            {
                // When Mid(text, 1, 1) is "0", the major part is Mid(text, 2, 1) as written;
                // otherwise Mid(text, 1, 2) is converted from hex, so "1A" shows as 26.
                if (API.Mid(_task.RD_VER_number_text, 1, 1) == "0")     //20200202　小数点第３までの場合に対応
                {
                    this.lblNowVerText.Content = "V" + API.Mid(_task.RD_VER_number_text, 2, 1) + "." + API.Right("00" + API.ConvHexToInt(API.Right(_task.RD_VER_number_text, 2)), 2);
                }
                else
                {
                    this.lblNowVerText.Content = "V" + API.ConvHexToInt(API.Mid(_task.RD_VER_number_text, 1, 2)) + "." + API.Right("00" + API.ConvHexToInt(API.Right(_task.RD_VER_number_text, 2)), 2);
                }
            }
            else
            {
                this.lblNowVerText.Content = "";
            }
        }

        /// <summary>
        /// バージョン確認と書き込みファイルの読み込み
        /// </summary>
        private void btnVerUpClick(object sender, RoutedEventArgs e)
        {
            // Checks the device version and, when the user confirms, loads the hex file. A
            // readable version of hex 0007 or higher stops with msg163. An unreadable version
            // stops with msg165 unless the fail-before checkbox is visible and checked, which lets
            // a device that does not answer still be written.
            try
            {
                ReadNow = false;

                string Caption = Properties.Resources.msg000;

                // The wait loop below pumps the dispatcher, so a second click can arrive here
                // while the first is still running.
                if (VerUpBtnBusyFlg == true) return;//通信中ならスルー

                VerUpBtnBusyFlg = true;

                // The ACS port is closed before and after VersionChk so the check starts from, and
                // leaves, a closed port.
                if (_task.ACSCom != null)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }

                //機器のバージョンチェック
                if (_task.Sendcomm.VersionChk(InstrumentNo) == 2) // ソフトのバージョンチェックが成功すれば
                {
                    ACS2VerDispFlgFW = true;
                    _ACS2Version = _task.RD_VER_number_text;
                }
                else
                {
                    ACS2VerDispFlgFW = false;
                    _ACS2Version = null;
                }

                if (_task.ACSCom != null)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }



                if (ACS2VerDispFlgFW == true)
                {
                    UpdateVersionData();

                    // Both sides go through ConvHexToInt, so this is a numeric comparison: "000A"
                    // is caught as well as "0007".
                    if ((_ACS2Version != null) && (API.ConvHexToInt("0007") <= API.ConvHexToInt(_ACS2Version)))
                    {    //20211105 add
                        this.btnWrite.IsEnabled = false;
                        System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg163, Caption, MessageBoxButton.OK); // 機器側にすでに書かれています
                        VerUpBtnBusyFlg = false;
                        return;
                    }
                }
                else
                {
                    _ACS2Version = null;
                    this.lblNowVerText.Content = "";
                    this.btnWrite.IsEnabled = false;
                    // The checkbox is visible only when PRSInputKeyUp found the default PRS value
                    // typed in.
                    if (this.ckbFailBefore.Visibility == Visibility.Visible)
                    {
                        if (FailBeforeFlg == true)
                        {
                            this.btnWrite.IsEnabled = true;
                        }
                        else
                        {
                            System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg165, Caption, MessageBoxButton.OK);//機器が通信できません
                            VerUpBtnBusyFlg = false;
                            return;
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg165, Caption, MessageBoxButton.OK);//機器が通信できません
                        VerUpBtnBusyFlg = false;
                        return;
                    }
                }

                // Answering No keeps btnWrite disabled so no write can start from an earlier file
                // read.
                if (System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg162, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    this.btnWrite.IsEnabled = false;
                    VerUpBtnBusyFlg = false;
                    return;
                }

                txbNowDataShow.Clear();

                // The flag is lowered before SetWriteFile, whose failure paths set it at once and
                // whose success path leaves it to the Analys thread.
                ReadFileEndFlag = false;
                SetWriteFile();
                // Polls every 500 ms and pumps the dispatcher; Analys appends log lines through a
                // blocking Dispatcher.Invoke, which can only complete while this loop lets the
                // dispatcher run.
                while (ReadFileEndFlag == false)
                {
                    Thread.Sleep(500);
                    DoEvents();
                }
                if (ReadFileOKFlag == false)
                {
                    this.btnWrite.IsEnabled = false;
                }
                else
                {
                    this.btnWrite.IsEnabled = true;
                }
                VerUpBtnBusyFlg = false;
            }
            catch (Exception _e)
            {
                // Any exception clears the busy flag so the button works again.
                VerUpBtnBusyFlg = false;
            }
        }

        
        /// <summary>
        /// Saving is handed to the task.
        /// </summary>
        private void btnFileSaveClick(object sender, RoutedEventArgs e)
        {
            _task.SaveFile();
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        private void btnWriteClick(object sender, RoutedEventArgs e)
        {
            // Starts a write only when a file has been parsed and no write runs. The progress
            // maximum is 16 per hex record plus 100, so 100 records give 1,700. The controls are
            // disabled here and re-enabled by OutputMsgBox when the run ends.
            if ((FileLord == true) && (WritingFlg == false))
            {
                this.lblStatus.Content = ConsoleApp.Properties.Resources.DataUpdate_ToolStriptext_00;  //20200117追加
                //20200117 ステータスバー表示はここから===============
                progress_value = 0;
                this.pgbNowCounter.Minimum = 0;
                this.pgbNowCounter.Maximum = Hex.HexData.Count * 16 + 100;

                this.pgbNowCounter.Value = 0;
                txbNowDataShow.Clear();

                // ComStart runs on a background thread so the window keeps drawing during the long
                // sleeps and serial exchanges; as a background thread it does not keep the process
                // alive.
                PortWriten = new Thread(new ThreadStart(ComStart));
                PortWriten.IsBackground = true;
                PortWriten.Start();
              
                this.btnWrite.IsEnabled = false;
                this.ckbFailBefore.IsEnabled = false;
                this.grbNowVer.IsEnabled = false;
                this.grbNewVer.IsEnabled = false;
                this.borderDevice.IsEnabled = false;
                this.btnVerUp.IsEnabled = false;
                this.btnFileSave.IsEnabled = false;
                this.txbPRS.IsEnabled = false;

                
            }

        }

        /// <summary>
        /// Mirrors the fail-before checkbox. When true, ComStart skips port opening, control-off,
        /// the PRS check and the update-mode request and begins at the start notice.
        /// </summary>
        private bool FailBeforeFlg = false;//書き込めない状態フラグ(true:書き込めない状態)
        /// <summary>
        /// True while ComStart runs; set at its start and cleared by OutputMsgBox or, if that
        /// throws, by ComStart's catch. Closing and a second write are refused while it is set.
        /// </summary>
        private bool WritingFlg = false;

        /// <summary>
        /// Step at which the last write failed. OutputMsgBox shows the "needs check" box for any
        /// value from _UpdateStartGozuSendStepError (4) up, which includes _SeiGyoKinsiError (7)
        /// and the later steps.
        /// </summary>
        private enum WriteErrorStep
        {
            _NoError,

            _PortOpenStepError,         //①
            _PRSReadStepError,          //②
            _GoToBootModeStepError,     //③
            _UpdateStartGozuSendStepError,     //④
            _WriteDataStepError,        //⑤
            _WriteEndCheckSumStepError, //⑥
            _SeiGyoKinsiError = 7,       //*LLANG-4900 分析計等バージョンアップ時のフロー修正  書込み止めてもエラーとしていたため
            _WriteEndResetStepError,    //⑦
            _VersionReadStepError,      //⑧
            _VersionReadStepNonResponse
        }
        private WriteErrorStep ErrorWriteStepNo = WriteErrorStep._NoError;

        private enum DataSend_ReplyStatus
        {
            Erasing = 0,
            Writing,
            Error,
            OK
        }

        /// <summary>
        /// Reply codes of the checksum frame; UpdateSumSend maps reply "00", "01" and "02" to the
        /// first three and anything else to Other_Error.
        /// </summary>
        private enum CheckSumSend_ReplyStatus
        {
            OK_End = 0,
            Sum_Error,
            ReceiveByteNo_Error,
            Other_Error
        }
        /// <summary>
        /// Set on every path through UpdateSumSend; ComStart decides the checksum outcome from this
        /// field rather than from the returned Err.
        /// </summary>
        private CheckSumSend_ReplyStatus SumSend_ReplySts = CheckSumSend_ReplyStatus.OK_End;

        /// <summary>
        /// Running sum of every data byte sent, reset at the start of UpdateDataWrite;
        /// UpdateSumSend keeps only its low byte, so the two must run in that order once per write.
        /// </summary>
        private uint checkSum;
        private Thread HexFileAnalize;
        /// <summary>
        /// 通信スレッド
        /// </summary>
        Thread PortWriten;

        /// <summary>
        /// Write sequence run on PortWriten. Each step appends its caption from nowMessage,
        /// performs one exchange, appends the OK suffix and advances the bar; a failing step
        /// records ErrorWriteStepNo, closes the ACS port and hands its Err to OutputMsgBox, which
        /// ends the run. Any exception is reported as Err.Error.
        /// </summary>
        private void ComStart()
        {
            try
            {
                WritingFlg = true;

                Err _err;

                // A rerun after a failure at the start notice or later skips port opening and
                // control-off and adds 10 to the bar; with FailBeforeFlg set, those steps are
                // skipped without adding to the bar.
                if (ErrorWriteStepNo >= WriteErrorStep._UpdateStartGozuSendStepError)
                {
                    progress_value += 10;
                    ProgresBarSet(progress_value);
                }
                else if (FailBeforeFlg == false)
                {
                    //異常発生時にポートオープンするとされるのでポートオープンは書き込み開始時のここだけ
                    AddMessage(nowMessage[1]);    //20200522
                    // Port opening happens only in this step of the sequence.
                    if (PortOpen() == false)
                    {
                        ErrorWriteStepNo = WriteErrorStep._PortOpenStepError;
                        OutputMsgBox(Err.Port_Open_Disable);
                        return;
                    }

                    Message_OK();    //20200522

                    progress_value += 10;  //10%
                    ProgresBarSet(progress_value);


                    // Control-off writes "0000" to the task's control on/off item of the selected
                    // instrument. It runs only when a version was read and the fail-before
                    // checkbox is hidden, and its failure is logged but does not stop the write.
                    if ((ACS2VerDispFlgFW == true) && (this.ckbFailBefore.IsVisible == false) && (FailBeforeFlg == false))
                    {
                        //制御ON禁止
                        AddMessage(nowMessage[8]);
                        string head_CONTROL_ONOFF;
                        ushort equipt;
                        string val = "0000";

                        equipt = _task.FWUpdateSelectInstrumentNo;
                        head_CONTROL_ONOFF = _task.add_ControlONOFF;
                        if (_task.Sendcomm.OneItemWrite(equipt, head_CONTROL_ONOFF, 0, val, false, false) != Ecst._OK)
                        {
                            // The step is recorded but the run continues; a later failure
                            // overwrites it and a full success resets it to _NoError.
                            ErrorWriteStepNo = WriteErrorStep._SeiGyoKinsiError;
                            Message_Error();    //20200522
                        }
                        else
                        {
                            //20211025 ここから
                            if (API.Left(System.Threading.Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
                            {
                                Message_OK();
                            }
                            else//英語
                            {
                                Message_OK_English();
                            }
                            //20211025 ここまで
                            progress_value += 10;									//10%
                            ProgresBarSet(progress_value);
                        }
                    }
                }

                // The PRS check and the update-mode request are skipped when FailBeforeFlg is set.
                if (FailBeforeFlg == false)
                {
                    //20200522ここから
                    //機器の状態を確認する
                    AddMessage(nowMessage[2]);
                    //PRSの状態を確認する
                    _err = PRSCheck(_task.FWUpdateSelectInstrumentNo);
                    //20200522ここまで
                    if (_err != Err.NoError)
                    {
                        ErrorWriteStepNo = WriteErrorStep._PRSReadStepError;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;
                    }

                    Message_OK();    //20200522//機器側がRunモード時
                    progress_value += 20; //20%
                    ProgresBarSet(progress_value);

                    //システム情報の収集モードへ移行
                    AddMessage(nowMessage[3]);       //20200522 
                    _err = UpdateStartRequest();
                    if (_err != Err.NoError)
                    {
                        ErrorWriteStepNo = WriteErrorStep._GoToBootModeStepError;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;
                    }

                    // The ACS port is released before the start notice, which goes over the
                    // separate update port.
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;

                    Thread.Sleep(100);
                    Message_OK();    //20200522　書き込み開始指示を送信した
                    progress_value += 20; //40%
                    ProgresBarSet(progress_value);

                    Thread.Sleep(5000);
                }

                //書き込み開始指示を送る
                AddMessage(nowMessage[4]);      //20200522


                // UpdateStartGouzuSend takes the port name from the task's Com settings; NoError
                // continues, GouzuSend_ReSendRequest leads to another try, and any other result
                // fails at once.
                _err = Err.No_Response;
                _err = UpdateStartGouzuSend(_task.Com.Port, true);
                //20200522ここから
                if ((_err != Err.NoError) && (_err != Err.GouzuSend_ReSendRequest))
                {
                    ErrorWriteStepNo = WriteErrorStep._UpdateStartGozuSendStepError;
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                    OutputMsgBox(_err);
                    return;
                }

                // A resend request leads to another try here and, if it is asked for again, to a
                // last try below.
                if (_err == Err.GouzuSend_ReSendRequest)
                {
                    _err = UpdateStartGouzuSend(_task.Com.Port, true);
                    //20200522ここまで
                    if ((_err != Err.NoError) && (_err != Err.GouzuSend_ReSendRequest))
                    {
                        ErrorWriteStepNo = WriteErrorStep._UpdateStartGozuSendStepError;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;
                    }

                    //20200522ここから
                    if (_err == Err.GouzuSend_ReSendRequest)
                    {
                        // On this last try a resend request counts as a failure as well.
                        _err = UpdateStartGouzuSend(_task.Com.Port, true);      //20200522ここから
                                                                                //20200522ここまで
                        if (_err != Err.NoError)
                        {
                            ErrorWriteStepNo = WriteErrorStep._UpdateStartGozuSendStepError;
                            _task.ACSCom.PortClose();
                            _task.ComPortOpen = false;
                            OutputMsgBox(_err);
                            return;
                        }
                    }

                }
                Message_OK();    //20200522
                progress_value += 20;  //60%
                ProgresBarSet(progress_value);

                //プログラムデータを書き込む
                AddMessage(nowMessage[5]);  //20200522

                // UpdateDataWrite adds 1 to the bar per frame and fills checkSum, which the next
                // step sends.
                _err = UpdateDataWrite();
                if (_err != Err.NoError)
                {
                    ErrorWriteStepNo = WriteErrorStep._WriteDataStepError;
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                    OutputMsgBox(_err);
                    return;
                }
                Message_OK();    //20200522
                progress_value += 20;  //80
                ProgresBarSet(progress_value);

                //チェックサムを書き込む
                AddMessage(nowMessage[6]);  //20200522

                //データの最後に、１ファイル全体のチェックサムを付加し、2バイト書き込んで終了とする。
                //チェックサムは[00～FFH]で循環する。
                _err = UpdateSumSend();

                // The returned Err only sets the failing step; the switch on SumSend_ReplySts
                // decides whether the run stops, and every non-NoError return from UpdateSumSend
                // comes with Other_Error, which does stop it.
                if (_err != Err.NoError)
                {
                    ErrorWriteStepNo = WriteErrorStep._WriteEndCheckSumStepError;

                }

                switch (SumSend_ReplySts)
                {
                    case CheckSumSend_ReplyStatus.OK_End:      //②②正常終了
                        _err = Err.CheckSumSend_OK;
                        break;

                    case CheckSumSend_ReplyStatus.Sum_Error:   //②②異常終了 コマンドでチェックサムエラーが戻ってきた
                        _err = Err.CheckSumSend_Error;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;

                    case CheckSumSend_ReplyStatus.ReceiveByteNo_Error:      //②②異常終了 コマンドで受信バイト数異常が戻ってきた
                        _err = Err.CheckSumSend_ReceiveByteNo_Error;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;
                    case CheckSumSend_ReplyStatus.Other_Error:      //②②異常終了 その他のエラー
                        _err = Err.CheckSumSend_Error;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;

                    default:      //②②異常終了 その他のエラー
                        _err = Err.CheckSumSend_Error;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(_err);
                        return;

                }

                if (_err == Err.CheckSumSend_OK)
                {//正常チェックサムが送れた
                    Message_OK();    //20200522
                }
                progress_value += 20;   //100
                ProgresBarSet(progress_value);
                Thread.Sleep(13000);

                //20200602ここから
                //PRSの状態を確認する
                AddMessage(nowMessage[2]);   //20200522
                _err = PRSCheck(_task.FWUpdateSelectInstrumentNo);
                if (_err != Err.NoError)
                {
                    ErrorWriteStepNo = WriteErrorStep._PRSReadStepError;
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                    OutputMsgBox(_err);
                    return;
                }
                //20200602ここまで

                Message_OK();    //20200522
                progress_value += 20;   //120
                ProgresBarSet(progress_value);

                //バージョン再読み込みを送る
                AddMessage(nowMessage[11]);     //20200602
                // The version read back passes only when it equals hex 0007; a device that does
                // not answer is told apart as ReadNonresponse so its own message is shown.
                _err = VersionCheck(_task.FWUpdateSelectInstrumentNo);


                if (_err != Err.NoError)
                {
                    //20200122 同期情報を吹く直さないとここで応答なしになる
                    if (_err == Err.ReadNonresponse)
                    {
                        ErrorWriteStepNo = WriteErrorStep._VersionReadStepNonResponse;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                        OutputMsgBox(Err.ReadNonresponse);
                        return;
                    }
                    else
                    {
                        ErrorWriteStepNo = WriteErrorStep._VersionReadStepError;
                        _task.ACSCom.PortClose();
                        _task.ComPortOpen = false;
                      
                        OutputMsgBox(Err.Error);
                        return;
                    }
                }
                //20200122ここまで 再同期

                Message_OK();    //20200522
                progress_value += 20;   //140
                ProgresBarSet(progress_value);
                // Success clears the recorded step so the next write starts with port opening
                // again.
                ErrorWriteStepNo = WriteErrorStep._NoError;

                AddMessage(nowMessage[9]);  //20200522
                Thread.Sleep(3000);
                // DataClear reports its own outcome in the log; the run is reported complete even
                // when that clear failed.
                DataClear();
                // The bar is filled through the dispatcher; OutputMsgBox then shows the result and
                // sets it back to 0 after the box is closed.
                Dispatcher.Invoke(
                        new Action(() =>
                        {
                            ProgresBarSet((int)this.pgbNowCounter.Maximum);
                        }));
                OutputMsgBox(Err.Write_Complete);
            }
            catch (System.Exception ex)
            {
                try
                {
                    // If reporting the error throws as well, WritingFlg is cleared directly so
                    // closing and the write button are not blocked.
                    OutputMsgBox(Err.Error);
                }
                catch
                {
                    WritingFlg = false;
                }
            }

        }

        //20200522ここから
        private void AddMessage(string Message)
        {
            // Appends text to the log box. Called from the write and analysis threads, it
            // re-invokes itself on the UI thread through Dispatcher.Invoke and waits until the
            // text is added; the Message_ helpers and ProgresBarSet follow the same pattern.
            if (this.Dispatcher.CheckAccess() == false)
            {
                AddMsg d = new AddMsg(AddMessage);

                Dispatcher.Invoke(d, new object[] { Message });
            }
            else
            {
                this.txbNowDataShow.AppendText(Message);

            }
        }

        private void Message_OK()
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                Msgok d = new Msgok(Message_OK);
                Dispatcher.Invoke(d, new object[] { });
            }
            else
            {
                // nowMessage[0] ends with a line break, so the next caption starts a new line.
                this.txbNowDataShow.Text += nowMessage[0];

            }
        }
        //20211025
        private void Message_OK_English()
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                Msgok d = new Msgok(Message_OK_English);
                Dispatcher.Invoke(d, new object[] { });
            }
            else
            {
                this.txbNowDataShow.Text += nowMessage_English;

            }
        }

        /// <summary>
        /// Appends ErrComment[5], the No_Response text.
        /// </summary>
        private void Message_Nonresponse()
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                MsgNonResponse d = new MsgNonResponse(Message_Nonresponse);
                Dispatcher.Invoke(d, new object[] { });
            }
            else
            {
                this.txbNowDataShow.Text += ErrComment[5];

            }
        }

        //20211026 「制御OFF禁止」に置き換える
        private void Message_Error()
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                Msgok d = new Msgok(Message_Error);
                Dispatcher.Invoke(d, new object[] { });
            }
            else
            {
                this.txbNowDataShow.Text += nowMessage_ControlOffError;
            }
        }

        /// <summary>
        /// On the UI thread this appends the generic error line.
        /// </summary>
        private void ErrorDisplay()
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                Msgok d = new Msgok(Message_Error);
                Dispatcher.Invoke(d, new object[] { });
            }
            else
            {
                this.txbNowDataShow.Text += nowMessage_Error;
            }
        }
        //20200522 ここまで

        private void PRSInputKeyUp(object sender, KeyEventArgs e)	//20211027
        {
            // Compares the typed PRS text with the default value of item "0000H" of the selected
            // instrument; a match shows the fail-before checkbox and anything else hides it. It
            // runs on every key release, so the checkbox follows each edit.
            string item = "0000H";
            string key = Common.GetDicKey(_task.FWUpdateSelectInstrumentNo, item);
            if (this.txbPRS.Text == _task.ItemCommon[key].DefaultValue.ToString())
            {
                this.ckbFailBefore.Visibility = Visibility.Visible;
            }
            else
            {
                this.ckbFailBefore.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Rejects input events whose text is not digits with at most one decimal point; only the
        /// text of each event is checked, not the whole box, and "." on its own is accepted.
        /// </summary>
        private void NumericOnly(object sender, TextCompositionEventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(e.Text.ToString(), @"^[0-9]*(?:\.[0-9]*)?$") == false)
            {
                e.Handled = true;//テキスト入力を無効にする
            }
        }

        #endregion


        #region ファイル関連処理
        /// <summary>
        /// 書き込み用ファイルの確認と設定
        /// </summary>
        /// <returns></returns>
        protected void SetWriteFile()
        {
            // Finds the hex file for the task's update version and starts Analys on it. The file
            // is looked up as version folder plus hex file name under a fixed folder in the user's
            // application data; if missing, it is copied with overwrite from the same relative
            // place under a fixed folder beside the executable. Every failure sets ReadFileEndFlag
            // with ReadFileOKFlag false, so btnVerUpClick's wait ends at once.
            try
            {
                // A still-running analysis thread from an earlier read is aborted before the
                // parser is cleared under it.
                if (ReadNow == true) HexFileAnalize.Abort();//ここで読み込みが終わっている場合解析は終了している。

                Hex.clearParseInfo();           //解析オブジェクトのクリア

                string sPath = Path.Combine(//%appdata%\TALVILIO LORBEVIO\TELRELOR-ACS201M_V201\ACS2 Software
                       Path.Combine(
                           Path.Combine(
                               Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                           "TALVILIO LORBEVIO"),
                       "TELRELOR-ACS201M_V201", "ACS2 Software"));

                if (Directory.Exists(sPath) == false)          //フォルダが存在しなければフォルダを作成する
                {
                    Directory.CreateDirectory(sPath);
                }


                // Without a version name and a hex file name no path can be built, so the read is
                // reported as a missing file.
                if (_task.UpdateVerNoStr != null && _task.UpdateVerHexFile != null)
                {
                    //アップデートしたデータが保存してあるフォルダ
                    string appDataFWPath = Path.Combine(
                           Path.Combine(
                           sPath,
                       _task.UpdateVerNoStr));

                    if (Directory.Exists(appDataFWPath) == false)   //フォルダが存在しなければフォルダを作成する
                    {
                        Directory.CreateDirectory(appDataFWPath);

                    }


                    //アップデートしたファイル
                    WriteFileName = Path.Combine(appDataFWPath, _task.UpdateVerHexFile);

                    //アップデートしたファイルが存在しなければインストールフォルダから移すアップデートしたファイルがない場合はエラーを出す
                    if (File.Exists(WriteFileName) == false)
                    {
                        //インストールフォルダからコピーしてくる
                        string FWInstallFolderPathFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ACS2 Software"); // コンソールファイルと同じフォルダのACS2 Software』として定義
                        // Creating the folders gives the file a place to go but leaves them empty,
                        // so the existence check below then reports the missing file.
                        if (Directory.Exists(FWInstallFolderPathFile) == false)         //フォルダが存在しなければフォルダを作成する
                        {
                            Directory.CreateDirectory(FWInstallFolderPathFile);
                        }

                        FWInstallFolderPathFile = Path.Combine(
                               Path.Combine(
                               FWInstallFolderPathFile,
                           _task.UpdateVerNoStr));

                        if (Directory.Exists(FWInstallFolderPathFile) == false)         //フォルダが存在しなければフォルダを作成する
                        {
                            Directory.CreateDirectory(FWInstallFolderPathFile);
                        }

                        FWInstallFolderPathFile = Path.Combine(FWInstallFolderPathFile, _task.UpdateVerHexFile);

                        //インストールファイルがなければ終了
                        if (File.Exists(FWInstallFolderPathFile) == false)
                        {
                            ReadFileEndFlag = true;
                            this.btnWrite.IsEnabled = false;
                            ReadFileOKFlag = false;
                            AddMessage(ErrComment[(int)Err.Hex_File_NoExist]);
                            return;
                        }

                        //インストールフォルダにあったら移す(WriteFileNameには appData のファイルが入っているはず)
                        File.Copy(FWInstallFolderPathFile, WriteFileName, true);

                        //アップデートしたファイルが存在しなければ、インストールフォルダから移すが、アップデートしたファイルがない場合はエラーを出す
                        if (File.Exists(WriteFileName) == false)
                        {
                            ReadFileEndFlag = true;
                            this.btnWrite.IsEnabled = false;
                            ReadFileOKFlag = false;
                            AddMessage(ErrComment[(int)Err.Hex_File_NoExist]);
                            return;
                        }
                    }

                    // Analys runs on its own thread; it sets ReadFileEndFlag when done and
                    // btnVerUpClick polls for that.
                    HexFileAnalize = new Thread(new ThreadStart(Analys));
                    HexFileAnalize.Start();
                }
                else
                {
                    ReadFileEndFlag = true;
                    this.btnWrite.IsEnabled = false;
                    ReadFileOKFlag = false;
                    AddMessage(ErrComment[(int)Err.Hex_File_NoExist]);
                    return;
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed copy or folder creation, ends the read as
                // failed.
                ReadFileEndFlag = true;
                ReadFileOKFlag = false;
            }
        }

        //2002126ここから
        /// <summary>
        /// 同期は成立している前提
        /// </summary>
        /// <param name="InsNo"></param>
        /// <returns></returns>
        private Err VersionCheck(ushort InsNo)
        {
            // Reads the version after the write through the same check that btnVerUpClick uses.
            // Code 2 stores the task's version text and passes only if it equals hex 0007; code 3
            // returns ReadNonresponse; 0, 1, other codes and exceptions return Err.Error and clear
            // _ACS2Version.
            try
            {
                switch (_task.Sendcomm.VersionChk(InsNo)) // 通信はしているか、タイムアウトを含め、未接続等の通信エラーが無いか それ以外のデバイスかを確認
                {
                    case 0:  //バージョンが取得できなかった時
                        _ACS2Version = null;
                        return Err.Error;

                    case 1:   //バージョンが取得したが　バージョン不一致だった
                        _ACS2Version = null;
                        return Err.Error;

                    case 2:   //バージョンが取得できて　バージョン一致だった
                        _ACS2Version = _task.RD_VER_number_text;
                        break;

                    case 3:
                        _ACS2Version = null;
                        return Err.ReadNonresponse;     //機器側から通信が無い場合  20211020

                    default:
                        _ACS2Version = null;
                        return Err.Error;
                }

                if ((_ACS2Version != null) && (API.ConvHexToInt("0007") == API.ConvHexToInt(_ACS2Version)))
                {
                    return Err.NoError;
                }
                else
                {
                    return Err.Error;
                }
            }
            catch
            {
                return Err.Error;
            }
            //20200205_ここまで
        }

        #endregion


        //20200522 ここから
        //データ転送の進捗度%用

        private delegate void AddBar(int value);
        /// <summary>
        /// Sets the progress bar on the UI thread, calling itself through Dispatcher.Invoke when
        /// called from a worker.
        /// </summary>
        private void ProgresBarSet(int value)
        {

            if (this.Dispatcher.CheckAccess() == false)
            {
                AddBar d = new AddBar(ProgresBarSet);
                Dispatcher.Invoke(d, new object[] { value });
            }
            else
            {
                this.pgbNowCounter.Value = value;
            }
        }

        private delegate void ErrMsg(Err ErrNo);
        /// <summary>
        /// Ends a write run on the UI thread: appends ErrComment[ErrNo] to the log, shows the
        /// result box, closes the ACS port, re-enables the controls that btnWriteClick disabled and
        /// clears WritingFlg. MessageBox.Show blocks, so the worker waiting in Dispatcher.Invoke
        /// resumes only after the user closes the box.
        /// </summary>
        private void OutputMsgBox(Err ErrNo)  //20200522
        {
            if (this.Dispatcher.CheckAccess() == false)
            {
                ErrMsg d = new ErrMsg(OutputMsgBox);
                Dispatcher.Invoke(d, new object[] { ErrNo });
            }
            else
            {
                this.txbNowDataShow.AppendText(ErrComment[(int)ErrNo]);

                if (ErrNo == Err.Write_Complete)
                {
                    this.lblStatus.Content = ConsoleApp.Properties.Resources.DataUpdate_ToolStriptext_01;  //20200117追加
                    System.Windows.MessageBox.Show(ShowMesBox[(int)MBox.Complete] + "\n" + ConsoleApp.Properties.Resources.msg164);//20211027

                    this.pgbNowCounter.Value = 0;
                }
                else
                {
                    // A failure in UpdateDataWrite records _WriteDataStepError (5), which is at or
                    // above 4 and selects Failure_NeedCheck; a failed PRS check before the write
                    // records 2 and selects Failure.
                    if (this.ErrorWriteStepNo >= WriteErrorStep._UpdateStartGozuSendStepError)
                    {
                        System.Windows.MessageBox.Show(ShowMesBox[(int)MBox.Failure_NeedCheck]); //20200223
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(ShowMesBox[(int)MBox.Failure]); //20200223
                    }
                    this.lblStatus.Content = ConsoleApp.Properties.Resources.DataUpdate_ToolStriptext_02;  //20200117追加
                }

                _task.ACSCom.PortClose();
                // The write button is enabled after success too; FileLord stays true, so the same
                // file can be written again.
                this.btnWrite.IsEnabled = true;
                WritingFlg = false;
                this.ckbFailBefore.IsEnabled = true;
                this.grbNowVer.IsEnabled = true;
                this.grbNewVer.IsEnabled = true;
                this.borderDevice.IsEnabled = true;
                this.btnVerUp.IsEnabled = true;
                this.btnFileSave.IsEnabled = true;
                this.txbPRS.IsEnabled = true;

            }
        }

        //20200522ここまで
        #region アップデート通信

        /// <summary>
        /// ソフトアップデート要求
        /// </summary>
        /// <returns></returns>
        /// <remarks>ACSから裝置への送信です</remarks>
        private Err UpdateStartRequest()   /* ソフトアップデート要求送信 */
        {
            // Sends the update-mode request over the ACS port: the default value of item "0000H"
            // of the selected instrument, as four upper-case hex digits, is written to item "0000"
            // with word count "0001" and byte count "02", so an integral default of 255 goes out
            // as "00FF". Returns No_Response when the reply check reports no answer and Err.Error
            // for any other failure.
            string val;

            int wno = 0;
            string wdcnt = string.Format("{0:x4}", wno + 1);
            string bytecnt = string.Format("{0:x2}", 2 * (wno + 1));

            string item;

            //ソフトアップデートファイル保存先
            item = "0000H";
            ushort SelectedItemIndex = _task.FWUpdateSelectInstrumentNo;
            string key = Common.GetDicKey(SelectedItemIndex, item);  //20211119
            // Substring drops the trailing "H", leaving "0000" as the item address sent.
            item = item.Substring(0, 4);
            val = string.Format("{0:x4}", _task.ItemCommon[key].DefaultValue);

            try
            {
                _task.ComPortOpen = false;
                string eqaddr = _task.Sendcomm.GetEqAddr(_task.FWUpdateSelectInstrumentNo);
                // Equipment addresses are upper-cased for every protocol except the operator
                // protocol.
                if (_task.Com.Protocol != ProtocolType._OperatorProtocol) eqaddr = eqaddr.ToUpper();
                string rtnstr;
                try
                {
                    val = val.ToUpper();

                    rtnstr = _task.Sendcomm.WriteDT(eqaddr, item, val, wdcnt, bytecnt, 1); //ここで機器から書き込みする
                }
                catch (System.Exception _e)
                {
                    string Str = _e.Message;
                    //20211117 ここから
                    _task.Sendcomm.CommErrorShow();
                    return Err.Error;
                    //20211117 ここまで
                }

                Ecst rValue = _task.Sendcomm.ComErrMk(SelectedItemIndex, rtnstr);
                if (rValue != Ecst._OK)  //青いNGボタンのウインドウを出す
                {
                    if (rValue == Ecst._NonRespon)
                    {
                        return Err.No_Response;
                    }
                    else
                    {
                        return Err.Error;
                    }
                }
            }
            catch
            {
                return Err.Error;
            }
            // Only the success path closes the ACS port here; ComStart closes it on the failure
            // returns.
            _task.ACSCom.PortClose();
            _task.ComPortOpen = false;
            return Err.NoError;
        }


        /// <summary>
        /// ソフトアップデート開始通知　第二引数は再送対応
        /// </summary>
        /// <returns></returns>
        /// <remarks>ACSから裝置への送信です</remarks>
        private Err UpdateStartGouzuSend(string ComNo, bool RetryMore)         /* ソフトアップデート開始コマンド送信 */
        {
            // Sends the update start notice over the update port, configured here at 38400 baud,
            // odd parity and 8 data bits, with stop bits, timeout and send wait from the task's
            // Com settings. The frame carries fixed address fields "00" and "04" and the default
            // value of item "0000H" as four upper-case hex digits. Returns NoError,
            // GouzuSend_ReSendRequest on a resend request, and No_Response for any other reply or
            // exception.
            string val;
            int wno = 0;
            string wdcnt = string.Format("{0:x4}", wno + 1);
            string bytecnt = string.Format("{0:x2}", 2 * (wno + 1));

            string DestinationAdd, rtnstr;
            Ecst rValue;

            DestinationAdd = "00";            //プロトコル固定値
            string SubAdd = "04";             //プロトコル固定値
            string StationAdd = "";           //枝番

            string item = "0000H";
            string key = Common.GetDicKey(_task.FWUpdateSelectInstrumentNo, item);  //20211119
            item = item.Substring(0, 4);
            val = string.Format("{0:x4}", _task.ItemCommon[key].DefaultValue);
            string byteString = "00";   //プロトコル固定値（他機種と同様
            string SubString = "";      //プロトコル固定値（他機種と同様

            short Delay;
            // RetryMore picks a delay argument of 4 instead of 2 for DataUpdateSendDT; ComStart
            // always passes true.
            if (RetryMore == true)
            {
                Delay = 4;
            }
            else
            {
                Delay = 2;
            }

            // The ACS port is released first when the task reports it open.
            if (_task.ComPortOpen == true)
            {
                _task.ACSCom.PortClose();
                _task.ComPortOpen = false;
            }


            _task.DataUpdateCom.DataUpdate_LoadComSet(ComNo, "38400", Parity.Odd, "8", _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);
            try
            {
                _task.ComPortOpen = false;
                try
                {
                    val = val.ToUpper();

                    rtnstr = _task.Sendcomm.DataUpdateSendDT(DestinationAdd, SubAdd, StationAdd, val, byteString, SubString, Delay, "", "");
                }
                catch (System.Exception _e)
                {
                    string Str = _e.Message;
                    _task.Sendcomm.CommErrorShow();
                    return Err.No_Response;
                }
                rValue = _task.DataUpdate_ComErrMk(rtnstr);
                if (rValue != Ecst._OK)
                {
                    // On any non-OK reply the update port is marked closed.
                    _task.ComUpdate_ComPortOpen = false;

                    if (rValue == Ecst._ReSendRequest)
                    {
                        //20200522 ここから______________________
                        return Err.GouzuSend_ReSendRequest;
                        //20200522 ここまで～_________________________
                    }
                    else
                    {
                        //20200522 ここから______________________
                        return Err.No_Response;
                        //20200522 ここまで～_________________________
                    }
                }
            }
            catch  // 通信失敗で処理に全てスルーされている
            {
                _task.ComUpdate_ComPortOpen = false;
                //20200522 ここから______________________
                return Err.No_Response;
                //20200522 ここまで～_________________________
            }

            //結局はOK以外はエラーを起こしている
            return Err.NoError;
            //20200522 ここまで_________________________
        }


        /// <summary>
        /// データ書き込み
        /// </summary>
        /// <returns></returns>
        /// <remarks>ACSから裝置への送信です</remarks>
        //20211114プロトコル1バイトと3バイトを直したらデータをチェック側に判定できない
        private Err UpdateDataWrite()
        {
            // Streams the parsed hex records to the device over the update port. The records are
            // joined into one hex string with gaps between them filled by "FF" bytes, then sent in
            // 16-byte frames, the last frame holding the rest; each byte is added to checkSum and
            // each acknowledged frame adds 1 to the bar. Any non-OK reply returns
            // DataSend_ErrorEnd and any exception No_Response, ending the write at that frame.
            int Block;

            string val, rtnstr, TimeOutTime, Maeno, Btyecnt, DestinationAdd;
            string StationAdd = "";
            string Hex_Data = "";

            string[] CheckSumHex = new string[256];

            int AdNo = 0;
            int OldNo;
            int wdh = 0;
            int wdf = 0;

            Block = 0;
            string wdcnt = string.Format("{0:x4}", Block + 1);
            string bytecnt = string.Format("{0:x2}", 2 * (Block + 1));

            DestinationAdd = "0F";
            Maeno = "12";
            TimeOutTime = "00000000";
            Btyecnt = "0";
            StationAdd = "";

            OldNo = 0;

            try
            {
                _task.ComPortOpen = false;
                checkSum = 0x0000;



                //20211124
                //start_addr 0x8000 から始まるデータを持っていれば，
                foreach (HexLoadData stHex in Hex.HexData)
                {
                    // The first record fixes the running address AdNo at its own offset, so the
                    // string starts at that record rather than at address 0.
                    if (OldNo == 0)
                    {
                        OldNo = stHex.Offset;
                        AdNo = OldNo;
                    }

                    // AdNo counts bytes, one per "FF" pair: a record at 0x8000 of size 16 leaves
                    // AdNo at 0x8010, and a next record at 0x8020 gets 16 "FF" bytes in front of
                    // it.
                    if (AdNo < stHex.Offset)
                    {
                        for (; AdNo < stHex.Offset; AdNo++)
                        {
                            Hex_Data += "FF";
                        }
                    }

                    Hex_Data += stHex.Data;
                    AdNo += stHex.Size;
                }



                var str_len = Hex_Data.Length;

                var curr_pos = 0;

                // curr_pos counts hex characters, two per byte, so 32 characters make one 16-byte
                // frame.
                while (str_len - curr_pos > 0)
                {
                    // TimeOutTime carries the frame's byte offset from the start of the string as
                    // eight hex digits: the third frame starts at character 64 and sends
                    // "00000020".
                    TimeOutTime = (curr_pos / 2).ToString("X8");

                    string aStr;
                    if (str_len - curr_pos >= 32)
                    {
                        aStr = Hex_Data.Substring(curr_pos, 32);
                        for (var i = 0; i < 16; i++)
                        {
                            string BStr = aStr.Substring(i * 2, 2);
                            checkSum += Convert.ToUInt32(BStr, 16);
                        }

                        curr_pos = curr_pos + 32;
                        // The length field is the data byte count plus 5, so a full frame sends
                        // "15" (21).
                        Maeno = (16 + 5).ToString("X2");
                    }
                    else
                    {
                        aStr = Hex_Data.Substring(curr_pos, str_len - curr_pos);
                        for (var i = 0; i < ((str_len - curr_pos) / 2); i++)
                        {
                            string BStr = aStr.Substring(i * 2, 2);
                            checkSum += Convert.ToUInt32(BStr, 16);
                        }

                        // A last frame of 5 bytes (10 characters) sends "0A"; curr_pos then equals
                        // str_len, which ends the loop.
                        Maeno = ((str_len - curr_pos) / 2 + 5).ToString("X2");
                        curr_pos = curr_pos + str_len - curr_pos;
                    }

                    try
                    {
                        val = aStr.ToUpper();
                        rtnstr = _task.Sendcomm.DataUpdateSendDT(DestinationAdd, Maeno, TimeOutTime, val, Btyecnt, StationAdd, 1, "", "");
                        Ecst rValue = _task.DataUpdate_ComErrMk(rtnstr);
                        if (rValue != Ecst._OK)
                        {
                            _task.ComUpdate_ComPortOpen = false;

                            if (rValue == Ecst._ErrorEnd)
                            {
                                return Err.DataSend_ErrorEnd;
                            }
                            else
                            {
                                return Err.DataSend_ErrorEnd;
                            }
                        }

                        progress_value++;
                        ProgresBarSet(progress_value);


                    }
                    catch (System.Exception _e)
                    {
                        string Str = _e.Message;
                        _task.ComUpdate_ComPortOpen = false;

                        return Err.No_Response;
                    }
                }
            }
            catch (System.Exception _e)
            {
                return Err.No_Response;
            }
            return Err.NoError;

        }




        /// <summary>
        /// ソフトアップデート設定チェックサム送信
        /// </summary>
        /// <returns></returns>
        /// <remarks>ACSから裝置への送信です</remarks>
        private Err UpdateSumSend()         /* 　ソフトアップデート付属情報送信 */
        {
            // Sends the checksum frame over the update port with fixed address fields "F0" and
            // "02". SumSend_ReplySts comes from characters 4 and 5 of the reply: "00" OK_End, "01"
            // Sum_Error, "02" ReceiveByteNo_Error and anything else Other_Error; a reply shorter
            // than six characters counts as ReceiveByteNo_Error and an empty or null one as
            // Other_Error.
            string val;
            int wno = 0;
            string wdcnt = string.Format("{0:x4}", wno + 1);
            string bytecnt = string.Format("{0:x2}", 2 * (wno + 1));

            string DestinationAdd, rtnstr, SubAdd, StationAdd;


            // Only the low byte of the sum is sent: a sum of 0x1A3F goes out as "3F".
            checkSum = checkSum & 0xff;                 //チェックサムは、下位1バイト用いる
            string ReplyCmd = null;

            DestinationAdd = "F0";              //プロトコル固定値
            SubAdd = "02";                  //プロトコル固定値
            StationAdd = "";
            string byteCount = "";         //プロトコル固定値（他機種と同様
            string ReservArea = "00";      //プロトコル固定値（他機種と同様

            val = checkSum.ToString("X2");

            try
            {
                _task.ComPortOpen = false;
                Ecst rValue;

                try
                {
                    byteCount = byteCount.ToUpper();
                    //ソフトアップデート設定チェックサムの送信　Ecst._ReSendRequestが戻ってきたらリトライする
                    rtnstr = _task.Sendcomm.DataUpdateSendDT(DestinationAdd, SubAdd, StationAdd, byteCount, ReservArea, val, 1, "", "");

                }
                catch (System.Exception _e)
                {
                    string Str = _e.Message;
                    _task.Sendcomm.CommErrorShow();
                    SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;
                    return Err.Error;
                }
                rValue = _task.DataUpdate_ComErrMk(rtnstr);
                if (rValue != Ecst._OK)
                {
                    _task.ComUpdate_ComPortOpen = false;

                    SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;

                    // A resend request is returned to the caller, and SumSend_ReplySts is set to
                    // Other_Error on this path.
                    if (rValue == Ecst._ReSendRequest)
                    {
                        //20200522 ここから______________________
                        return Err.GouzuSend_ReSendRequest;
                        //20200522 ここから______________________
                    }

                    if (rValue == Ecst._ErrorEnd)
                    {
                        //20200522 ここから______________________
                        return Err.DataSend_ErrorEnd;
                        //20200522 ここまで～_________________________
                    }
                    else
                    {
                        //20200522 ここから______________________
                        return Err.Error;
                        //20200522 ここまで～_________________________
                    }
                }

                if (rtnstr != "" && rtnstr != null)
                {
                    if (rtnstr.Length >= 6)
                    {
                        ReplyCmd = rtnstr.Substring(4, 2);

                        switch (ReplyCmd)
                        {
                            case "00":      //②②正常終了
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.OK_End;
                                break;

                            case "01":      //②②異常終了 コマンドでチェックサムエラーが戻ってきた
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.Sum_Error;
                                break;

                            case "02":      //②②異常終了 コマンドで受信バイト数異常が戻ってきた
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.ReceiveByteNo_Error;
                                break;

                            default:      //②②異常終了 その他のエラー
                                SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;
                                break;
                        }
                    }
                    else
                    {
                        SumSend_ReplySts = CheckSumSend_ReplyStatus.ReceiveByteNo_Error;    //②②受信バイト数異常
                    }

                }
                else
                {
                    SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;    //②②受信不可
                }
            }
            catch
            {
                _task.ComUpdate_ComPortOpen = false;
                SumSend_ReplySts = CheckSumSend_ReplyStatus.Other_Error;    //②②受信不可
                return Err.Error;
            }

            // This is the last frame of the write, so the update port is released here when still
            // flagged open.
            if (_task.ComUpdate_ComPortOpen == true)
            {
                _task.DataUpdateCom.PortClose();
                _task.ComUpdate_ComPortOpen = false;
            }
            return Err.NoError;
        }

        #endregion

        #region 関連通信
        /// <summary>
        /// PRSチェック
        /// </summary>
        /// <param name="nEqNo">機器番号</param>
        /// <returns></returns>
        private Err PRSCheck(ushort nEqNo)
        {
            //チェックサムがエラー==PRS3 PRS？で突っ返される10	110　000000 付属情報が返っていない
            //PRS3も000000もPRS1(実行中)なのでOKで通っている
            switch (_task.Sendcomm.PRSChk(nEqNo))
            {
                // Maps the task's PRS check result: 2 is the only pass, 3 becomes No_Response, and
                // 0, 1 and every other value become PRS_No_Disable.
                case 0:
                    return Err.PRS_No_Disable;
                case 1:
                    return Err.PRS_No_Disable;                   //機器側から通信が異常があった場合は下記の中で処理
                case 3:
                    //20200602ここから
                    return Err.No_Response;
                //20200602ここまで
                default:                                            // 通信はしているか、タイムアウトを含め、未接続等の通信エラーが無いか それ以外のデバイスかを確認
                    return Err.PRS_No_Disable;
                case 2:
                    return Err.NoError;

            }
        }

        /// <summary>
        /// Opens the ACS port unless the task already marks it open, in which case it returns true
        /// without touching it. The update port is closed first if flagged open, and the ACS port
        /// is closed before reopening so the open starts from a closed port; ComPortOpen records
        /// the outcome.
        /// </summary>
        private bool PortOpen()
        {
            if (_task.ComPortOpen == false)
            {
                if (_task.ComUpdate_ComPortOpen == true)
                {
                    _task.DataUpdateCom.PortClose();
                    _task.ComUpdate_ComPortOpen = false;
                }




                _task.ACSCom.PortClose();//念のため202001016
                bool rValue = _task.ACSCom.PortOpen();
                if (rValue == true)
                {
                    _task.ComPortOpen = true;
                }
                else
                {
                    _task.ComPortOpen = false;
                }
                return rValue;
            }
            return true;
        }

        /// <summary>
        /// データクリア完了(起動した時の処理)
        /// </summary>
        private void DataClear()
        {
            // Runs the post-write data clear and closes the ACS port either way; on failure it
            // appends the control-off error line, and exceptions are swallowed so ComStart always
            // goes on to report completion.
            try
            {
                if (SubDataClear() == Err.NoError)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }
                else
                {
                    Message_Error();    //20200522
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sends the data-clear write with "0000" (RelayPassNo as four hex digits) in the item
        /// position and "3695" in the value position, with the ACS timeout raised to 10000 plus the
        /// task's device timeout during the exchange, e.g. 10500 for a device timeout of 500. The
        /// state of the communication settings is recorded first for ReCheckDataClear, which runs
        /// when the reply check fails.
        /// </summary>
        private Err SubDataClear()
        {
            try
            {
                _task.ComPortOpen = false;
                DefaultComParaFlag = _task.DefaultComPara();         //現状が通信規定値かを判定

                if (_task.DefaultComParaCheck(false, false) == true)
                {
                    HasDefaultComParaFlag = true;
                }
                else
                {
                    HasDefaultComParaFlag = false;
                }

                //20200127
                int NowNumber = _task.FWUpdateSelectInstrumentNo;
                string item = "3695";		// FLASH-ROM初期化

                ushort RelayPassNo = 0;  //プロトコル：通信中継該当なし

                string eqaddr, rtnstr;

                _task.ComPortOpen = false;
                eqaddr = _task.Sendcomm.GetEqAddr(_task.FWUpdateSelectInstrumentNo);
                if (_task.Com.Protocol != ProtocolType._OperatorProtocol) eqaddr = eqaddr.ToUpper();


                //送信
                string wdcnt = string.Format("{0:x4}", RelayPassNo + 1);
                string bytecnt = string.Format("{0:x2}", 2 * (RelayPassNo + 1));

                // The previous timeout is restored on both reply outcomes.
                int bct = _task.ACSCom.TimeOut;
                _task.ACSCom.TimeOut = 10000 + _task.DeviceTimeout;

                rtnstr = _task.Sendcomm.WriteDT(eqaddr, RelayPassNo.ToString("X4"), item, wdcnt, bytecnt, 3);

                if (_task.Sendcomm.ComErrMk(NowNumber, rtnstr) == Ecst._OK)
                {
                    _task.ACSCom.TimeOut = bct;
                    Message_OK();    //20200522
                    return Err.NoError;
                }
                else
                {
                    _task.ACSCom.TimeOut = bct;
                    //ここから条件分岐
                    return ReCheckDataClear();
                }
            }
            catch (Exception ex)
            {
                return Err.No_Response;
            }
        }


        /// <summary>
        /// Decides whether a data clear whose reply failed still counts as done. It fails when the
        /// settings were at their defaults beforehand or CheckCommunication(false, true) succeeds;
        /// otherwise it passes only if DefaultComParaCheck succeeds, called with (true, false) when
        /// HasDefaultComParaFlag is set and with (false, true) when it is not.
        /// </summary>
        private Err ReCheckDataClear()
        {
            try
            {
                if (DefaultComParaFlag == true)
                {   //規程パラメータに初期化　失敗
                    return Err.No_Response;
                }

                if (_task.CheckCommunication(false, true) == true)
                {   //規定パラメータで通信テストO.K. ⇒ IP初期化　失敗
                    return Err.No_Response;
                }

                if (HasDefaultComParaFlag == true)
                {
                    if (_task.DefaultComParaCheck(true, false) == false) // LANG-4600 高天井形プロファイル調整機能対応に伴う転送用ツールの修正 20230215
                    {
                        return Err.No_Response;
                    }

                    Message_OK();    //20200522
                    return Err.NoError;
                }
                else
                {
                    if (_task.DefaultComParaCheck(false, true) == false)
                    {
                        return Err.No_Response;
                    }

                    Message_OK();    //20200522
                    return Err.NoError;
                }

            }
            catch (Exception ex)
            {
                return Err.No_Response;
            }
        }



        #endregion

        /// <summary>
        /// Bin読込み解析スレッド
        /// </summary>
        private void Analys()
        {
            // Parses WriteFileName line by line on the HexFileAnalize thread. End of file with no
            // error reports Hex_File_Read_OK and sets FileLord, ReadFileOKFlag and
            // ReadFileEndFlag; the first parse error reports Hex_File_Read_err and ends with
            // ReadFileOKFlag false. The using block closes the file on each exit.
            FileLord = false;
            ReadNow = true;
            using (System.IO.StreamReader fileOwner = new System.IO.StreamReader(WriteFileName))
            {
                int cnt = 0;
                while (true)
                {
                    string rst = fileOwner.ReadLine();



                    if (rst == null)
                    {
                        AddMessage(ErrComment[(int)Err.Hex_File_Read_OK]);    //20200522

                        FileLord = true;
                        ReadFileOKFlag = true;
                        ReadFileEndFlag = true;
                        return;
                    }


                    Hex.parseLine(cnt, rst);

                    // While no start record has been found, HexData[cnt] is compared with the
                    // task's start address; a line that added no record makes the lookup throw,
                    // and the decrement offsets the cnt++ below so cnt keeps matching the record
                    // count.
                    if (HexStartAddr == 0)
                    {
                        try
                        {
                            if (Hex.HexData[cnt].Offset == _task.HexStartWriteAddrNo) HexStartAddr = cnt;
                        }
                        catch
                        {
                            cnt = cnt - 1;
                        }
                    }

                    // The error list is checked after each line, so parsing stops at the first bad
                    // line.
                    if (Hex.ParseErrorInfo.Count > 0)
                    {
                        ReadFileEndFlag = true;
                        ReadFileOKFlag = false;
                        AddMessage(ErrComment[(int)Err.Hex_File_Read_err]);    //20200522
                        FileLord = false;
                        return;
                    }
                    cnt++;
                }
            }
        }
        #endregion



        #region スレッド更新処理
        private delegate void TypeErrMsg();

        /// <summary>
        /// Signature used by AddMessage to re-invoke itself through Dispatcher.Invoke.
        /// </summary>
        private delegate void AddMsg(string message);

        private delegate void MsgNonResponse();    //20200522
        /// <summary>
        /// Parameterless signature shared by Message_OK, Message_OK_English, Message_Error and
        /// ErrorDisplay for their dispatcher calls.
        /// </summary>
        private delegate void Msgok();    //20200522

        private delegate void ChangeInforText(string text);

        private delegate void ChangeNewVerInfor(string text);

        #endregion

        #region スレッド処理

        #region データアップデート画面を開く

        #region テンキー表示対応
        #endregion

        #endregion

        #region プログレスバー制御

        #endregion

        #region エラー表示
        #endregion

        #region メッセージ表示
        #endregion

        #endregion
        /// <summary>
        /// Keeps FailBeforeFlg in step with the checkbox so btnVerUpClick and ComStart can read the
        /// choice as a plain field.
        /// </summary>
        private void FailBeforeChecked(object sender, RoutedEventArgs e)	//20211027
        {
            FailBeforeFlg = true;
        }

        private void FailBeforeUnChecked(object sender, RoutedEventArgs e)	//20211027
        {
            FailBeforeFlg = false;
        }
               
        /// <summary>
        /// Handles a user selection: ignores changes made while DataLoadingFlg is set, reads the
        /// number by removing the MainForm_024 prefix from the shown text (prefix plus "3" gives
        /// 3), stores it as the task's selected instrument and refreshes the window for it. With no
        /// selection the first connected item is used.
        /// </summary>
        private void DeviceCbxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataLoadingFlg == true) return;

            ushort i;
            string strNui = this.InstrumentNoCbx.SelectedItem?.ToString();
            if (!string.IsNullOrEmpty(strNui))
            {
                i = ushort.Parse(strNui.Replace(ConsoleApp.Properties.Resources.MainForm_024, ""));
            }
            else
            {
                i = (_task.ItemArr.ConnectItemArr[0]);
            }


            _task.FWUpdateSelectInstrumentNo = i;
            UpdateDataWhenChangeInstrumentNo(i);
        }

        /// <summary>
        /// Reloads the window for another instrument. While online, it runs the version check with
        /// the ACS port closed before and after and sets the display flag from it; offline, the
        /// flag keeps its value. UpdateFormData then rebuilds the list and resets the write state,
        /// and the version label is redrawn from the task's version text.
        /// </summary>
        public void UpdateDataWhenChangeInstrumentNo(ushort instrumentIndex)
        {
            InstrumentNo = instrumentIndex;

            if ((_task.ControlDisplay.OnlineStat != OnlineStatus._Offline))
            {
                if (_task.ACSCom != null)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }

                //機器のバージョンチェック
                if (_task.Sendcomm.VersionChk(InstrumentNo) == 2) // ソフトのバージョンチェックが成功すれば
                {
                    ACS2VerDispFlgFW = true;
                }
                else
                {
                    ACS2VerDispFlgFW = false;
                }

                if (_task.ACSCom != null)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }
            }

            UpdateFormData(_task.RD_VER_number_text, ACS2VerDispFlgFW, InstrumentNo);

            // _ACS2Version is taken from the task even when the check failed; UpdateVersionData
            // still shows nothing in that case because it follows ACS2VerDispFlgFW.
            _ACS2Version = _task.RD_VER_number_text;

            UpdateVersionData();
            this.lblNewVerText.Content = _task.UpdateVerNoStr;

            ReadNow = false;
        }
        #endregion
    }
}
