/*
 * A window that scans serial ports and line settings for an instrument whose register 0000H reads
 * back as that item's default value. CommunicationSearch puts the last-used port first and saves
 * the current settings. It then runs three passes: protocol 3 at station 1 with 38400 8 odd 1,
 * then protocol 0 at station 0 with 9600 7 even 1, then every combination. Each candidate is
 * written into the shared _task.Com and _task.ConnectNo before a probe method runs. A probe
 * returning false ends the search. A match pushes the found stations into the task's
 * connected-device list and closes the window. A cancel, or no match at all, restores and reloads
 * the saved settings.
 */
using ConsoleApp.ViewModel;
using RJCP.IO.Ports;
using BrisaToDataBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ConsoleApp.Form
{
    /// <summary>
    /// Interaction logic for formComAutoSearch.xaml
    /// </summary>
    public partial class formComAutoSearch : Window
    {
        /// <summary>
        /// Shared task manager whose Com settings, ConnectNo and ACSCom port are overwritten for
        /// every attempt; the probes read the candidate from here rather than from parameters.
        /// </summary>
        public TaskMgr _task = null;
        private MainViewModel _mainViewModel = null;
        /// <summary>
        /// Set by Cancel or by closing the window, cleared when a search starts; the probes check
        /// it before each attempt and, in the all-device scan, before each station.
        /// </summary>
        private bool _bCancelFlag;
        public bool CancelFlag
        {
            get
            {
                return _bCancelFlag;
            }
        }
        /// <summary>
        /// Follows the check box; when true each candidate goes through
        /// SearchComParameterModule_AllDevice, which after a first match also polls the higher
        /// station numbers.
        /// </summary>
        private bool SearchAllDeviceFlg;
        /// <summary>
        /// Set when a probe sees the cancel request; tells CommunicationSearch to restore the saved
        /// settings before returning, and is cleared again by BackToComPara.
        /// </summary>
        private bool SearchCancelFlg;
        /// <summary>
        /// Snapshot of the settings in effect before a search, filled by SaveComParameterBefore
        /// before any candidate is written; CommunicationSearch replaces these initial values
        /// before any restore.
        /// </summary>
        private string _ComPort = "COM1";
        private short _Protocol = 3;
        private ushort _ComnectNo = 1;
        private string _Speed = "38400";
        private string _Databit = "8";
        private Parity _Parity = Parity.Odd;
        private StopBits _Stopbit;
        /// <summary>
        /// Stations found by the all-device scan, in the order they were probed; rebuilt on each
        /// first match and handed to UpdateAllDeviceSearchResult.
        /// </summary>
        private List<ushort> SearchItemArr = new List<ushort>();

        /// <summary>
        /// Takes the shared task manager and the main view model, whose instrument list is
        /// refreshed after a search; the all-device option is shown only when the license flag is
        /// set.
        /// </summary>
        public formComAutoSearch(TaskMgr task, MainViewModel mainViewModel)
        {
            // ----- Resolve issues with auto scaling overlapping words -----
            FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            InitializeComponent();
            _task = task;
            _mainViewModel = mainViewModel;
            _bCancelFlag = false;
            ResizeMode = ResizeMode.CanMinimize;
            ResizeMode = ResizeMode.NoResize;

            // Starting unchecked, together with the false default of SearchAllDeviceFlg, means an
            // unlicensed user with the box hidden always gets the single-station search.
            ckbSearchAllDev.IsChecked = false;
            if (_task.LicenseFlgInfo.License)
            {
                ckbSearchAllDev.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the check box's layout space so the rest of the
                // form does not shift.
                ckbSearchAllDev.Visibility = Visibility.Hidden;
            }

            SearchItemArr = new List<ushort>();
        }

        /// <summary>
        /// 檢查結果表單關閉事件
        /// </summary>
        private void ComAutoSearchFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing re-enables Search and raises the cancel flag so a running probe loop stops
            // at its next check; unless the task manager's _bCloseFlag is set, the close is
            // cancelled and the window is only collapsed, so the same instance can be shown again.
            btnSearch.IsEnabled = true;
            _bCancelFlag = true;
            if (!_task._bCloseFlag)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 搜尋按鍵按下事件
        /// </summary>
        private void btnComSearch(object sender, RoutedEventArgs e)
        {
            // The search runs synchronously on the UI thread and DoEvents lets clicks through
            // while it runs, so the button is disabled to keep a second search from starting
            // inside the first.
            btnSearch.IsEnabled = false;
            _bCancelFlag = false;

            CommunicationSearch();
        }

        /// <summary>
        /// 取消按鍵按下事件
        /// </summary>
        private void btnComCancel(object sender, RoutedEventArgs e)
        {
            // _bCancelFlag is what the probes poll and SearchCancelFlg asks for the saved settings
            // to be restored; Close then goes through ComAutoSearchFormClosing, which normally
            // only hides the window.
            _bCancelFlag = true;
            SearchCancelFlg = true;
            this.Close();
        }

        /// <summary>
        /// 自動搜尋通訊埠與通訊參數
        /// </summary>
        public void CommunicationSearch()
        {
            // A short timeout and no send wait keep each failed attempt brief, since the last pass
            // alone can try up to 8550 candidates per port.
            _task.Com.TimeOut = 100;// 預設100 > 100
            _task.Com.Sendwait = 0;

            #region Com监控按钮判断0826
            // Holds the latest probe result: true means nothing found yet, keep going; false means
            // stop.
            bool flg = false;

            SearchCancelFlg = false;

            // This instance is only used to list port names and is not opened here.
            SerialPortStream PORT = new SerialPortStream();
            string[] CheckComPortName = PORT.GetPortNames();
            string[] PortSearchSwitch = new string[CheckComPortName.Length];

            #region 把上次搜尋到的COM口放在第一個位置優先搜尋
            // The check and the first slot both use _task.Com.Port, which is tried first. Example:
            // ports {COM3, COM5} with COM5 last used give {COM5, COM3}.
            if ((CheckComPortName.Length != 0) && CheckComPortName.Contains(_task.Com.Port))
            {
                PortSearchSwitch = new string[CheckComPortName.Length];

                PortSearchSwitch[0] = _task.Com.Port;
                ushort TempNum = 1;
                // Each remaining name goes once into the next free slot after the first, and
                // Contains guards against repeats; with distinct names every slot ends up filled.
                for (ushort i = 0; i < PortSearchSwitch.Length; i++)
                {
                    if ((PortSearchSwitch[0] != CheckComPortName[i]) && !PortSearchSwitch.Contains(CheckComPortName[i]))
                    {
                        PortSearchSwitch[TempNum] = CheckComPortName[i];
                        TempNum++;
                    }
                }
            }
            else
            {
                // When the last-used port is not listed, ports are tried in enumeration order;
                // with no ports the array is empty, all three passes are skipped and the not-found
                // message follows.
                PortSearchSwitch = PORT.GetPortNames();
            }
            #endregion
            #endregion

            // The snapshot must be taken before any candidate is written into _task.Com, so that a
            // cancel or a failed search can restore the user's settings.
            SaveComParameterBefore();

            #region 優先搜尋RTU 0 8O 1 1
            // CheckCOM Port is Available
            for (int i = 0; i < PortSearchSwitch.Length; i++)
            {
                // Only ports accepted by ComHandleChk are tried in each pass.
                if (_task.ComHandleChk(PortSearchSwitch[i]))
                {
                    // The port is set on both the settings and ACSCom, then reopened; a port that
                    // will not open is marked closed and the loop moves to the next one.
                    _task.Com.Port = PortSearchSwitch[i];
                    _task.ACSCom.Port = _task.Com.Port;
                    _task.ACSCom.PortClose();

                    if (_task.ACSCom.PortOpen())
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        // Retry next port
                        continue;
                    }

                    // First pass: a single fixed guess per port, protocol 3 (shown as Modbus RTU
                    // by ScreenUpdate) at station 1.
                    _task.Com.Protocol = 3;
                    _task.ConnectNo = 1;
                    _task.Com.Speed = "38400";
                    _task.Com.Databit = "8";
                    _task.Com.Parity = Parity.Odd;
                    _task.Com.Stopbit = StopBits.One;

                    // Modbus PARITY_ODD 8 DATA BITS 1 STOP BIT
                    //==========================================================
                    if (SearchAllDeviceFlg)
                    {
                        flg = SearchComParameterModule_AllDevice();
                    }
                    else
                    {
                        flg = SearchComParameterModule();
                    }

                    // A probe returns false after a match it has already handled (list updated,
                    // window closed), on cancel, or in the other cases noted in the probes. On
                    // cancel the saved settings are restored first. In every case the device XML
                    // and the main instrument list are refreshed.
                    if (flg == false)
                    {
                        if (SearchCancelFlg == true)
                        {
                            BackToComPara();
                        }
                        _task.ComDevicetoXML(true);
                        _mainViewModel.UpdateInstrumentNoCmb();
                        return;
                    }
                }
            }
            #endregion

            #region 如果沒搜到 搜尋Shinko 0 7E 1 1
            //CheckCOM Port is Available
            for (int i = 0; i < PortSearchSwitch.Length; i++)
            {
                if (_task.ComHandleChk(PortSearchSwitch[i]))
                {
                    _task.Com.Port = PortSearchSwitch[i];
                    _task.ACSCom.Port = _task.Com.Port;
                    _task.ACSCom.PortClose();

                    if (_task.ACSCom.PortOpen())
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        // Retry next port
                        continue;
                    }

                    // Second pass, again one guess per port: protocol 0 (shown as Talvilio) at
                    // station 0, 9600 baud, 7 data bits, even parity, 1 stop bit.
                    _task.Com.Protocol = 0;
                    _task.ConnectNo = 0;
                    _task.Com.Speed = "9600";
                    _task.Com.Databit = "7";
                    _task.Com.Parity = Parity.Even;
                    _task.Com.Stopbit = StopBits.One;

                    //==========================================================
                    if (SearchAllDeviceFlg)
                    {
                        flg = SearchComParameterModule_AllDevice();
                    }
                    else
                    {
                        flg = SearchComParameterModule();
                    }

                    if (flg == false)
                    {
                        if (SearchCancelFlg == true)
                        {
                            BackToComPara();
                        }
                        _task.ComDevicetoXML(true);
                        _mainViewModel.UpdateInstrumentNoCmb();
                        return;
                    }
                }
            }
            #endregion

            #region 如果沒搜到 逐一搜尋所有協定與通訊參數
            // Last pass nests protocol, station, speed, data bits with parity, and stop bits in
            // that order, so stop bits change fastest. Per port, protocol 0 gives 95 stations × 5
            // speeds × 6 formats × 2 stop bits = 5700 tries, and protocol 3 gives 95 × 5 × 3 × 2 =
            // 2850.
            for (int i = 0; i < PortSearchSwitch.Length; i++)
            {
                if (_task.ComHandleChk(PortSearchSwitch[i]))
                {
                    _task.Com.Port = PortSearchSwitch[i];
                    _task.ACSCom.Port = _task.Com.Port;
                    _task.ACSCom.PortClose();

                    if (_task.ACSCom.PortOpen())
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        // Retry next port
                        continue;
                    }

                    // Only protocols 0 and 3 are searched; 1 and 2 are skipped.
                    for (short p = 0; p < 4; p++)
                    {
                        if (p == 1 || p == 2)
                        {
                            continue;
                        }

                        _task.Com.Protocol = p;
                        for (int c = 0; c <= 95; c++)
                        {
                            //寄存器0000H地址在95站上有使用  為防止搜到錯誤站 每次搜尋重設95站資料
                            if (_task.Com.Protocol == 0 && c == 95)
                            {
                                continue;
                            }
                            // Protocol 3 therefore covers stations 1 to 95, while protocol 0
                            // covers 0 to 94.
                            if (_task.Com.Protocol == 3 && c == 0)//ModbusRTU 3~5
                            {
                                continue;
                            }

                            _task.ConnectNo = (ushort)c;

                            for (int s = 0; s < 5; s++)//{ "9600", "19200", "38400", "57600", "115200" };
                            {
                                switch (s)
                                {
                                    case 0:
                                        _task.Com.Speed = "9600";
                                        break;
                                    case 1:
                                        _task.Com.Speed = "19200";
                                        break;
                                    case 2:
                                        _task.Com.Speed = "38400";
                                        break;
                                    case 3:
                                        _task.Com.Speed = "57600";
                                        break;
                                    case 4:
                                        _task.Com.Speed = "115200";
                                        break;
                                    default:
                                        _task.Com.Speed = "9600";
                                        break;
                                }

                                for (int d = 0; d < 6; d++)//設定流程 校驗位 先搜7EVEN 再7Odd 在7N 再8Even 8Odd 8N
                                {
                                    if (_task.Com.Protocol == 3 && d < 3)//ModbusRTU 只搜尋 8 data bits
                                    {
                                        continue;
                                    }

                                    switch (d)
                                    {
                                        case 0:
                                            _task.Com.Databit = "7";
                                            _task.Com.Parity = Parity.Even;
                                            break;
                                        case 1:
                                            _task.Com.Databit = "7";
                                            _task.Com.Parity = Parity.Odd;
                                            break;
                                        case 2:
                                            _task.Com.Databit = "7";
                                            _task.Com.Parity = Parity.None;
                                            break;
                                        case 3:
                                            _task.Com.Databit = "8";
                                            _task.Com.Parity = Parity.Even;
                                            break;
                                        case 4:
                                            _task.Com.Databit = "8";
                                            _task.Com.Parity = Parity.Odd;
                                            break;
                                        case 5:
                                            _task.Com.Databit = "8";
                                            _task.Com.Parity = Parity.None;
                                            break;
                                        default:
                                            _task.Com.Databit = "7";
                                            _task.Com.Parity = Parity.Even;
                                            break;
                                    }

                                    for (int c2 = 0; c2 < 2; c2++)
                                    {
                                        //1or2
                                        switch (c2)
                                        {
                                            case 0:
                                                _task.Com.Stopbit = StopBits.One;
                                                break;
                                            case 1:
                                                _task.Com.Stopbit = StopBits.Two;
                                                break;
                                            default:
                                                _task.Com.Stopbit = StopBits.One;
                                                break;
                                        }

                                        //==========================================================
                                        if (SearchAllDeviceFlg)
                                        {
                                            flg = SearchComParameterModule_AllDevice();
                                        }
                                        else
                                        {
                                            flg = SearchComParameterModule();
                                        }

                                        // Same exit handling as in the first two passes.
                                        if (flg == false)
                                        {
                                            if (SearchCancelFlg == true)
                                            {
                                                BackToComPara();
                                            }
                                            _task.ComDevicetoXML(true);
                                            _mainViewModel.UpdateInstrumentNoCmb();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when every candidate on every port returned true, with no match and no
            // cancel; the user is warned and an open port is closed.
            MessageBox.Show(string.Format(Properties.Resources.msg151), Properties.Resources.msg000, MessageBoxButton.OK, MessageBoxImage.Warning);
            if (_task.ACSCom != null)
            {
                if (_task.ComPortOpen)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }
            }
            #endregion

            // The pre-search settings are restored and reloaded into the protocol and port layers,
            // then saved to XML before the window closes; this path does not refresh the main view
            // model's instrument list.
            BackToSavedComParameter();

            _task.Protocol_Update();
            _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);
            _task.ComDevicetoXML(true);
            Close();
        }

        /// <summary>
        /// UI渲染
        /// </summary>
        public static void DoEvents()
        {
            // Invoking an empty delegate synchronously at Background priority makes the dispatcher
            // first run pending work of higher priority, such as input and rendering, so labels
            // repaint and Cancel clicks register during the blocking search.
            Application App = (Application.Current);
            App.Dispatcher.Invoke(DispatcherPriority.Background,
        new Action(delegate { }));
        }

        private void BackToComPara()
        {
            // Used on cancel: restores the snapshot, clears SearchCancelFlg so it does not carry
            // into the next search, and reapplies the settings through Protocol_Update and
            // LoadComSet in the same order the probes use.
            BackToSavedComParameter();
            SearchCancelFlg = false;
            _task.Protocol_Update();
            _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);
        }

        /// <summary>
        /// Probes the one candidate now held in _task by reading register 0000H. It returns true
        /// for not found, keep searching. It returns false to stop: after a match it has handled,
        /// on cancel, on a status below _NonRespon other than _OK, or when the outer catch swallows
        /// an exception. A match shows a message, records the station, closes the port and closes
        /// the window.
        /// </summary>
        private bool SearchComParameterModule()
        {
            bool returnErr = false;
            _task.Com.TimeOut = 100;
            _task.Com.Sendwait = 0;
            {
                try
                {
                    //搜尋失敗
                    if (_bCancelFlag)
                    {
                        // Cancel returns false so the caller stops, and SearchCancelFlg tells the
                        // caller to restore the saved settings.
                        btnSearch.IsEnabled = true;
                        SearchCancelFlg = true;
                        returnErr = false;
                        return returnErr;
                    }

                    // The labels are updated before the attempt so the user sees which candidate
                    // is being tried.
                    ScreenUpdate();

                    // The candidate is applied through Protocol_Update and then LoadComSet; if
                    // ComPortHandle is false afterwards, the candidate is skipped.
                    _task.Protocol_Update();

                    _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);

                    if (!_task.ComPortHandle)
                    {
                        returnErr = true;
                        return returnErr;
                    }

                    // Lets the UI repaint the labels before the port is reopened.
                    DoEvents();
                    Thread.Sleep(5);//等dototsk跑完

                    // The port is closed and reopened after LoadComSet; if it will not open, this
                    // candidate is skipped.
                    _task.ACSCom.PortClose();
                    if (_task.ACSCom.PortOpen())
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        returnErr = true;
                        return returnErr;
                    }

                    // Clearing both buffers keeps bytes left from the previous candidate from
                    // being read as this one's reply.
                    _task.ACSCom.RecvBufClear();
                    _task.ACSCom.SendBufClear();
                    _task.ACSCom.EventsCheck = false;

                    string eresponse;
                    string addr = "0000H";
                    // Station address string for ConnectNo, upper-cased for every protocol except
                    // _OperatorProtocol.
                    string EqAddr = _task.Sendcomm.GetEqAddr(_task.ConnectNo);
                    if (_task.Com.Protocol != ProtocolType._OperatorProtocol) EqAddr = EqAddr.ToUpper();
                    try
                    {
                        // Reads one item at address 0000 with the protocol's sub code and read
                        // code; an exception counts as no answer and the search continues.
                        eresponse = _task.ACSCom.RWcomm(EqAddr, _task.Protocol.SubCode, _task.Protocol.ReadCode, "0000", "", 1, _task.Protocol.Datanum, _task.Protocol.Bytenum);
                    }
                    catch (Exception)
                    {
                        returnErr = true;
                        return returnErr;
                    }

                    // Anything other than _OK and at or above _NonRespon means keep searching.
                    // Other codes fall through and return the initial false, which stops the
                    // search as if something had been found.
                    Ecst ecst = _task.Sendcomm.ComErrMk(_task.ConnectNo, eresponse);

                    // On _OK the returned value is stored in this station's 0000H item and
                    // compared with that item's DefaultValue; only equality counts as a match.
                    // Example: station 5 answering with its default value ends the search at
                    // station 5, while any other value keeps the search going.
                    if (ecst == Ecst._OK)
                    {
                        string DicKey = Common.GetDicKey(_task.ConnectNo, addr);
                        _task.ItemCommon[DicKey].Value = (Int16)API.ConvHexToInt(_task.ACSCom.GetNData((string)null, 1));
                        if (_task.ItemCommon[DicKey].Value == _task.ItemCommon[DicKey].DefaultValue)
                        {
                            //通訊機種 首次只搜尋 是/否
                            if (!_task.LicenseFlgInfo.License)
                            {
                                // Without a license only this one station is taken over; with a
                                // license it is added to the monitored list if it is missing.
                                MessageBox.Show(Properties.Resources.msg152, Properties.Resources.msg000, MessageBoxButton.OK);
                                // Without a license, the found station replaces the first
                                // monitored entry, through the connected-device update, so the
                                // display and saved lists take it too.
                                List<ushort> found = _task.ItemArr.ConnectItemArr.ToList();
                                found[0] = _task.ConnectNo;
                                _task.UpdateDataAfterConnectSelectChange(found, false);
                            }
                            else//全設備搜尋 = 一站搜尋
                            {
                                MessageBox.Show(string.Format(Properties.Resources.msg186, _task.ConnectNo) + Properties.Resources.msg187, Properties.Resources.msg000, MessageBoxButton.OK);
                                UpdateOneSearchResult_MonitorMode(_task.ConnectNo);
                            }

                            // The port is closed before the window; Close goes through
                            // ComAutoSearchFormClosing, which normally only hides the form.
                            if (_task.ACSCom != null)
                            {
                                if (_task.ComPortOpen)
                                {
                                    _task.ACSCom.PortClose();
                                    _task.ComPortOpen = false;
                                }
                            }
                            Close();

                            returnErr = false;
                            return returnErr;
                        }
                        // A reply that is not the default value keeps the search going.
                        returnErr = true;
                        return returnErr;
                    }
                    else if (ecst >= Ecst._NonRespon)
                    {
                        // _NonRespon and higher statuses mean no usable answer for this candidate.
                        returnErr = true;
                        return returnErr;
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached after the outer catch, or after a status below _NonRespon other than _OK;
            // false stops the caller's search.
            return returnErr;
        }
        /// <summary>
        /// Runs the same probe as SearchComParameterModule up to the first match. It then keeps the
        /// same line settings and polls every higher station up to 95, collecting each one that
        /// answers with the default value. The collected stations then replace the connected-device
        /// list.
        /// </summary>
        private bool SearchComParameterModule_AllDevice()
        {
            bool returnErr = false;
            _task.Com.TimeOut = 100;
            _task.Com.Sendwait = 0;
            {
                try
                {

                    //搜尋失敗
                    if (_bCancelFlag)
                    {
                        btnSearch.IsEnabled = true;
                        SearchCancelFlg = true;
                        returnErr = false;
                        return returnErr;
                    }

                    ScreenUpdate();

                    _task.Protocol_Update();

                    _task.LoadComSet(_task.Com.Protocol, _task.Com.Port, _task.Com.Speed, _task.Com.Parity, _task.Com.Databit, _task.Com.Stopbit, _task.Com.TimeOut, _task.Com.Sendwait);

                    if (!_task.ComPortHandle)
                    {
                        returnErr = true;
                        return returnErr;
                    }

                    DoEvents();
                    Thread.Sleep(5);//等dototsk跑完

                    _task.ACSCom.PortClose();
                    if (_task.ACSCom.PortOpen())
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        returnErr = true;
                        return returnErr;
                    }

                    _task.ACSCom.RecvBufClear();
                    _task.ACSCom.SendBufClear();
                    _task.ACSCom.EventsCheck = false;

                    string eresponse;
                    string addr = "0000H";
                    string EqAddr = _task.Sendcomm.GetEqAddr(_task.ConnectNo);
                    if (_task.Com.Protocol != ProtocolType._OperatorProtocol) EqAddr = EqAddr.ToUpper();
                    try
                    {
                        eresponse = _task.ACSCom.RWcomm(EqAddr, _task.Protocol.SubCode, _task.Protocol.ReadCode, "0000", "", 1, _task.Protocol.Datanum, _task.Protocol.Bytenum);
                    }
                    catch (Exception)
                    {
                        returnErr = true;
                        return returnErr;
                    }

                    Ecst ecst = _task.Sendcomm.ComErrMk(_task.ConnectNo, eresponse);

                    if (ecst == Ecst._OK)
                    {
                        string DicKey = Common.GetDicKey(_task.ConnectNo, addr);
                        _task.ItemCommon[DicKey].Value = (Int16)API.ConvHexToInt(_task.ACSCom.GetNData((string)null, 1));
                        if (_task.ItemCommon[DicKey].Value == _task.ItemCommon[DicKey].DefaultValue)
                        {
                            // The list starts with the first matching station, and later stations
                            // are appended in ascending order. Example: a first match at 3 and
                            // default answers at 7 and 12 give {3, 7, 12}.
                            SearchItemArr.Clear();
                            SearchItemArr.Add(_task.ConnectNo);
                            for (int w = _task.ConnectNo + 1; w <= 95; w++)//搜到的站號開始往後搜
                            {
                                //搜尋失敗
                                if (_bCancelFlag)
                                {
                                    // Cancel is checked at every station; stopping here discards
                                    // the partial list, and the caller restores the saved
                                    // settings.
                                    btnSearch.IsEnabled = true;
                                    SearchCancelFlg = true;
                                    returnErr = false;
                                    return returnErr;
                                }

                                ScreenUpdate();

                                DoEvents();
                                // DoEvents and the 10 ms pause run for every station, including
                                // the skipped station 95 under protocol 0.
                                Thread.Sleep(10);

                                //寄存器0000H地址在95站上有使用  為防止搜到錯誤站 每次搜尋重設95站資料
                                if (_task.Com.Protocol == 0 && w == 95)
                                {
                                    continue;
                                }

                                _task.ACSCom.RecvBufClear();
                                _task.ACSCom.SendBufClear();
                                _task.ACSCom.EventsCheck = false;

                                addr = "0000H";
                                EqAddr = _task.Sendcomm.GetEqAddr((ushort)w);
                                // ConnectNo follows the polled station so that ComErrMk and the
                                // item key refer to it; after the loop it holds the last station
                                // polled.
                                _task.ConnectNo = (ushort)w;
                                if (_task.Com.Protocol != ProtocolType._OperatorProtocol) EqAddr = EqAddr.ToUpper();
                                try
                                {
                                    eresponse = _task.ACSCom.RWcomm(EqAddr, _task.Protocol.SubCode, _task.Protocol.ReadCode, "0000", "", 1, _task.Protocol.Datanum, _task.Protocol.Bytenum);
                                }
                                catch (Exception)
                                {
                                    // An exception while polling any one station abandons the
                                    // whole scan with true, so the caller moves on to the next
                                    // candidate even though a device was already found.
                                    returnErr = true;
                                    return returnErr;
                                }

                                ecst = _task.Sendcomm.ComErrMk(_task.ConnectNo, eresponse);

                                // Any status other than _OK just skips this station.
                                if (ecst == Ecst._OK)
                                {
                                    DicKey = Common.GetDicKey(_task.ConnectNo, addr);
                                    // Unlike the first match, this value is only compared and is
                                    // not stored into ItemCommon.
                                    if ((Int16)API.ConvHexToInt(_task.ACSCom.GetNData((string)null, 1)) == _task.ItemCommon[DicKey].DefaultValue)
                                    {
                                        SearchItemArr.Add((ushort)w);
                                    }
                                }
                            }

                            MessageBox.Show(Properties.Resources.msg188, Properties.Resources.msg000, MessageBoxButton.OK);
                            // The collected stations replace the connected-device selection before
                            // the port and window are closed.
                            UpdateAllDeviceSearchResult();

                            if (_task.ACSCom != null)
                            {
                                if (_task.ComPortOpen)
                                {
                                    _task.ACSCom.PortClose();
                                    _task.ComPortOpen = false;
                                }
                            }
                            Close();

                            returnErr = false;
                            return returnErr;
                        }
                        returnErr = true;
                        return returnErr;
                    }
                    else if (ecst >= Ecst._NonRespon)
                    {
                        returnErr = true;
                        return returnErr;
                    }
                }
                catch (Exception)
                {
                }
            }
            return returnErr;
        }

        /// <summary>
        /// 反映TextBox
        /// </summary>
        public void ScreenUpdate()
        {
            // Shows the candidate in the labels: protocol 3 as Modbus RTU and every other value as
            // Talvilio. A data-bit and parity pair or a stop-bit value not listed leaves the
            // previous label text.
            switch (_task.Com.Protocol)
            {
                case 0:
                    lblProtocol.Text = "Talvilio";
                    break;
                case 3:
                    lblProtocol.Text = "Modbus RTU";
                    break;
                default:
                    lblProtocol.Text = "Talvilio";
                    break;
            }

            lblPort.Text = _task.Com.Port;
            lblSpeed.Text = _task.Com.Speed;

            if (_task.Com.Parity == Parity.None && _task.Com.Databit == "8")
            {
                lblParity.Text = "8 none";
            }
            else if (_task.Com.Parity == Parity.Even && _task.Com.Databit == "8")
            {
                lblParity.Text = "8 even";
            }
            else if (_task.Com.Parity == Parity.Odd && _task.Com.Databit == "8")
            {
                lblParity.Text = "8 odd";
            }
            else if (_task.Com.Parity == Parity.None && _task.Com.Databit == "7")
            {
                lblParity.Text = "7 none";
            }
            else if (_task.Com.Parity == Parity.Even && _task.Com.Databit == "7")
            {
                lblParity.Text = "7 even";
            }
            else if (_task.Com.Parity == Parity.Odd && _task.Com.Databit == "7")
            {
                lblParity.Text = "7 odd";
            }

            if (_task.Com.Stopbit == StopBits.One)
            {
                lblStopbit.Text = "1";
            }
            if (_task.Com.Stopbit == StopBits.Two)
            {
                lblStopbit.Text = "2";
            }


            lblInstruNo.Text = _task.ConnectNo.ToString();
        }
        /// <summary>
        /// Applies SearchItemArr as the task's connected-device selection and sets the item count.
        /// While offline with the status form visible, that form's device list is refreshed through
        /// its own dispatcher. Exceptions are swallowed.
        /// </summary>
        private void UpdateAllDeviceSearchResult()
        {
            try
            {
                _task.UpdateDataAfterConnectSelectChange(SearchItemArr, true);
                _task.ControlDisplay.ConnectItemCount = (ushort)SearchItemArr.Count();
                if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline && _task._formStatusFlag.Visibility == Visibility.Visible)
                    _task._formStatusFlag.Dispatcher.Invoke(new Action(() => { _task._formStatusFlag.UpdateStatusDeviceCbxList(0, false); }));
            }
            catch (Exception)
            {
            }
        }
        //利用搜尋直接更新設備
        private void UpdateOneSearchResult_MonitorMode(ushort SearchedInsNo)
        {
            // Adds the found station only when it is not already connected, sorts ascending and
            // applies the list; a station already listed changes nothing. Example: {2, 9} plus 5
            // gives {2, 5, 9}.
            try
            {
                List<ushort> InstruNoArr = new List<ushort>();

                //監控模式檢查該站號是否在紀錄之中
                InstruNoArr = _task.ItemArr.ConnectItemArr.ToList();

                if (!InstruNoArr.Contains(SearchedInsNo))//設備監控要有此站號
                {
                    InstruNoArr.Add(SearchedInsNo);
                    var ascending = InstruNoArr.OrderBy(x => x).ToList();

                    _task.UpdateDataAfterConnectSelectChange(ascending, false);
                    _task.ControlDisplay.ConnectItemCount = (ushort)ascending.Count();
                    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline && _task._formStatusFlag.Visibility == Visibility.Visible)
                        _task._formStatusFlag.Dispatcher.Invoke(new Action(() => { _task._formStatusFlag.UpdateStatusDeviceCbxList(0, false); }));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The flag is read once per candidate, so toggling the box during a search affects only
        /// later candidates.
        /// </summary>
        private void SearchAllDevChecked(object sender, RoutedEventArgs e)
        {
            SearchAllDeviceFlg = true;
        }

        private void SearchAllDevUnChecked(object sender, RoutedEventArgs e)
        {
            SearchAllDeviceFlg = false;
        }

        /// <summary>
        /// Copies the seven settings the search overwrites; it must run before the first candidate
        /// is written.
        /// </summary>
        void SaveComParameterBefore()
        {
            _ComPort = _task.Com.Port;
            _Protocol = _task.Com.Protocol;
            _ComnectNo = _task.ConnectNo;
            _Speed = _task.Com.Speed;
            _Databit = _task.Com.Databit;
            _Parity = _task.Com.Parity;
            _Stopbit = _task.Com.Stopbit;
        }
        /// <summary>
        /// Writes the snapshot back into _task only; callers still call Protocol_Update and
        /// LoadComSet to apply it.
        /// </summary>
        void BackToSavedComParameter()
        {
            _task.Com.Port = _ComPort;
            _task.Com.Protocol = _Protocol;
            _task.ConnectNo = _ComnectNo;
            _task.Com.Speed = _Speed;
            _task.Com.Databit = _Databit;
            _task.Com.Parity = _Parity;
            _task.Com.Stopbit = _Stopbit;
        }

    }
}
