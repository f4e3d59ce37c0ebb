/*
 * Builds and drives a SIF configuration panel (TalvilioProSIF) for ACS2 instruments, and sizes a
 * group/branch menu tree from lookup dictionaries. ACS2_INIT_PRO_SIF fills the panel's view model
 * with a system tab and one entry per module, all taken from the shared ItemCommon_SIFAllModule
 * dictionary. It also subscribes the read, write and instrument-number requests. The read and
 * write handlers ask the user to confirm, check the connection through Sendcomm, and start one
 * TaskRead or TaskWrite. Their completion handlers refresh the view on SifForm's dispatcher, close
 * the ACSCom port and reset the communication status of the instrument. Many public fields hold
 * state shared with the forms and tasks that receive this object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Resources;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.Collections;
using ConsoleApp.Class;
using ConsoleApp.Form;
using ConsoleApp.ViewModel;
using Microsoft.Win32;
using WpfBrisaToProSIF;
using WpfBrisaToProSIF.Model;
using WpfTenkey;
using RJCP.IO.Ports;
using BrisaToDataBase;
using static VelneRa.STDComm;
using ComboBox = System.Windows.Controls.ComboBox;
using System.Xml.Serialization;
using VelneRa;
using Microsoft.VisualBasic;
using static ConsoleApp.MainWindow;
using System.Windows.Threading;

namespace ConsoleApp
{
    public partial class TaskMgr
    {
        #region SIF関連

        /// <summary>
        /// SIFソフトの参照
        /// </summary>
        public SIFWindow SifForm = null;

        /// <summary>
        /// グループ選択画面
        /// </summary>
        public formConnectDevicesSelect _formConnectDevicesSelect = null;

        /// <summary>
        /// オプション画面
        /// </summary>
        public formOptionset _formOptionset = null;

        /// <summary>
        /// 上下表示切り替え設定画面
        /// </summary>
        public formSubDispUPDown _formSubDispUPDown = null;

        /// <summary>
        /// 書込エラー項目画面
        /// </summary>
        public formWriteItemError _formWriteItemError = null;

        /// <summary>
        /// ステータス表示画面
        /// </summary>
        public formStatusFlag _formStatusFlag = null;

        /// <summary>
        /// オートサーチ設定画面
        /// </summary>
        public formComAutoSearch _formComAutoSearch = null;

        /// <summary>
        /// バージョン情報画面
        /// </summary>
        public formAbout _formAbout = null;

        /// <summary>
        /// 機器ソフトウェア更新画面
        /// </summary>
        public formDeviceSoftUpdate _formDeviceSoftUpdate = null;

        public formLicense _formLicense = null;

        /// <summary>
        /// モニタバージョン
        /// </summary>
        public string MonitorVer;

        /// <summary>
        /// 終了フラグ
        /// </summary>
        public bool _bCloseFlag;

        /// <summary>
        /// グループ 番号
        /// </summary>
        public ushort GroupIndexSelectOld;

        /// <summary>
        /// ブランチ 番号
        /// </summary>
        public ushort BranchIndexSelectOld;

        /// <summary>
        /// グループ 総数
        /// </summary>
        public ushort GroupCount;

        /// <summary>
        /// チャンネル 番号
        /// </summary>
        public ushort ColumnIndex;

        /// <summary>
        /// レシピ番号
        /// </summary>
        public ushort PIDBlockNo;

        /// <summary>
        /// ステップ番号
        /// </summary>
        public ushort StepBlockNo;

        /// <summary>
        /// プロトコル 番号
        /// </summary>
        public short _bkProtocol;

        /// <summary>
        /// ポート通信 速度
        /// </summary>
        public string _bkSpeed;

        /// <summary>
        /// ポート通信 データ
        /// </summary>
        public string _bkDatabit;

        /// <summary>
        /// ポート通信 パリティ
        /// </summary>
        public Parity _bkParity;

        /// <summary>
        /// 更新用COM 
        /// </summary>
        public DataUpdateCom DataUpdateCom;

        //COMポート書込可否
        public bool ComUpdate_ComPortOpen;

        /// <summary>
        /// 機種バージョン情報ファイル名
        /// </summary>
        public string RD_VER_number_text;

        /// <summary>
        /// 機種バージョン情報格納パス＆機種バージョン情報ファイル名
        /// </summary>
        public string VersionDatFilePath;

        /// <summary>
        /// 機種バージョン情報格納パス
        /// </summary>
        public string VersionDatPath;

        /// <summary>
        /// PRS番号チェック
        /// </summary>
        public bool NeedCheckReturnPRSNo;

        /// <summary>
        /// At most one SIF write task is held at a time: SIFWriteDevice aborts and replaces any
        /// earlier one, and _SIFwriteThread_OnComplete detaches and clears it.
        /// </summary>
        private TaskWrite _writeThreadSIF = null;

        /// <summary>
        /// At most one SIF read task is held at a time: SIFReadDevice aborts and replaces any
        /// earlier one, and _SIFintreadThread_OnComplete detaches and clears it.
        /// </summary>
        private TaskRead _readThreadSIF = null;

        /// <summary>
        /// SIFモジュール数
        /// </summary>
        public ushort SIFModuleCount;

        /// <summary>
        /// SIFモニタ基本 登録件数
        /// </summary>
        public ushort SystemKmkNo;

        /// <summary>
        /// SIFモニタ基本 登録件数
        /// </summary>
        public ushort MonitorKmkNo;

        /// <summary>
        /// SIFモニタ基本 登録件数
        /// </summary>
        public ushort SettingKmkNo;

        /// <summary>
        /// SIF共通 登録件数
        /// </summary>
        public ushort SIFkmkCount;

        /// <summary>
        /// SIFModule 選択番号
        /// </summary>
        public ushort SelectingModuleNo;

        /// <summary>
        /// ACS2のバージョンを読み込む
        /// </summary>
        public ACS2DeviceVer ACS2VerRead;

        /// <summary>
        /// SIFモニタ設定項目登録件数超え時未登録項目名リスト
        /// </summary>
        public List<string> ListSIFSelectingNotExitItems;

        #endregion

        #region Varirble DataBase

        #endregion

        #region COM関連

        /// <summary>
        /// Both SIF completion handlers close this port and clear ComPortOpen when it is not null,
        /// so every read or write ends with the port closed.
        /// </summary>
        public STDComm ACSCom = null;

        // CommTimtCounter
        public bool Live;

        // ポートのオープンチェック
        public bool ComPortOpen = false;

        /// <summary>ポートのハンドルチェック（ポートオープンと同時）</summary>
        public bool ComPortHandle;

        // 現在接続しているコントローラ番号
        public short SelectedNodeNo = 0;

        /// <summary>
        /// 上位通信エラー発生
        /// </summary>
        public bool UploadComunicationError;

        /// <summary>
        /// 下位通信エラー発生
        /// </summary>
        public bool DownloadComunicationError;

        #endregion

        #region TaskMgr作成部分

        public StateMgr Option_InforFlag;    // データ展開スレッド終了用
        public StateMgr CheckOption_InforFlag;    // データ展開スレッド終了用
        public StateMgr CommunnicationFlag;    // 通信エラー表示用
        public int HeaterTypeFlag;
        public StateMgr EventOptionFlag;    // 適用オプションの不一致エラー用
        public bool WriteError;       //書き込みエラー
        public bool Download_WriteError;       //書き込みエラー

        #endregion

        #region 機器ツリー構造の定義

        public SystemXML _systemXML;

        #endregion

        #region ユーザー調整用パラメータの定義

        /// <summary>
        /// 進捗値
        /// </summary>
        public double _dProgressValue;

        /// <summary>
        /// 上位ｴﾗｰ通知要求しるし
        /// </summary>
        public bool FormErrorUpdateReq;

        /// <summary>
        /// ﾃﾞｰﾀｸﾞﾘｯﾄﾞ上のｵﾝﾗｲﾝﾃﾞｰﾀの更新が必要な場合にtrue
        /// </summary>
        public bool UpdateDatagridViewReq;

        /// <summary>SIFで設定値を更新が必要な場合に、設定値を返す</summary>
        public bool UpdateSetValueInMonitorGroupFlg;

        /// <summary>
        /// SIFモジュール一覧を更新するフラグ(初期値:false)
        /// </summary>
        public bool UpdateSIFModuleNoFlg;

        #endregion

        /// <summary>
        /// ConnectChk on this object gates each SIF read and write; when it returns false, the
        /// request ends with no task started.
        /// </summary>
        internal ComCheck Sendcomm;

        /// <summary>
        /// Indexed by instrument number (cast to short); SIFReadDevice clears the ComunicationError
        /// of the selected instrument here before reading.
        /// </summary>
        internal OCKTYPE[] OCK;

        #region COM

        public COMSET Com;

        public ProtocolParameter Protocol;

        public ushort ConnectCnt;
        public ushort ConnectNo;
        public ushort ComErrorNo;

        internal bool DataConnect = false;

        #endregion
        #region Controller

        public Display ControlDisplay;

        #endregion 

        #region 通信エラー画面

        /// <summary>
        /// Indexed by instrument number; the read completion handler moves the selected
        /// instrument's entry to an offline or no-display status.
        /// </summary>
        public ObservableCollection<CommunicationError> CommunicationErrors;

        /// <summary>
        /// Indexed by instrument number; a DevVer of 0 makes SIFWriteDevice check setting rows 16
        /// to 21 before it writes.
        /// </summary>
        public ObservableCollection<DevVersion> CheckDevVersions;

        #endregion

        #region  条件検索画面判定用

        public bool UpdateSearchedDevFlg = false;

        #endregion

        #region デバイス情報搜索　

        /// <summary>
        /// デバイス情報搜索　の先頭デバイスNo
        /// </summary>
        public ushort DGStartDeviceIndex = 0;

        #endregion

        #region excel

        #endregion

        #region DisplayStatus

        public Action<OnlineStatus> OnlineStatusChanged;

        #endregion

        #region ライセンス認証

        public LicenseFlg LicenseFlgInfo;
        
        internal ushort FWUpdateSelectInstrumentNo = 0;
        internal string UpdateVerNoStr = "";

        internal string UpdateVerHexFile;

        #endregion
        
        #region ACS2M

        /// <summary>
        /// 強制的に成否判定結果に失敗を設定する
        /// </summary>
        private bool _bForceEnd = false;

        private TaskRegularReading _taskRegularReading;

        private TaskRead _threadRead;

        private bool _bReadAbort = false;

        private bool[] _bATFlag = new bool[] { false, false, false};
        private bool[] _bRunFlag = new bool[] { false, false, false};
        private long[] _oldStep = new long[] {0, 0, 0};

        /// <summary>
        /// メッセージ表示機能が動作しているか
        /// </summary>
        public bool MesDisplayingFlg = false;

        public string add_Input;

        public string add_DnScale;

        public string add_UpScale;

        public string add_TempUnitSelection;

        public string add_TimeUnitSelection;

        public string add_DPSelection;

        public string add_PDPSelection;

        public string add_IDDPSelection;

        public string add_SVRateFallTimeUnitSelection;

        public string add_SVRateFallSelection;

        public string add_UpOUT1;

        public string add_DnOUT1;

        public string add_UpOUT2;

        public string add_DnOUT2;

        public string add_ControlPIDType;

        public string add_TransmissionType;

        public string add_UpTransmission;

        public string add_DnTransmission;

        public string add_DnExRate;

        public string add_UpExRate;

        public string add_AutoManualSelection;

        public string add_ControlONOFF;

        public string add_programMode;

        public string add_programRun;

        public string add_programAdv;

        public string add_programHold;

        public string add_EventInput1;

        public string add_EventInput2;

        public string add_EventInput3;

        public string add_EventInput4;

        public string add_EventOutput1;

        public string add_EventOutput2;

        public string add_EventOutput3;

        public string add_EOPUSE;

        public string add_ESETTYPE; 

        public string add_keyOperration; 

        #endregion

        /// <summary>SIF LockKey</summary>
        public volatile bool IsWritingNow = false;


        /// <summary>アラーム画面コンボボックスに入れる文字列が隠れておいているフラグ</summary>
        public bool CopyAlarmFormHidden = false;

        #region SIF初期化

        /// <summary>
        /// On the first open (SIFFormFirstOpenFlg) the module count comes from the item's
        /// DefaultValue and is written back as its Value, and modules get instrument numbers 1, 2,
        /// 3 and so on. Later opens reuse the stored Value and _listSIFInstrumentNo, so choices
        /// made in the panel survive a reopen. An exception ends setup early, but the flag is still
        /// cleared, so the next open takes the non-first path.
        /// </summary>
        public void ACS2_INIT_PRO_SIF(TalvilioProSIF proSif)
        {
            try
            {
                ResourceManager res = Properties.Resources.ResourceManager;
                string fullAdd;

                // システム情報
                SystemTab systemTab = new SystemTab();
                systemTab.ProductName = "ACS2";
                // Keys are built per module by Common.GetDicKeySIF; module 0's 012FH entry becomes
                // ModuleNum and fixes how many modules are visible.
                fullAdd = Common.GetDicKeySIF(0, "012FH");
                if(SIFFormFirstOpenFlg)
                { SIFModuleCount = (UInt16)ItemCommon_SIFAllModule[fullAdd].DefaultValue;
                    ItemCommon_SIFAllModule[fullAdd].Value = SIFModuleCount;
                }
                else{
                    SIFModuleCount = (UInt16)ItemCommon_SIFAllModule[fullAdd].Value;
                }
                systemTab.ModuleNum = ItemCommon_SIFAllModule[fullAdd];
                fullAdd = Common.GetDicKeySIF(0, "012EH");
                // The 012EH and 012DH entries of module 0 feed the System tab's start and response
                // waits; CopySIFWaits moves these same two values between modules.
                systemTab.PlcStartTimeWait = ItemCommon_SIFAllModule[fullAdd];
                fullAdd = Common.GetDicKeySIF(0, "012DH");
                systemTab.PlcResTimeWait = ItemCommon_SIFAllModule[fullAdd];
                fullAdd = Common.GetDicKeySIF(0, "012CH");
                systemTab.PlcRegisterStartAdd = ItemCommon_SIFAllModule[fullAdd];
                // MaxValue sets how many module entries are built, while ModuleNum.Value only sets
                // their visibility: with MaxValue 8 and Value 3, eight modules are created and the
                // first three are visible.
                systemTab.MaxModuleNum = (ushort)systemTab.ModuleNum.MaxValue;
                systemTab.SIFkmkCount = SIFkmkCount;
                // Each module gets 13 setting items, taken from ItemCommon_SIF indices 4 to 16 in
                // the loop below.
                systemTab.SIFSetkmkCount = 13;
                systemTab.SIFSystemkmkDisplayCount = SystemKmkNo;
                systemTab.MonitorItemMax = 10;
                systemTab.SetItemMax = 10;
                systemTab.FontFamily = "Yu Gothic UI";
                // The System tab starts on instrument 1 on first open, otherwise on the number
                // stored for module 1.
                if(SIFFormFirstOpenFlg)
                { systemTab.InstrumentNo = 1; }
                else{ systemTab.InstrumentNo = _listSIFInstrumentNo[0];}
                // Raised before the first binding fires and kept while the modules are built, so the
                // view's handlers wait for the finished tables.
                proSif.ViewModel.ChangeInstrumentNoCollectFlg = true;
                proSif.ViewModel.SystemTab = systemTab;
                proSif.ViewModel.FileSaveLink = SIFDataDir;
                proSif.ViewModel.FileSaveFolderName = "PLCLinkdata";
                proSif.ViewModel.SoftName = Properties.Resources.msg000;

                // デバイス読み込み
                proSif.RequestReadDevice += SIFReadDevice;

                // デバイス書込み
                proSif.RequestWriteDevice += SIFWriteDevice;

                // インストゥメントNo.変更
                proSif.RequestChangeInstrumentNo += SIFChangeInstrumentNo;

                // モジュール情報
                for (UInt16 i = 0; i < systemTab.MaxModuleNum; i++)
                {
                    ProSIFData module = new ProSIFData();
                    // The display name appends the 1-based module number to a resource prefix, so
                    // index 0 is shown as module 1.
                    module.ModuleName = Properties.Resources.formSIF_01 + (i + 1).ToString();
                    module.ModuleVisible = i < systemTab.ModuleNum.Value ? true : false;
                    // Module i reads its register start from its own block, so each module can map
                    // to a different PLC register range.
                    fullAdd = Common.GetDicKeySIF(i, "012CH");
                    module.PlcRegisterStarNo = ItemCommon_SIFAllModule[fullAdd];
                    if(SIFFormFirstOpenFlg)
                    {
                        module.InstrumentNum = (ushort)(i + 1);
                        // On the first open the list grows one entry at a time when i equals its
                        // length; an entry that already exists is overwritten with i + 1.
                        if (i == _listSIFInstrumentNo.Count) { _listSIFInstrumentNo.Add(module.InstrumentNum); }
                        else { _listSIFInstrumentNo[i] = module.InstrumentNum; }
                    }
                    else{ module.InstrumentNum = _listSIFInstrumentNo[i]; }
                    module.Settingkmk = new();

                    for (UInt16 j = 0; j < systemTab.SIFSetkmkCount; j++)
                    {
                        // ItemCommon_SIF index 4 + j gives the address for setting item j: j = 0
                        // reads index 4 and j = 12 reads index 16.
                        string add = ItemCommon_SIF[(UInt16)(4 + j)].Address;
                        fullAdd = Common.GetDicKeySIF(i, add);
                        module.Settingkmk.Add(ItemCommon_SIFAllModule[fullAdd]);
                    }

                    // Each module gets its own new monitor, setting and register collections, so
                    // row selections in one module do not change another.
                    module.MonitorTab = CreateSIFDisplayData_Monitor();
                    module.SettingTab = CreateSIFDisplayData_Setting();
                    // The register tab numbers its rows from this module's PLC start register; see
                    // CreateSIFDisplayData_PLC.
                    module.RegisterTab = CreateSIFDisplayData_PLC(module.PlcRegisterStarNo.Value);

                    // 個数設定の下限
                    module.MonitorItemRem = 0;
                    // 個数設定の下限
                    module.SetItemRem = 0;
                    proSif?.ViewModel?.Modules?.Add(module);

                    if (i == 0)
                    {
                        // 最初の項目を選択しておく
                        proSif.ViewModel.ModuleSelected = module;
                    }
                }

                // テーブル生成が完了してからにする
                proSif.ViewModel.UpdateItemSelect();
                // Both flags are cleared only after every module exists and UpdateItemSelect has
                // run, so handlers gated by ChangeInstrumentNoCollectFlg never see half-built
                // tables.
                SIFFormFirstOpenFlg = false;
                proSif.ViewModel.ChangeInstrumentNoCollectFlg = false;
                // Module 1 is selected as a click in the tree selects it: its registers follow its selections.
                proSif.ViewModel.SelectedItemCommand.Execute(proSif.ViewModel.Modules[0]);
            }
            catch (Exception ex)
            {
                // Clearing the flag here too keeps a failed first open from repeating the
                // first-open defaults on the next attempt.
                SIFFormFirstOpenFlg = false;
            }
        }

        /// <summary>
        /// Stores the instrument number the panel now shows for the selected module in
        /// _listSIFInstrumentNo, so the next ACS2_INIT_PRO_SIF restores it. A request with ResultOk
        /// false changes nothing.
        /// </summary>
        private void SIFChangeInstrumentNo(object? sender, RequestChangeInstrumentNoEventArgs e)
        {
            if (e.ResultOk == false) return;
            var proSif = sender as TalvilioProSIF;
            SelectingModuleNo = (UInt16)proSif.ViewModel.IndexSelected;
            _listSIFInstrumentNo[SelectingModuleNo] = proSif.ViewModel.Modules[SelectingModuleNo].InstrumentNum;
        }

        #endregion

        #region SIFのコールバック関数

        /// <summary>
        /// Runs a confirmed read of one module's items from the instrument chosen on the System
        /// tab. The read goes to SystemTab.InstrumentNo, not to the module index. The result is
        /// handled in _SIFintreadThread_OnComplete.
        /// </summary>
        private void SIFReadDevice(object? sender, RequestReadDeviceEventArgs e)
        {
            if (e.ResultOk == false) return;
            var proSif = sender as TalvilioProSIF;

            SelectingModuleNo = (UInt16)proSif.ViewModel.IndexSelected;

            string strMsg;
            // Both branches put the 1-based module number between the two resource strings, so
            // module index 2 is asked about as module 3.
            if (API.Left(Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
            {
                // 日本語
                strMsg = Properties.Resources.SIFmsg_00
                + (SelectingModuleNo + 1).ToString()
                + Properties.Resources.SIFmsg_01;
            }
            else
            {
                strMsg = Properties.Resources.SIFmsg_00
                    + (SelectingModuleNo + 1).ToString()
                    + Properties.Resources.SIFmsg_01;
            }
            string strObdevio = Properties.Resources.msg000;

            if (MessageBox.Show(
                    strMsg,
                    strObdevio,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.No)
            {
                // キャンセルがクリックされたときの処理
                return;
            }

            // The target list holds the single instrument shown on the System tab.
            List<ushort> instruments = new();
            instruments.Add(proSif.ViewModel.SystemTab.InstrumentNo);

            if (Sendcomm.ConnectChk(instruments))
            {
                UploadComunicationError = false;
                // The old task is detached before it is aborted, so its completion cannot run the
                // handler against the new task.
                if (_readThreadSIF != null)
                {
                    _readThreadSIF.OnComplete -= _SIFintreadThread_OnComplete;
                    _readThreadSIF.ReadAbort();
                    _readThreadSIF = null;
                }

                // スレッド設定はここで行う
                _readThreadSIF = new TaskRead(this);

                _readThreadSIF.SIFReadFlg = true;       // SIFで読み込み表示を行う場合のフラグ

                _readThreadSIF.LoadingDisp = true;      //  エラー表示をなくす場合のフラグ

                // 1号機と2～8号機では項目が異なるので分けておく
                if (SelectingModuleNo == 0)
                {
                    _readThreadSIF.SetParameter(instruments, GetItemList(EListType._SIFModule1));
                    // クレームへの対応で、当該号機の通信エラーをクリアする
                    foreach (ushort item in instruments.ToList())
                    {
                        var ComNoTemp = (short)item;
                        OCK[ComNoTemp].ComunicationError = false;
                    }
                }
                else
                {
                    _readThreadSIF.SetParameter(instruments, GetItemList(EListType._SIFModule2To8));
                    // クレームへの対応で、当該号機の通信エラーをクリアする
                    foreach (ushort item in instruments.ToList())
                    {
                        var ComNoTemp = (short)item;
                        OCK[ComNoTemp].ComunicationError = false;
                    }
                }

                // The handler is attached before ReadStart, so a read that finishes at once still
                // reaches it.
                _readThreadSIF.OnComplete += _SIFintreadThread_OnComplete;
                _readThreadSIF.ReadStart();
            }
        }

        /// <summary>
        /// When the read was aborted or hit an upload error, the view is left as it was and the
        /// error flag is reset for the next request. Otherwise the view is refreshed on the UI
        /// thread. In both cases the task is dropped and the port closed, and then the instrument's
        /// communication status is settled.
        /// </summary>
        private void _SIFintreadThread_OnComplete(object? sender, EventArgs e)
        {
            if (_readThreadSIF.Abort || UploadComunicationError)
            {
                // Abort時にもOnCompleを発行しているので、これはnullのこともある
                // ユーザー操作による中止の場合は、何もしない
                UploadComunicationError = false;
            }
            else
            {
                // Invoke blocks until the UI thread has run the refresh, so the waits are copied
                // and the tabs updated before the port is closed below.
                SifForm.Dispatcher.Invoke(new(()=>
                {
                    // The module's waits are shown on the System tab, which holds module 1's items.
                    CopySIFWaits(SelectingModuleNo, 0);
                    // The three register commands run in order monitor, setting, system; only the
                    // last one receives true.
                    SifForm.proSif.ViewModel.UpdateItemSelectCommand.Execute(false);
                    SifForm.proSif.ViewModel.UpdateRegisterMonitorCommand.Execute(false);   //上のモジュール監視のチェックボタンを押し
                    SifForm.proSif.ViewModel.UpdateRegisterSetteiCommand.Execute(false);   //中段上のモジュール設定のチェックボタンを押し
                    SifForm.proSif.ViewModel.UpdateRegisterSystemCommand.Execute(true);     // システムのチェックボタンを押し
                })
                );
            }

            // The field is cleared after each completion, so the next SIFReadDevice builds a fresh
            // TaskRead.
            _readThreadSIF.OnComplete -= _SIFintreadThread_OnComplete;
            _readThreadSIF = null;

            if (ACSCom != null)
            {
                ACSCom.PortClose();
                ComPortOpen = false;
            }
            ushort InsNo = 0;
            // The instrument number is read on the dispatcher because it lives in the view model.
            SifForm.Dispatcher.Invoke(new(() =>
            {
                InsNo = SifForm.proSif.ViewModel.SystemTab.InstrumentNo;
            }));
            // A status already set to offline or no-display is kept. Otherwise an instrument
            // listed in ItemArr.ConnectItemArr becomes offline and any other becomes no-display;
            // for example, instrument 3 with an error status and present in the list becomes
            // _OfflineDisplay.
            if(CommunicationErrors[InsNo].CommErrStat != CommunicationStatus._OfflineDisplay && CommunicationErrors[InsNo].CommErrStat != CommunicationStatus._NoDisplay)
            {
                if (ItemArr.ConnectItemArr.Contains(InsNo))
                {
                    CommunicationErrors[InsNo].CommErrStat = CommunicationStatus._OfflineDisplay;
                }
                else
                {
                    CommunicationErrors[InsNo].CommErrStat = CommunicationStatus._NoDisplay;
                }
            }
        }

        /// <summary>
        /// Runs a confirmed write of the selected module's items to the System tab's instrument. An
        /// instrument reporting DevVer 0 has its unsupported setting rows checked first. The result
        /// is handled in _SIFwriteThread_OnComplete.
        /// </summary>
        private void SIFWriteDevice(object? sender, RequestWriteDeviceEventArgs e)
        {
            if (e.ResultOk == false) return;
            var proSif = sender as TalvilioProSIF;
            
            SelectingModuleNo = (UInt16)proSif.ViewModel.IndexSelected;

            string strMsg;
            if (API.Left(Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
            {
                // 日本語
                strMsg = Properties.Resources.SIFmsg_00
                + (SelectingModuleNo + 1).ToString()
                + Properties.Resources.SIFmsg_01;
            }
            else
            {
                strMsg = Properties.Resources.SIFmsg_00
                    + (SelectingModuleNo + 1).ToString()
                    + Properties.Resources.SIFmsg_01;
            }
            string strObdevio = Properties.Resources.msg000;

            if (MessageBox.Show(
                    strMsg,
                    strObdevio,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question) == MessageBoxResult.No)
            {
                // キャンセルがクリックされたときの処理
                return;
            }
            
            // lackitemname receives the display names of selected rows that the instrument cannot
            // take.
            List<ushort> instruments = new();
            List<string> lackitemname = new();
            instruments.Add(proSif.ViewModel.SystemTab.InstrumentNo);

            if (Sendcomm.ConnectChk(instruments))
            {
                // 500-550のデータが存在しない機種が選ばれている、そのときのみに条件判定を行う
                if (CheckDevVersions[instruments[0]].DevVer == 0)
                {
                    // 関数を用意して、リストを作る
                    lackitemname = CheckIfSelectedNotExistItem();
                    if (lackitemname.Count() > 0)
                    {
                        // メッセージを生成して、ポップアップ
                        string lackitemStr = string.Join(", ", lackitemname);
                        strMsg = string.Format(Properties.Resources.msg197, lackitemStr);
                        MessageBox.Show(strMsg, strObdevio, MessageBoxButton.OK);
                        // 上記の項目をリストから除く
                        UnSelectNotExistItem();
                        return;
                    }
                }

                // Cleared before the task starts so that only an error raised by this write
                // reaches the completion handler.
                DownloadComunicationError = false;  // 通信エラー警告のリセット
                if (_writeThreadSIF != null)
                {
                    _writeThreadSIF.OnComplete -= _SIFwriteThread_OnComplete;
                    _writeThreadSIF.WriteAbort();
                    _writeThreadSIF = null;
                }

                // The module's block is written with the waits the System tab shows (module 1's items).
                CopySIFWaits(0, SelectingModuleNo);

                // スレッド設定はここで行う
                _writeThreadSIF = new TaskWrite(this);

                _writeThreadSIF.SIFWriteFlg = true;

                _writeThreadSIF.LoadingDisp = true;

                // 1号機と2～8号機では項目が異なるので分けておく
                if (SelectingModuleNo == 0)
                {
                    // The task chooses its item set from these string keys: module 1 has its own
                    // set, and modules 2 to 8 share one.
                    _writeThreadSIF.SetParameter(instruments, "writeSIFModule1");
                }
                else
                {
                    _writeThreadSIF.SetParameter(instruments, "writeSIFModule2");
                }

                // The error counter is reset only while the write-error form exists.
                if (_formWriteItemError != null) { ComErrorNo = 0; }

                _writeThreadSIF.OnComplete += _SIFwriteThread_OnComplete;
                _writeThreadSIF.WriteStart();
            }
        }

        /// <summary>
        /// Copies the PLC response and start waits (012DH, 012EH) from one module's block to another's.
        /// </summary>
        private void CopySIFWaits(ushort fromModule, ushort toModule)
        {
            // Only Value is copied, once for each of the two wait addresses; the items themselves
            // stay in their own modules.
            foreach (string address in new[] { "012DH", "012EH" })
            {
                ItemCommon_SIFAllModule[Common.GetDicKeySIF(toModule, address)].Value = ItemCommon_SIFAllModule[Common.GetDicKeySIF(fromModule, address)].Value;
            }
        }

        // 機器に存在しない項目を非選択にする
        private void UnSelectNotExistItem()
        {
            // Works on the same rows 16 to 21 that CheckIfSelectedNotExistItem reports, and only
            // touches rows that are currently selected.
            ObservableCollection<ItemSIFInfoDisplay> module = SifForm.proSif.ViewModel.Modules[SelectingModuleNo].SettingTab;
            // 0-indexに直しており、0が設定フラグ__単位切り替え、1が設定フラグ___PIDパターンNo、など
            if (module[16].ItemSelected.Value) {module[16].ItemSelected = false; }
            if (module[17].ItemSelected.Value) { module[17].ItemSelected = false; }
            if (module[18].ItemSelected.Value) { module[18].ItemSelected = false; }
            if (module[19].ItemSelected.Value) { module[19].ItemSelected = false; }
            if (module[20].ItemSelected.Value) { module[20].ItemSelected = false; }
            if (module[21].ItemSelected.Value) { module[21].ItemSelected = false; }

            // 未表示項目の設定のメソッドを呼び出してチェックボタンを切り替える
            SifForm.Dispatcher.Invoke(new(() =>
            {
                // The register commands run on the dispatcher after the rows change, so the check
                // buttons follow the new selection: monitor with false, setting and system with
                // true.
                SifForm.proSif.ViewModel.UpdateRegisterMonitorCommand.Execute(false);   //上のモジュール監視のチェックボタンを押し
                SifForm.proSif.ViewModel.UpdateRegisterSetteiCommand.Execute(true);   //中段上のモジュール設定のチェックボタンを押し
                SifForm.proSif.ViewModel.UpdateRegisterSystemCommand.Execute(true);   // システムのチェックボタンを押し
            }));
        }

        // 対象項目が存在しない配列かどうかをチェックする関数に使う前の項目
        private List<string> CheckIfSelectedNotExistItem()
        {
            ResourceManager res = Properties.Resources.ResourceManager;
            // Range(16, 6) yields the row indices 16 to 21 paired with the order 0 to 5. Each
            // selected row is named by the resource SIFItemDisplay_ plus 58 + order in three
            // digits; for example, a selected row 18 has order 2 and gives SIFItemDisplay_060. The
            // list is empty when none of these rows is selected.
            ObservableCollection<ItemSIFInfoDisplay> module = SifForm.proSif.ViewModel.Modules[SelectingModuleNo].SettingTab;
            // 0-indexに直しており、0が設定フラグ__単位切り替え、1が設定フラグ___PID第N、など
            List<string> selecteditemnames = Enumerable.Range(16, 6).Select((i, x) => (Index: i, Order: x)).Where(item => module[item.Index].ItemSelected.Value)
                .Select(item => res.GetString($"SIFItemDisplay_{(58 + item.Order):000}")).ToList();
            return selecteditemnames;
        }

        /// <summary>
        /// After a successful write, the message loop is pumped for about half a second before
        /// cleanup. An aborted or failed write skips the wait and resets the error flag. In both
        /// cases the task is dropped, UpdateSIFModuleNoFlg is raised and the port is closed.
        /// </summary>
        private void _SIFwriteThread_OnComplete(object? sender, EventArgs e)
        {
            if (_writeThreadSIF.Abort || DownloadComunicationError)
            {
                // 終了でメッセージを表示してしまうと、厄介なので、ファイル設定相手場合完了メッセージを表示しない
                DownloadComunicationError = false;
            }
            else
            {
                // Five passes of DoEvents followed by a 100 ms sleep give about 500 ms of waiting
                // while pending window messages still run.
                for (int i = 0; i < 5; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                }
            }

            _writeThreadSIF.OnComplete -= _SIFwriteThread_OnComplete;
            _writeThreadSIF = null;
            // Raised after every write completion, an aborted one included, so the module list is
            // refreshed whatever the result.
            UpdateSIFModuleNoFlg = true;

            if (ACSCom != null)
            {
                ACSCom.PortClose();
                ComPortOpen = false;
            }

            ushort InsNo = 0;
            SifForm.Dispatcher.Invoke(new(() =>
            {
                InsNo = SifForm.proSif.ViewModel.SystemTab.InstrumentNo;
            }));
        }

        #endregion

        #region SIFツリー

        /// <summary>
        /// Builds a new row for each index in _listSIFMonitor by copying fields from the shared
        /// ItemCommon_SIFDisplay entry. ItemSelected is not copied here, unlike in
        /// CreateSIFDisplayData_PLC.
        /// </summary>
        public ObservableCollection<ItemSIFInfoDisplay> CreateSIFDisplayData_Monitor()
        {
            ObservableCollection<ItemSIFInfoDisplay> Monitor = new();
            for (ushort i = 0; i < _listSIFMonitor.Count(); i++)
            {
                ItemSIFInfoDisplay info = new();
                info.ItemNo = ItemCommon_SIFDisplay[_listSIFMonitor[i]].ItemNo;
                info.RwType = ItemCommon_SIFDisplay[_listSIFMonitor[i]].RwType;
                info.PlcRegister = ItemCommon_SIFDisplay[_listSIFMonitor[i]].PlcRegister;
                info.ItemName = ItemCommon_SIFDisplay[_listSIFMonitor[i]].ItemName;
                info.ItemVisible = ItemCommon_SIFDisplay[_listSIFMonitor[i]].ItemVisible;
                info.BitIndex = ItemCommon_SIFDisplay[_listSIFMonitor[i]].BitIndex;
                info.ItemSelected_Default = ItemCommon_SIFDisplay[_listSIFMonitor[i]].ItemSelected_Default;
                info.DataType = ItemCommon_SIFDisplay[_listSIFMonitor[i]].DataType;
                info.IndexReadWrite = ItemCommon_SIFDisplay[_listSIFMonitor[i]].IndexReadWrite;
                info.IndexKmk = ItemCommon_SIFDisplay[_listSIFMonitor[i]].IndexKmk;
                Monitor.Add(info);
            }
            return Monitor;
        }
        /// <summary>
        /// Same copy as CreateSIFDisplayData_Monitor, over the indices in _listSIFSetting;
        /// UnSelectNotExistItem and CheckIfSelectedNotExistItem address these rows by position.
        /// </summary>
        public ObservableCollection<ItemSIFInfoDisplay> CreateSIFDisplayData_Setting()
        {
            ObservableCollection<ItemSIFInfoDisplay> Setting = new();
            for (ushort i = 0; i < _listSIFSetting.Count(); i++)
            {
                ItemSIFInfoDisplay info = new();
                info.ItemNo = ItemCommon_SIFDisplay[_listSIFSetting[i]].ItemNo;
                info.RwType = ItemCommon_SIFDisplay[_listSIFSetting[i]].RwType;
                info.PlcRegister = ItemCommon_SIFDisplay[_listSIFSetting[i]].PlcRegister;
                info.ItemName = ItemCommon_SIFDisplay[_listSIFSetting[i]].ItemName;
                info.ItemVisible = ItemCommon_SIFDisplay[_listSIFSetting[i]].ItemVisible;
                info.BitIndex = ItemCommon_SIFDisplay[_listSIFSetting[i]].BitIndex;
                info.ItemSelected_Default = ItemCommon_SIFDisplay[_listSIFSetting[i]].ItemSelected_Default;
                info.DataType = ItemCommon_SIFDisplay[_listSIFSetting[i]].DataType;
                info.IndexReadWrite = ItemCommon_SIFDisplay[_listSIFSetting[i]].IndexReadWrite;
                info.IndexKmk = ItemCommon_SIFDisplay[_listSIFSetting[i]].IndexKmk;
                Setting.Add(info);
            }
            return Setting;
        }
        /// <summary>
        /// Numbers each system row from the given start register. With a start of 100, rows get
        /// 100, 101, 102 and so on. The number is also written back into the shared
        /// ItemCommon_SIFDisplay entry, so after ACS2_INIT_PRO_SIF those shared entries hold the
        /// registers of the last module built. ItemSelected is copied from the shared entry.
        /// </summary>
        public ObservableCollection<ItemSIFInfoDisplay> CreateSIFDisplayData_PLC(uint PLCRegisterAdd)
        {
            ObservableCollection<ItemSIFInfoDisplay> PLC = new();

            for (ushort i = 0; i < _listSIFSystem.Count(); i++)
            {
                ItemCommon_SIFDisplay[_listSIFSystem[i]].PlcRegister = PLCRegisterAdd + i;
                ItemSIFInfoDisplay info = new();
                info.ItemNo = ItemCommon_SIFDisplay[_listSIFSystem[i]].ItemNo;
                info.RwType = ItemCommon_SIFDisplay[_listSIFSystem[i]].RwType;
                info.PlcRegister = ItemCommon_SIFDisplay[_listSIFSystem[i]].PlcRegister;
                info.ItemSelected = ItemCommon_SIFDisplay[_listSIFSystem[i]].ItemSelected;
                info.ItemName = ItemCommon_SIFDisplay[_listSIFSystem[i]].ItemName;
                info.ItemVisible = ItemCommon_SIFDisplay[_listSIFSystem[i]].ItemVisible;
                info.BitIndex = ItemCommon_SIFDisplay[_listSIFSystem[i]].BitIndex;
                info.ItemSelected_Default = ItemCommon_SIFDisplay[_listSIFSystem[i]].ItemSelected_Default;
                info.DataType = ItemCommon_SIFDisplay[_listSIFSystem[i]].DataType;
                info.IndexReadWrite = ItemCommon_SIFDisplay[_listSIFSystem[i]].IndexReadWrite;
                info.IndexKmk = ItemCommon_SIFDisplay[_listSIFSystem[i]].IndexKmk;
                PLC.Add(info);
            }
            return PLC;
        }

        /// <summary>
        /// グループの情報を取得する
        /// </summary>
        public List<string> ListGroup { get; set; }
        /// <summary>
        /// SIFごとの数から一次元配列の添字を引く
        /// </summary>
        public List<ushort> BranchNoInGroup { get; set; }

        /// <summary>
        /// Holds one row count per branch, in group order and then branch order; filled by
        /// InitalDataForTreeviewDrg.
        /// </summary>
        public List<ushort> RowNoInBranch { get; set; }

        /// <summary>
        /// Holds one column count per branch, in the same flat order as RowNoInBranch.
        /// </summary>
        public List<ushort> ColNoInBranch { get; set; }

        /// <summary> 
        /// データテーブルの列情報を取得し、メニューツリーに設定する
        /// </summary>
        public void InitalDataForTreeviewDrg()
        {
            // Builds the tree sizes in this order: group names, branches per group, the total
            // branch count, rows per branch, branch names, and then columns per branch. The later
            // steps depend on BranchNoInGroup, so that list is filled first.
            string szKey_GrBr;
            UInt16 i;
            UInt16 numberRow = 0;
            ResourceManager res = Properties.Resources.ResourceManager;
            //  グループ数
            GroupCount = (UInt16)(_listGroup.Count() - 1);  // 入力以外

            //  グループ名称設定
            ListGroup = new(GroupCount);
            for (int j = 0; j < GroupCount; j++)
            {
                ListGroup.Add(res.GetString(string.Format("MainGroup_" + j.ToString("00"))));
            }

            //  ブランチ数
            BranchNoInGroup = new(GroupCount);
            for(i = 0; i < GroupCount; i++)
            {
                // A group's branch count is the number of GroupBranchDic entries whose value
                // equals the group index.
                BranchNoInGroup.Add((ushort)GroupBranchDic.Count(kv => kv.Value == i));
            }

            // 行数
            for(i = 0; i < GroupCount; i++)
            {
                // numberRow is the total number of branches across all groups; it is used as the
                // capacity of the flat per-branch lists.
                numberRow += BranchNoInGroup[i];
            }

            // 各ブランチの行数
            RowNoInBranch = new(numberRow);
            for(i = 0; i < GroupCount; i++)
            {
                for(ushort j = 0; j < BranchNoInGroup[i]; j++)
                {
                    szKey_GrBr = Common.GetDicKey_GrBr(i, j);
                    // A branch's row count is the number of GroupBranchRowDic entries whose value
                    // contains the branch's group/branch key.
                    RowNoInBranch.Add((ushort)GroupBranchRowDic.Count(kv => kv.Value.Contains(szKey_GrBr)));
                }
            }

            // ブランチの名称
            for (i = 0; i < GroupCount; i++)
            {
                for (ushort j = 0; j < BranchNoInGroup[i]; j++)
                {
                    // Resource names follow MainGroup_ii_Branch_jj, so group 1, branch 2 reads
                    // MainGroup_01_Branch_02. ResourceManager.GetString returns null when no such
                    // resource exists.
                    string szStr = res.GetString(string.Format("MainGroup_" + i.ToString("00") + "_Branch_" + j.ToString("00")));
                    string szKey = Common.GetDicKey_GrBr(i, j);
                    BranchInfor.Add(szKey, szStr);
                }
            }

            // 各ブランチの列数
            ColNoInBranch= new(numberRow);
            for (i = 0; i < GroupCount; i++)
            {
                for (ushort key = 0; key < BranchNoInGroup[i]; key++)
                {
                    szKey_GrBr = Common.GetDicKey_GrBr(i, key);
                    // A branch's column count is the number of GroupBranchColDic entries whose
                    // value contains the branch's group/branch key.
                    ColNoInBranch.Add((ushort)GroupBranchColDic.Count(kv => kv.Value.Contains(szKey_GrBr)));
                }
            }
        }

        #region COMノードリスト

        #endregion

        /// <summary>
        /// 各グループをメニューツリーに設定する
        /// </summary>
        /// <param name="_groupDatas">グループ情報</param>
        private void CreateGroupForTreeView(ObservableCollection<GroupData> _groupDatas)
        {
            // Reads ListGroup and GroupCount, so InitalDataForTreeviewDrg must run first. An
            // exception stops the loop and is caught here, so groups added before the failure stay
            // in the collection.
            try
            {
                //  各グループのグループ名を設定し、Group名を設定した後、_groupDatasにGroupを追加し、このメソッドは終わり
                for (ushort i = 0; i < GroupCount; i++)
                {
                    GroupData group = new GroupData();
                    group.GroupName = ListGroup[i];

                    // The group's branches are filled in before the group is added to the
                    // collection.
                    CreateBranchsOfGroupForTreeView(group, i);
                    _groupDatas.Add(group);
                }
            }
            catch (System.Exception)
            { }
        }

        #endregion
    }
}
