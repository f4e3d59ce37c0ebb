/*
 * TaskMgr keeps the per-device state for 96 device slots and connects it to the WPF screens. The
 * constructor builds one OCK entry, one CommunicationError and one DevVersion per slot, so each of
 * these collections is indexed by device number. It also subscribes to changes in the
 * connected-device list and to each device's error status, which keep regular reading, the run
 * list and the device-select form in step. The tree-view builders turn the group, branch, row and
 * column dictionaries into GroupData for the devices on screen. MakeText and MakeDigit turn raw
 * register values into display strings, and MakeValueSet turns typed text back into raw values.
 * The ten-key methods open a dialog whose SettingChanged callback writes the result back through
 * OneItemCommonChange.
 */
using ConsoleApp.Class;
using ConsoleApp.Form;
using ConsoleApp.ViewModel;
using Microsoft.VisualBasic.FileIO;
using BrisaToDataBase;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using TenKeyLibrary.TenKey;
using Tenkey = WpfTenkey.Tenkey;

namespace ConsoleApp
{
    /// <summary>
    /// パラメータ設定クラス
    /// </summary>
    public partial class TaskMgr
    {
        /// <summary>
        /// SIFフォームが初めて開くかどうか判定するフラグ(SyncDeviceStatus呼び出し時に使用)
        /// </summary>
        public bool SIFFormFirstOpenFlg = true;

        /// <summary>
        /// The ARGB bytes 186, 215, 166 are hex BA, D7, A6, so this is the same colour as the
        /// "#BAD7A6" RectangleFill given to the ten-key dialog below.
        /// </summary>
        public Color color01 = Color.FromArgb(255, 186, 215, 166);

        /// <summary>
        /// <para>各機器共通アイテム格納のDictionary</para>
        /// </summary>
        public Dictionary<string, ItemCommonInfo> ItemCommon { get; set; } = new Dictionary<string, ItemCommonInfo>();

        /// <summary>
        /// <para>各機器共通SIFアイテム格納のDictionary</para>
        /// <para>Key：(ushort)アイテムNo</para>
        /// </summary>
        public Dictionary<ushort, ItemCommonInfoSIF> ItemCommon_SIF { get; set; } = new Dictionary<ushort, ItemCommonInfoSIF>();

        /// <summary>
        /// <para>各機器共通SIFアイテム格納のDictionary</para>
        /// <para>ACS2モジュールでアイテム番号が重複しており、キーを文字列で回避</para>
        /// <para>Key:コメ通SIFG_DATA→"(ushort)アイテムNo"，ACS2G_DATAJ→"(ushort)アイテムNo + (ushort)モジュールNo"(区切り文字なし)</para>
        /// </summary>
        public Dictionary<string, ItemCommonInfoSIF> ItemCommon_SIFAllModule { get; set; } = new Dictionary<string, ItemCommonInfoSIF>();

        /// <summary>
        /// <para>表示用SIFアイテム格納のDictionary 読込時と書込時に作成する</para>
        /// <para>項目名，小数点位置，単位，有効性(ブランク)が格納済み</para>
        /// </summary>
        public Dictionary<ushort, ItemSIFInfoDisplay> ItemCommon_SIFDisplay { get; set; } = new Dictionary<ushort, ItemSIFInfoDisplay>();

        /// <summary>
        /// <para>システム設定のレイアウト順にアイテム番号と空行の設定を0xFFFFで表したList</para>
        /// </summary>
        public List<ushort> _listSIFSystem { get; set; } = new List<ushort>();

        /// <summary>
        /// <para>モニタ設定のレイアウト順にアイテム番号と空行の設定を0xFFFFで表したList</para>
        /// </summary>
        public List<ushort> _listSIFMonitor { get; set; } = new List<ushort>();

        /// <summary>
        /// <para>設定項目のレイアウト順にアイテム番号と空行の設定を0xFFFFで表したList</para>
        /// </summary>
        public List<ushort> _listSIFSetting { get; set; } = new List<ushort>();

        /// <summary>
        /// <para>選択機器の番号リスト(ブランクでなし)</para>
        /// </summary>
        public List<ushort> _listSIFInstrumentNo { get; set; } = new List<ushort>();

        /// <summary>
        /// 機器アドレスと各SIF情報(定型1,定型2,キー操作情報,分岐情報)
        /// </summary>
        public Dictionary<string, Item_AddrInstruNo> InstruAddNo_InsGrBrRowCol { get; set; } = new Dictionary<string, Item_AddrInstruNo>();

        /// <summary>
        /// <para>各分岐の設定情報</para>
        /// </summary>
        public Dictionary<string, string> BranchInfor { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// <para>グループの設定情報</para>
        /// </summary>
        public List<ushort> _listGroup { get; set; } = new List<ushort>();

        /// <summary>
        /// <para>グループと分岐番号を含んだキー値、分岐数</para>
        /// </summary>
        public Dictionary<string, ushort> GroupBranchDic { get; set; } = new Dictionary<string, ushort>();

        /// <summary>
        /// <para>グループ、分岐番号、分岐行を含んだキー値，行数</para>
        /// </summary>
        public Dictionary<string, string> GroupBranchRowDic { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// <para>グループ、分岐番号、分岐列を含んだキー値，列数</para>
        /// </summary>
        public Dictionary<string, string> GroupBranchColDic { get; set; } = new Dictionary<string, string>();

        //データベース登録用のHexファイル書込みの先頭アドレス(Integer型)
        public int HexStartWriteAddrNo = 32896;

        /// <summary>機器毎の読込エラーフラグ</summary>
        public bool[] ReadError = new bool[96];

        /// <summary>KeyHitフラグ、アラームモニタ画面でまだ機器が消されてない場合、KeyHitしたら消す</summary>
        private bool[] _bKeyOperationFlag = new bool[96];

        /// <summary>
        /// <para>KeyHit時の表示解除対象機器番号  _nKeyOpeClearEqNo==-1:クリアする機器なし  _nKeyOpeClearEqNo>=0:クリアする機器番号</para>
        /// </summary>
        private int _nKeyOpeClearEqNo = -1;

        /// <summary>通信タイムアウト設定値</summary>
        public short DeviceTimeout = 10;

        /// <summary>メイン画面表示有効フラグ</summary>
        public bool MainDispEnable = true;

        /// <summary>画面更新フラグ</summary>
        public bool SubDispUpdateReq = true;

        /// <summary>3Ch4CH切り替え時のリミット更新フラグ</summary>
        public bool DispUpdateReq_CH2or4_TorD = true;

        // 画面に表示する機器のリスト
        public ObservableCollection<ushort> ScreenDisplayItemArrs = new ObservableCollection<ushort>();
 
        /// <summary>
        /// This caps how many devices from DisplaySelectItemArr.ConnectItemArr get an
        /// InstrumentData entry in each branch built by CreateBranchsOfGroupForTreeView. With the
        /// default of 1, each branch holds one device.
        /// </summary>
        public ushort DisplayNoSetValue = 1;

        /// <summary>入力種別毎の入力範囲(℃)</summary>
        internal short[] inpSens_C = new short[] { -200, 1370, -250, 1420, -2000, 8000, -2060, 8500, -2000, 4000, -2060, 4500, -200, 1000, -250, 1050, -2000, 4000, -2060, 4500, 0, 1760, -50, 1810, 0, 1760, -50, 1810, 0, 1820, -50, 1870, -200, 800, -250, 850, -2000, 4000, -2060, 4500, -200, 1300, -250, 1350, 0, 1390, -50, 1440, 0, 2315, -50, 2365, -2000, 8500, -2105, 9000, -200, 850, -210, 900, -1000, 1000, -1050, 1050 };

        /// <summary>入力種別毎の入力範囲(℉)</summary>
        internal short[] inpSens_F = new short[] { -328, 2498, -418, 2588, -3280, 14720, -3388, 14810, -3280, 7520, -3388, 8420, -328, 1832, -418, 1922, -3280, 7520, -3388, 8420, 32, 3200, -58, 3290, 32, 3200, -58, 3290, 32, 3308, -58, 3398, -328, 1472, -418, 1562, -3280, 7520, -3388, 8420, -328, 2372, -418, 2462, 32, 2534, -58, 2624, 32, 4199, -58, 4289, -3280, 15620, -3469, 16520, -328, 1562, -418, 1652, -1480, 2120, -1802, 2210 };

        /// <summary>直流入力の入力範囲</summary>
        internal short[] inpSens_DC = new short[] { -19999, 19999, -19999, 19999 };

        /// <summary>
        /// パラメータセットファイルのログ保存先ディレクトリ
        /// 上位ソフトで変更可能なのでコンストラクタで初期化しない（初期値はパラメータセット内に記述）
        /// </summary>
        private string _szLoggingDir = string.Empty;

		/// <summary>
		/// パラメータセットファイルの保存先ディレクトリ
		/// </summary>
		private string _szSetDataDir = string.Empty;

        /// <summary>
        /// パラメータセットファイルの保存先ディレクトリ(SIF設定ファイル用。書込みでは更新しない。)
        /// </summary>
        private string _szSIFDataDir = string.Empty;

		/// <summary>
		/// 選択機器のアドレスリストで、Add_Flag1のインデックス値を取得するときに利用
		/// ※indexが0はAdd_Flag1で利用
		/// </summary>
		internal ItemArr ItemArr = new ItemArr();

		/// <summary>
		/// 機器のアドレスリストで、パラメータセット開始時の選択機器インデックス値を保存するために利用
		/// </summary>
		internal List<ushort> RunItemArr = new List<ushort>();

		/// <summary>
		/// 機器のアドレスリストで、画面に表示させる機器インデックス値を保存するために利用
		/// </summary>
		internal ItemArr DisplaySelectItemArr = new ItemArr();

        /// <summary>
        /// Device addresses are four hex digits followed by "H". Common.GetDicKey combines them
        /// with a device number to form ItemCommon keys, and MakeText_2Items derives neighbouring
        /// addresses in this same form.
        /// </summary>
        public string add_Flag1 = "03ECH";
        public string add_Flag2 = "03EDH";
        public string add_Flag3 = "03F5H";
        public string add_Out1Type = "0030H";
        public string add_Out2Type = "0036H";
        public string add_SoftVer = "F101H";
        public string add_DataClear = "00D8H"; //データクリア
        public string add_DataClearProg = "00D9H"; //データクリア(プログレス付)

        /// <summary>
        /// These are the same three strings as add_Flag1 to add_Flag3, written as separate
        /// literals. Changing one of the fields does not change this array.
        /// </summary>
        public string[] StatusFlgAdd = { "03ECH", "03EDH", "03F5H" };
        public ObservableCollection<string> DeviceNumberHeaderList = new ObservableCollection<string>();

        /// <summary>
        /// 各機器共通アイテムの基本情報
        /// </summary>
        public Dictionary<string, ItemCommonBaseInfo> ItemCommonBase { get; set; } = new Dictionary<string, ItemCommonBaseInfo>();

        /// <summary>
        /// 溜まっているUIイベントを処理する
        /// </summary>
        public Action ProcessUIEvents { get; set; } = () =>
        {
            // A nested dispatcher frame lets pending work run without returning from the caller.
            // Dispatcher.CurrentDispatcher is the dispatcher of the thread that calls this action.
            DispatcherFrame frame = new DispatcherFrame();
            // The callback is queued at Background priority, so every pending item of higher
            // priority, such as input, layout and render, runs before it.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                // Setting Continue to false makes the PushFrame below return once this callback
                // has run.
                return null;
            }), frame);
            // PushFrame blocks and pumps messages until the queued callback ends the frame.
            Dispatcher.PushFrame(frame);
        };

        /// <summary>
        /// The constructor only creates objects and subscriptions; no device is contacted here.
        /// Every loop and array uses a fixed count of 96, so device numbers run from 0 to 95.
        /// </summary>
        public TaskMgr()
        {
            // Slot nNo gets Instrument nNo. This is what lets OCK[instrument] and
            // CommunicationErrors[instrument] be indexed directly by device number elsewhere in
            // this class.
            OCK = new OCKTYPE[96];
            CommunicationErrors = new ObservableCollection<CommunicationError>();
            CheckDevVersions = new ObservableCollection<DevVersion>();
            for (int nNo = 0; nNo < 96; nNo++)
            {
                OCK[nNo] = new OCKTYPE();
                OCK[nNo].Uds = new PARASET();
                OCK[nNo].Opchk = new OptionCheck();
                OCK[nNo].Optype = new OptionType();
                OCK[nNo].StatusMon = new StatusMonitor();
                OCK[nNo].Instrument = (ushort)nNo;
                // A device starts hidden in the status display until OnConnectItemArrChanged marks
                // it.
                CommunicationErrors.Add(new CommunicationError() { CommErrStat = CommunicationStatus._NoDisplay, Instrument = (ushort)nNo });
                // Every slot starts as FromV007 until something replaces the DevVersion for that
                // device.
                CheckDevVersions.Add(new DevVersion() { DevVer = ACS2DeviceVer.FromV007 });
            }
            // These flag and step arrays use the same 96-slot indexing as OCK.
            _bATFlag = new bool[96];
            _bRunFlag = new bool[96];
            _oldStep = new long[96];

            ControlDisplay = new Display();
            // The display starts offline. Until that changes, a device added to ConnectItemArr is
            // only marked _OfflineDisplay, and no reading is started for it.
            ControlDisplay.OnlineStat = OnlineStatus._Offline;
            ControlDisplay.ConnectCkDuringFlg = false;

            // The handler reads ControlDisplay.OnlineStat, so this subscription comes after
            // ControlDisplay has been created.
            ItemArr.ConnectItemArr.CollectionChanged += OnConnectItemArrChanged;

            for (int nNo = 0; nNo < 96; nNo++)
            {
                // The lambda uses the sender rather than the loop variable, so each handler
                // reports the CommunicationError that actually changed. Only changes to
                // CommErrStat go on to the form update.
                CommunicationErrors[nNo].PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "CommErrStat")
                    {
                        if (s is CommunicationError comErr)
                        {
                            CommunicationErrorsItemPropertyChanged(comErr);
                        }
                    }
                };
            }

            // Sendcomm and DataUpdateCom are given this TaskMgr. They are created after the
            // per-device collections that already exist at this point.
            LicenseFlgInfo = new LicenseFlg();
            _systemXML = new SystemXML();
            Sendcomm = new ComCheck(this);
            ACSCom = new VelneRa.STDComm();
            DataUpdateCom = new ConsoleApp.Class.DataUpdateCom(this);
        }

        /// <summary>
        /// 通信エラー状態が変わった時、接続機器選択画面の通信状態を更新する
        /// </summary>
        private async void CommunicationErrorsItemPropertyChanged(CommunicationError ComErr)
        {
            // Before the device-select form has been created there is nothing to refresh, so
            // status changes are dropped here.
            if (_formConnectDevicesSelect == null)
            {
                return;
            }

            ushort instrument = ComErr.Instrument;
            // The form is only refreshed while online and only for a device that is still in the
            // connected list. Offline changes, such as the _OfflineDisplay marking, do not redraw
            // it.
            if (ControlDisplay.OnlineStat == OnlineStatus._Online
                && ItemArr.ConnectItemArr.Contains(instrument))
            {
                // Invoke marshals the visibility check and the refresh onto the form's thread and
                // waits for them to finish, because the status can change off the UI thread.
                _formConnectDevicesSelect.Dispatcher.Invoke(new Action(() =>
                {
                    if (_formConnectDevicesSelect.Visibility == Visibility.Visible)
                    {
                        _formConnectDevicesSelect.UpdateCommunicationStatus();
                    }
                }));
            }
        }

        /// <summary>
        /// 接続機器リストの変更時に通信状態を更新する
        /// </summary>
        private async void OnConnectItemArrChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // For one change event, added devices are handled before removed ones. A Replace event
            // carries both lists.
            if (e.NewItems != null)
            {
                foreach (ushort newItem in e.NewItems.Cast<ushort>())
                {
                    // Offline, a new device is only marked; no connection is attempted.
                    if (ControlDisplay.OnlineStat == OnlineStatus._Offline)
                    {
                        CommunicationErrors[newItem].CommErrStat = CommunicationStatus._OfflineDisplay;
                    }
                    else if (!RunItemArr.Contains(newItem))
                    {
                        // Regular reading is stopped and awaited first, so it is not running while
                        // RunItemArr is edited and the new device is checked. The handler is async
                        // void, so the collection's change call returns at this first await and
                        // later items are processed after it.
                        await TaskRegularReadingEnd();

                        // ToList takes a snapshot, because removing from RunItemArr while
                        // enumerating it directly would throw. Every run device that has left the
                        // connected list is dropped, not only the one added.
                        foreach (ushort runItem in RunItemArr.Where(x => !ItemArr.ConnectItemArr.Contains(x)).ToList())
                        {
                            RunItemArr.Remove(runItem);
                        }

                        // The connection check covers only the newly added device. On success that
                        // device alone is uploaded. On failure regular reading is restarted here
                        // for the devices that remain.
                        if (await Sendcomm.ConnectChkAsync(new ObservableCollection<ushort>() { newItem }, null))
                        {
                            _formSubDispUPDown.upload(new List<ushort>() { newItem }, true);
                        }
                        else
                        {
                            TaskRegularReadingStart();
                        }
                    }
                }
            }

            // A device that is already in RunItemArr when it is added needs nothing beyond this,
            // so only removals are left to handle.
            if (e.OldItems != null)
            {
                foreach (ushort oldItem in e.OldItems.Cast<ushort>())
                {
                    // A removal only takes effect when no other copy of the number is still in the
                    // list. This matters if the same device number was added twice.
                    if (!ItemArr.ConnectItemArr.Contains(oldItem))
                    {
                        // Online, the device leaves the run list too, with regular reading stopped
                        // around the change as for an added device. The first removal of a change
                        // stops the reading and, once stopped, prunes every device that left.
                        if (ControlDisplay.OnlineStat == OnlineStatus._Online && RunItemArr.Contains(oldItem)
                            && _taskRegularReading?.IsRunning == true)
                        {
                            await TaskRegularReadingEnd();
                            foreach (ushort runItem in RunItemArr.Where(x => !ItemArr.ConnectItemArr.Contains(x)).ToList())
                            {
                                RunItemArr.Remove(runItem);
                            }
                            TaskRegularReadingStart();
                        }
                        // The removed device is hidden from the status display whether the device
                        // was online or offline.
                        CommunicationErrors[oldItem].CommErrStat = CommunicationStatus._NoDisplay;
                    }
                }
            }
        }

        /// <summary>
        /// ツリービュー用のグループデータを作成する
        /// </summary>
        public ObservableCollection<GroupData> MakeItem(ObservableCollection<GroupData> groupDatas)
        {
            // The collection passed in is filled in place, and the same reference is returned.
            CreateGroupForTreeView(groupDatas);
            return groupDatas;
        }

        public bool ForceEnd
        {
            set { this._bForceEnd = value; }
            get { return this._bForceEnd; }
        }

        public SystemXML SystemXML => _systemXML;

        public string LoggingDir
        {
            get => _szLoggingDir;
            set => _szLoggingDir = value;
        }

        public string SetDataDir
        {
            get => _szSetDataDir;
            set => _szSetDataDir = value;
        }

        public string SIFDataDir
        {
            get => _szSIFDataDir;
            set => _szSIFDataDir = value;
        }


        #region KeyButton
        /// <summary>
        /// While _threadRead is set, the state is Processing regardless of _bReadAbort. Once it is
        /// cleared, _bReadAbort decides between Abort and End.
        /// </summary>
        public EThreadState ThreadReadState => this._threadRead != null ? EThreadState.Processing : (this._bReadAbort ? EThreadState.Abort : EThreadState.End);


        /// <summary>
        /// ツリービュー用にグループ内の分岐データを作成する
        /// </summary>
        /// <param name="_oneGroupData"></param>
        /// <param name="grbIndex"></param>
        private void CreateBranchsOfGroupForTreeView(GroupData _oneGroupData, ushort grbIndex)
        {
            try
            {
                // A start index beyond the list length is reset to 0. An index exactly equal to
                // the count is kept and gives zero remaining devices.
                if (DGStartDeviceIndex > DisplaySelectItemArr.ConnectItemArr.Count)
                {
                    DGStartDeviceIndex = 0;
                }
                ushort nRowNo = 0;
                string key, addrTo;
                ushort branchno;
                ushort grbNo;
                ushort grbDisplayNo = DGStartDeviceIndex;
                // For example, with 10 connected devices, DGStartDeviceIndex 8 and
                // DisplayNoSetValue 5, remaining is 2, so grbNo is 2 and each branch gets two
                // device columns.
                ushort remaining = (ushort)(this.DisplaySelectItemArr.ConnectItemArr.Count() - grbDisplayNo);
                if (remaining >= DisplayNoSetValue)
                {
                    grbNo = DisplayNoSetValue;
                }
                else
                {
                    grbNo = remaining;
                }
                // The branch collection is replaced on each call, so calling this again rebuilds
                // the group rather than appending to it.
                _oneGroupData.GroupBranchs = new ObservableCollection<BranchData>();
                // BranchNoInGroup gives the number of branches in this group. Each branch's
                // display name is looked up with a group-and-branch key.
                for(ushort branchIndex = 0; branchIndex < BranchNoInGroup[grbIndex]; branchIndex++)
                {
                    key = Common.GetDicKey_GrBr(grbIndex, branchIndex);
                    BranchData oneBranchData = new BranchData();
                    // If BranchInfor has no entry for the key, the indexer throws and the catch
                    // below ends the build. The group is left with the branches added before that
                    // point.
                    oneBranchData.BranchName = BranchInfor[key];//每列名称
                    oneBranchData.InstruDatas = new ObservableCollection<InstrumentData>();
                    for (ushort rbd = 0; rbd < grbNo; rbd++)
                    {
                        InstrumentData oneTopData = new InstrumentData();
                        // Devices are taken in order from the start index, one InstrumentData per
                        // device, for every branch.
                        oneTopData.InstruNo = DisplaySelectItemArr.ConnectItemArr[grbDisplayNo + rbd];//每列标题
                        oneTopData.ItemComms = new ObservableCollection<ItemCommonInfo>();

                        // RowNoInBranch and ColNoInBranch are indexed by branch position across
                        // all groups, so the group-local index is converted first.
                        branchno = GetIndexofBranchForTreeView(grbIndex, branchIndex);
                        // In a branch with several columns, items are added column by column:
                        // every row of column 0, then every row of column 1, and so on.
                        if (ColNoInBranch[branchno] > 1) //列数が2以上
                        {
                            for (ushort colNo = 0; colNo < ColNoInBranch[branchno]; colNo++)
                            {
                                nRowNo = RowNoInBranch[branchno];
                                for (ushort rowNo = 0; rowNo < nRowNo; rowNo++)
                                {
                                    var addAndNo = new Item_AddrInstruNo();
                                    // Keys that are absent from InstruAddNo_InsGrBrRowCol are
                                    // skipped. This lets a branch have gaps in its rows and
                                    // columns.
                                    key = Common.GetDicKey_InsGroupBranchRowCol(DisplaySelectItemArr.ConnectItemArr[grbDisplayNo + rbd], grbIndex, branchIndex, rowNo, colNo);
                                    // The mapping leads to an ItemCommon key. Only items that
                                    // exist in ItemCommon and have Visible set are shown.
                                    if (InstruAddNo_InsGrBrRowCol.ContainsKey(key))
                                    {
                                        addAndNo = InstruAddNo_InsGrBrRowCol[key];
                                        addrTo = Common.GetDicKey(addAndNo.InstrumentNo, addAndNo.AddressNo);
                                        if (ItemCommon.ContainsKey(addrTo))
                                        {
                                            if(ItemCommon[addrTo].Visible == true)
                                            {
                                                oneTopData.ItemComms.Add(ItemCommon[addrTo]);//分岐每列标题下的内容
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else  //列数が1以下
                        {
                            // A branch with one column or none reads only the column named by
                            // ColumnIndex, across all of its rows.
                            nRowNo = RowNoInBranch[branchno];
                            for (ushort rowNo = 0; rowNo < nRowNo; rowNo++)
                            {
                                var addAndNo = new Item_AddrInstruNo();
                                // DGStartDeviceIndex + rbd picks the same device as grbDisplayNo +
                                // rbd in the branch above, because grbDisplayNo was set from
                                // DGStartDeviceIndex.
                                key = Common.GetDicKey_InsGroupBranchRowCol(DisplaySelectItemArr.ConnectItemArr[DGStartDeviceIndex + rbd], grbIndex, branchIndex, rowNo, ColumnIndex);
                                if (InstruAddNo_InsGrBrRowCol.ContainsKey(key))
                                {
                                    addAndNo = InstruAddNo_InsGrBrRowCol[key];
                                    addrTo = Common.GetDicKey(addAndNo.InstrumentNo, addAndNo.AddressNo);
                                    if (ItemCommon.ContainsKey(addrTo))
                                    {
                                        if (ItemCommon[addrTo].Visible == true)
                                        {
                                                oneTopData.ItemComms.Add(ItemCommon[addrTo]);//分岐每列标题下的内容
                                        }
                                    }
                                }
                            }
                        }
                        // The device entry is added even when no item in it is visible, so every
                        // branch lists the same devices.
                        oneBranchData.InstruDatas.Add(oneTopData);
                    }
                    _oneGroupData.GroupBranchs.Add(oneBranchData);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// <para>分岐全体の分岐位置(0～)</para>
        /// </summary>
        /// <param name="grbIndex"></param>
        /// <param name="branchIndex"></param>
        /// <returns></returns>
        public ushort GetIndexofBranchForTreeView(ushort grbIndex, ushort branchIndex)
        {
            // The result is the sum of the branch counts of all earlier groups plus the local
            // index. For example, with BranchNoInGroup {3, 2, 4}, group 2 and branch 1 give 3 + 2
            // + 1 = 6. The sum is a ushort.
            ushort branchindex = 0;
            for (ushort i = 0; i < grbIndex; i++)
            {
                branchindex += BranchNoInGroup[i];
            }
            branchindex += branchIndex;
            return branchindex;
        }

        #endregion

        /// <summary>
        /// <para>リストを参照してDictionaryの値を表示用に変換し返す</para>
        /// <para>変換処理：</para>
        /// <para>数値、16進数、時間表示、選択項目、上下限オーバー表示等</para>
        /// </summary>
        public string MakeText(ushort instrument, string address, long value,
            ushort datatype, ushort decimalpoint, ushort readWriteProperty)
        {
            // Whatever _sMakeText holds when an exception occurs is returned. Because of that, a
            // failed conversion yields the empty string.
            string _sMakeText = string.Empty;
            try
            {
                string key = Common.GetDicKey(instrument, address);
                // 通信不良でデータ受け取っていない時は空を返す
                if (ControlDisplay.OnlineStat == OnlineStatus._Offline && readWriteProperty == 1)
                {
                    _sMakeText = datatype == 4 ? null : "";
                    return _sMakeText;
                }

                // An unknown datatype matches no case and falls through to return the empty
                // string.
                switch (datatype)
                {
                    // 通常の変換
                    case 0:
                        // For example, value 1234 with decimalpoint 1 gives "123.4". See MakeDigit
                        // for decimal places above 4.
                        _sMakeText = MakeDigit(value, decimalpoint);
                        return _sMakeText;
                    case 9:
                        // The cast keeps the low 16 bits, so -1 shows as "65535". Case 10 below
                        // does the same.
                        _sMakeText = ((ushort)value).ToString();
                        return _sMakeText;
                    case 1:
                        _sMakeText = MakeTextToHexYearMonth(value);
                        return _sMakeText;
                    // 時間表示処理[４桁(hh:mm)]
                    case 2:
                        // Minutes are shown as hours:minutes. For example, 330 gives "05:30" and
                        // 1500 gives "25:00", so hours are not wrapped. A negative value shows
                        // "----". Case 3 formats the same way.
                        if (value < 0)
                        {
                            _sMakeText = "----"; //表示
                        }
                        else
                        {
                            _sMakeText = string.Format("{0:00}:{1:00}", value / 60, value % 60);
                        }
                        return _sMakeText;
                    // 時間表示処理(hh:mm)
                    case 3:
                        if (value < 0)
                        {
                            _sMakeText = "----"; //表示
                        }
                        else
                        {
                            _sMakeText = string.Format("{0:00}:{1:00}", value / 60, value % 60);
                        }
                        return _sMakeText;
                    // 選択項目の場合は、value番目の項目文字列を返す
                    case 4:
                        // The value is used as an index into the item's option list. An index out
                        // of range, or a missing ItemCommon key, throws, and the catch returns "".
                        _sMakeText = ItemCommon[key].Itemlist[(int)value];
                        break;
                    // バージョン表示
                    case 5:
                        // See MakeTextToHexVersion for the worked example.
                        _sMakeText = MakeTextToHexVersion(value);
                        return _sMakeText;
                    case 6:
                        _sMakeText = MakeTextToHexYearMonth(value);
                        return _sMakeText;
                    case 7:
                        // The value is combined with the word at the address below it. See
                        // MakeText_2Items.
                        _sMakeText = MakeText_2Items(instrument, address, value);
                        return _sMakeText;
                    // 通常の上下限オーバーアラーム表示に対応した変換
                    case 8:
                        // The device's over-range and under-range flags take precedence over the
                        // value. The over-range flag is tested first, so if both are set the text
                        // is "---U".
                        if (OCK[instrument].StatusMon.InputOverAlarm)
                        {
                            //上限オーバー時は->"---U"
                            _sMakeText = "---U";
                        }
                        else if (OCK[instrument].StatusMon.InputUnderAlarm)
                        {
                            //下限オーバー時は->"---D"
                            _sMakeText = "---D";
                        }
                        else
                        {
                            _sMakeText = MakeDigit(value, decimalpoint);
                            return _sMakeText;
                        }
                        break;
                    case 10:
                        _sMakeText = ((ushort)value).ToString();
                        break;
                }
                return _sMakeText;
            }
            catch (Exception e)
            {
                return _sMakeText;
            }
        }

        /// <summary>
        /// 1つ前のアドレスの値を上位、指定値を下位として2ワードの値を文字列で返す
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string MakeText_2Items(ushort instrument, string address, long value)
        {
            // The address one below the given one holds the upper word. For example, "0101H" leads
            // to "0100H", with the digits padded to four.
            int _iAdr = API.ConvHexToInt(API.Left(address, 4));
            _iAdr -= 1;
            var _sInputLoadMemAddressBefore = API.Right("0000" + API.ToHex((uint)_iAdr, 4), 4) + "H";
            var _todoNextItem_key = Common.GetDicKey(instrument, _sInputLoadMemAddressBefore);

            ushort usDevTypeCode;

            // 上位の値
            usDevTypeCode = (ushort)ItemCommon[_todoNextItem_key].Value;

            // For example, an upper word of 1 and a lower word of 2 give 1 × 65536 + 2 = 65538.
            // The sum is unsigned, so it stays within uint range.
            ushort value4LowerDigits = (ushort)value;
            return (usDevTypeCode * 0x00010000u + value4LowerDigits).ToString();
        }


        /// <summary>
        /// 16進数のバージョン値を「x.yy」形式の文字列に変換する
        /// </summary>
        /// <param name="value"></param>
        public string MakeTextToHexVersion(long value)
        {
            // The value is formatted as four hex digits. The upper byte becomes the major number
            // and the lower byte the two-digit minor number.
            string _sMakeText = API.LongToHex(value, 4);
            // When the first hex digit is 0, only the second digit is used for the major number.
            // For example, 0x0105 gives "1.05". Otherwise the upper byte is read as a whole:
            // 0x1005 gives "16.05".
            if (API.Mid(_sMakeText, 1, 1) == "0")
            {
                _sMakeText = API.Mid(_sMakeText, 2, 1) + "."
                    + API.Right("00" + API.ConvHexToInt(API.Right(_sMakeText, 2)).ToString(), 2);
            }
            else
            {
                _sMakeText = API.ConvHexToInt(API.Mid(_sMakeText, 1, 2)).ToString() + "."
                    + API.Right("00" + API.ConvHexToInt(API.Right(_sMakeText, 2)).ToString(), 2);
            }
            return _sMakeText;
        }

        /// <summary>
        /// 16進数を文字として返す
        /// </summary>
        /// <param name="value"></param>
        public string MakeTextToHexYearMonth(long value)
        {
            // The result is the raw four-digit hex text, with no separators added.
            return API.LongToHex(value, 4);
        }


        /// <summary>
        /// 数値入力に対して表示桁数に合わせた設定値を作る
        /// </summary>
        /// <param name="item"></param>
        /// <param name="valueSet"></param>
        /// <returns></returns>
        public bool MakeValueSet(BrisaToDataBase.ItemCommonInfo item, out double valueSet)
        {
            //エラーの場合はmax_val+1をセットして返す
            valueSet = item.MaxValue + 1;

            // The value type decides how DisplayValue is parsed. Only types 0, 1, 3 and 4 can
            // return true; types 2, 5, 6 and 7 return false.
            ushort type = item.ValueType;

            switch (type)
            {
                // 数値
                case 0:
                case 4:
                    // TryParse uses the current culture.
                    if (double.TryParse(item.DisplayValue, out valueSet))
                    {	//数値に変換できるかどうか
                        // The decimal point is removed by scaling. For example, "12.3" with
                        // DecimalPoint 1 becomes 123, and rounding drops any extra digits that
                        // were typed.
                        valueSet *= Math.Pow(10, item.DecimalPoint); //小数点位置に合わせる
                        valueSet = Math.Round(valueSet, 0);
                        return true;
                    }
                    return false;

                // 16進数
                case 1:
                    // Hex text is accepted only if API.IsHexString passes. The text is then
                    // converted to its integer value.
                    if (API.IsHexString(item.DisplayValue))
                    {  //16進数であるか
                        valueSet = API.ConvHexToInt(item.DisplayValue); //10進数に変更
                        return true;
                    }
                    return false;

                // 時間表示：hh:mm、mm:ss
                case 3:
                    //"----"は-1を設定
                    if (item.DisplayValue.Equals("----"))
                    {
                        // "----" is the text MakeText produces for a negative time, so it maps
                        // back to -1.
                        valueSet = -1;
                        return true;
                    }
                    // A plain number is taken as a count of minutes. For example, "330" gives 330.
                    if (double.TryParse(item.DisplayValue, out valueSet))
                    {
                        valueSet = Math.Round(valueSet, 0);
                        return true;
                    }

                    // "05:30" reads as 5 h 30 min, which is 330. The hours may pass 12, as MakeText
                    // and the keypad show them; the minutes stay below 60.
                    string[] time = item.DisplayValue.Split(':');
                    if (time.Length == 2 && uint.TryParse(time[0], out uint hours) && uint.TryParse(time[1], out uint minutes) && minutes < 60)
                    {
                        valueSet = hours * 60 + minutes;
                        return true;
                    }
                    return false;

                // For value types with no case here, valueSet keeps the MaxValue + 1 set at the
                // top.
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// This is the inverse of MakeValueSet's scaling. The raw integer is divided by 10 to the
        /// power sDigit.
        /// </summary>
        public string MakeDigit(long sValue, ushort sDigit)
        {
            string _sMakeText = string.Empty;

            // For example, 1234 with sDigit 2 gives 12.34, which is then formatted with exactly
            // two decimals.
            double result = sValue / Math.Pow(10, sDigit);

            // The formatting uses the current culture's decimal separator. An sDigit above 4
            // matches no case and returns the empty string.
            switch (sDigit)
            {
                case 0:
                    _sMakeText = string.Format("{0:F0}", result);
                    break;
                case 1:
                    _sMakeText = string.Format("{0:F1}", result);
                    break;
                case 2:
                    _sMakeText = string.Format("{0:F2}", result);
                    break;
                case 3:
                    _sMakeText = string.Format("{0:F3}", result);
                    break;
                case 4:
                    _sMakeText = string.Format("{0:F4}", result);
                    break;
            }
            return _sMakeText;
        }

        /// <summary>
        /// <para>数値入力に対して入力判断と上下限値判断後に値をセットする</para>
        /// <para>([型式][フィグ]用)</para>
        /// </summary>
        public void SettingProcHighLowUnit32Value(ushort instrument, string address, long value,
            ushort valuetype, ushort decimalpoint, string unit)
        {
            // This opens the ten-key dialog for a 32-bit value that is stored as two 16-bit words.
            // The lower word is at the given address and the upper word at the address one below.
            // The ItemCommon lookup throws if the key is missing.
            string key = Common.GetDicKey(instrument, address);
            BrisaToDataBase.ItemCommonInfo item = new BrisaToDataBase.ItemCommonInfo();
            item = ItemCommon[key];

            //([型式][フィグ]Lower)MEM値下位
            ushort usMemNoLower = 0;
            //([型式][フィグ]Upper)MEM値上位
            ushort usMemNoUpper = 0;
            // Lower
            usMemNoLower = (ushort)value;

            // The upper word's address is derived the same way as in MakeText_2Items. That
            // ItemCommon entry must exist, or the indexer throws before the dialog opens.
            int _iAdr = API.ConvHexToInt(API.Left(address, 4));
            _iAdr -= 1;
            var _sInputLoadMemAddressBefore = API.Right("0000" + API.ToHex((uint)_iAdr, 4), 4) + "H";
            var _todoNextItem_key = Common.GetDicKey(instrument, _sInputLoadMemAddressBefore);

            // 上位（Upper）
            usMemNoUpper = (ushort)ItemCommon[_todoNextItem_key].Value;

            
            // The dialog language follows the UI culture. Any culture whose name starts with "ja"
            // gets Japanese; every other culture gets English.
            if (API.Left(Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
            {
                //起動時の地域情報が日本の場合表示切替用の辞書の値を日本に設定する
                Tenkey.TenkeyLanguageConfig.CurrentCultureCode = "ja-JP";
            }
            else
            {
                //起動時の地域情報が日本以外の場合表示切替用の辞書の値を英語に設定する
                Tenkey.TenkeyLanguageConfig.CurrentCultureCode = "en";
            }

            // TenKeyダイアログのテーマカラー・レイアウト（白・黒統一設定）
            // -------------------------------- START
            //テンキー ButtonCommon フォントの初期化
            Tenkey.TenkeyStyleConfig.ButtonFontFamily = new FontFamily("Yu Gothic UI");
            //テンキー ButtonCommon フォントサイズの初期化
            Tenkey.TenkeyStyleConfig.ButtonFontSize = 24;
            //テンキー ButtonCommon フォントウェイトの初期化
            Tenkey.TenkeyStyleConfig.ButtonFontWeight = FontWeights.Normal;
            //テンキー ButtonCommon 背景色の初期化
            Tenkey.TenkeyStyleConfig.ButtonBackground = new SolidColorBrush(Colors.White);

            //テンキー Label フォントの初期化
            Tenkey.TenkeyStyleConfig.LabelFontFamily = new FontFamily("Yu Gothic UI");
            //テンキー Label フォントサイズの初期化
            Tenkey.TenkeyStyleConfig.LabelFontSize = 19;
            //テンキー Label フォントウェイトの初期化
            Tenkey.TenkeyStyleConfig.LabelFontWeight = FontWeights.Normal;

            //テンキー Label1 フォントの初期化
            Tenkey.TenkeyStyleConfig.Lbl1FontFamily = new FontFamily("Yu Gothic UI");
            //テンキー Label1 フォントサイズの初期化
            Tenkey.TenkeyStyleConfig.Lbl1FontSize = 15;
            //テンキー Label1 フォントウェイトの初期化
            Tenkey.TenkeyStyleConfig.Lbl1FontWeight = FontWeights.Normal;
            //テンキー メイン 背景色の初期化
            Tenkey.TenkeyStyleConfig.MainBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DCDCDC"));
            //テンキー 四角部分 背景色の初期化
            Tenkey.TenkeyStyleConfig.RectangleFill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#BAD7A6"));
            // -------------------------------- END


            Tenkey.SettingEventHandler SettingChanged = new Tenkey.SettingEventHandler(tenkey_SettingChanged);    // デリゲート

            // Tag3 and Tag4 carry the device number and address through the dialog to
            // tenkey_SettingChanged. That callback uses them to find the item to write.
            TenKeyDataInfor SettingData = new TenKeyDataInfor();

            //"設定値"で固定 テンキーのタイトル
            SettingData.Title = ConsoleApp.Properties.Resources.SettingDisp_000;
            //EDispMode.Dec：データの表示モードを指定（10進） Dec：10進
            SettingData.DispMpde = TenKeyLibrary.TenKey.EDispMode.DEC_Unit32;
            //小数点桁数
            SettingData.DecimalPoint = (byte)decimalpoint;
            // tenkey_SettingChanged casts Tag3 back to ushort and Tag4 back to string, so these
            // types must be kept.
            SettingData.Tag3 = instrument;
            SettingData.Tag4 = address;

            //桁数入力最大値
            SettingData.HighLimit = 4294967295;
            //桁数入力最小値
            SettingData.LowLimit = 0;
            //単位
            SettingData.Unit = unit;

            // For example, an upper word of 2 and a lower word of 5 give 131077 as the starting
            // value in the dialog. The limits cover the full uint range.
            uint lfProcValue = usMemNoUpper * 0x00010000u + usMemNoLower;
            //現在の設定値
            SettingData.CurrentValue = lfProcValue;


            // ShowDialog blocks until the dialog closes. The SettingChanged handler does the
            // writing, so nothing happens after the dialog returns.
            Tenkey frmSetting = new Tenkey(this, SettingData);
            frmSetting.SettingChanged += SettingChanged;

            //テンキー起動
            frmSetting.ShowDialog();

        }

        /// <summary>
        /// 数値入力に対して入力判断と上下限値判断後に値をセットする
        /// </summary>
        public void SettingProcValue(ushort instrument, string address, long value,
            ushort valuetype, ushort decimalpoint, string unit)
        {
            // This opens the ten-key dialog for a single-register item. The limits come from the
            // item's MaxValue and MinValue. The ItemCommon lookup throws if the key is missing.
            string key = Common.GetDicKey(instrument, address);
            BrisaToDataBase.ItemCommonInfo item = new BrisaToDataBase.ItemCommonInfo();
            item = ItemCommon[key];

            // The same culture rule and dialog style are applied here as in
            // SettingProcHighLowUnit32Value.
            if (API.Left(Thread.CurrentThread.CurrentUICulture.Name, 2) == "ja")
            {
                //起動時の地域情報が日本の場合表示切替用の辞書の値を日本に設定する
                Tenkey.TenkeyLanguageConfig.CurrentCultureCode = "ja-JP";
            }
            else
            {
                //起動時の地域情報が日本以外の場合表示切替用の辞書の値を英語に設定する
                Tenkey.TenkeyLanguageConfig.CurrentCultureCode = "en";
            }

            // TenKeyダイアログのテーマカラー・レイアウト（白・黒統一設定）
            // -------------------------------- START
            //テンキー ButtonCommon フォントの初期化
            Tenkey.TenkeyStyleConfig.ButtonFontFamily = new FontFamily("Yu Gothic UI");
            //テンキー ButtonCommon フォントサイズの初期化
            Tenkey.TenkeyStyleConfig.ButtonFontSize = 24;
            //テンキー ButtonCommon フォントウェイトの初期化
            Tenkey.TenkeyStyleConfig.ButtonFontWeight = FontWeights.Normal;
            //テンキー ButtonCommon 背景色の初期化
            Tenkey.TenkeyStyleConfig.ButtonBackground = new SolidColorBrush(Colors.White);

            //テンキー Label フォントの初期化
            Tenkey.TenkeyStyleConfig.LabelFontFamily = new FontFamily("Yu Gothic UI");
            //テンキー Label フォントサイズの初期化
            Tenkey.TenkeyStyleConfig.LabelFontSize = 19;
            //テンキー Label フォントウェイトの初期化
            Tenkey.TenkeyStyleConfig.LabelFontWeight = FontWeights.Normal;

            //テンキー Label1 フォントの初期化
            Tenkey.TenkeyStyleConfig.Lbl1FontFamily = new FontFamily("Yu Gothic UI");
            //テンキー Label1 フォントサイズの初期化
            Tenkey.TenkeyStyleConfig.Lbl1FontSize = 15;
            //テンキー Label1 フォントウェイトの初期化
            Tenkey.TenkeyStyleConfig.Lbl1FontWeight = FontWeights.Normal;
            //テンキー メイン 背景色の初期化
            Tenkey.TenkeyStyleConfig.MainBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DCDCDC"));
            //テンキー 四角部分 背景色の初期化
            Tenkey.TenkeyStyleConfig.RectangleFill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#BAD7A6"));
            // -------------------------------- END

            
            Tenkey.SettingEventHandler SettingChanged = new Tenkey.SettingEventHandler(tenkey_SettingChanged);    //デリゲート

            // The dialog title resource and the DEC or TIME mode are chosen by the value type in
            // the switch below.
            TenKeyDataInfor SettingData = new TenKeyDataInfor();

            //"設定値"で固定　テンキーのタイトル
            SettingData.Title = ConsoleApp.Properties.Resources.SettingDisp_000;

            //EDispMode：データの表示モードを指定 Dec：10進 HM: 時間HM
            switch (valuetype)
            {
                // Types 0 and 7 use decimal entry, and types 2 and 3 use time entry.
                case 0: //10進
                    SettingData.DispMpde = EDispMode.DEC;
                    break;

                case 2:
                case 3:
                    SettingData.DispMpde = EDispMode.TIME;
                    break;

                case 7: //10進
                    SettingData.DispMpde = EDispMode.DEC;
                    break;

                // Types 1 and 6 open the dialog without setting DispMpde, so it keeps the default
                // of TenKeyDataInfor.
                case 1:
                case 6:
                    break;

                // Selection (4), version (5) and any unknown type return before a dialog is
                // created.
                case 4:
                case 5:
                default:
                    return;
            }

            //現在の設定値
            SettingData.DecimalPoint = (byte)decimalpoint;
            // These tags are read back by tenkey_SettingChanged to locate the item.
            SettingData.Tag3 = instrument;
            SettingData.Tag4 = address;
            SettingData.CurrentValue = value;

            //最大値・最小値(DataBaseのMaxValue, MinValue)
            SettingData.HighLimit = (double)item.MaxValue;
            SettingData.LowLimit = (double)item.MinValue;

            //単位
            SettingData.Unit = unit;

            // The handler is attached before ShowDialog, which blocks until the dialog closes.
            Tenkey frmSetting = new Tenkey(this, SettingData);

            //テンキー起動
            frmSetting.SettingChanged += SettingChanged;

            frmSetting.ShowDialog();
        }

        /// <summary>
        /// This handles a confirmed ten-key entry. It skips cancelled or unchanged input and writes
        /// the value through OneItemCommonChange. Any exception is caught here and no further write
        /// is attempted.
        /// </summary>
        private void tenkey_SettingChanged(object sender, SettingChangeEventArgs e)
        {
            try
            {
                // A cancelled dialog writes nothing.
                if (Convert.ToBoolean(e.ResultOk) == false)
                {
                    return;
                }

                double _Value = e.dataInfor.NewValue;
                
                //入力された設定値にCurrentValue値がセットされている場合は終了
                if (e.dataInfor.CurrentValue == _Value)
                {
                    // Re-entering the current value causes no write.
                    return;
                }

                // These casts must match the types stored by the two Setting methods.
                ushort sInstrument = (ushort)e.dataInfor.Tag3;
                string sAddress = (string)e.dataInfor.Tag4;

                string key = Common.GetDicKey(sInstrument, sAddress);
                // Type 7 items hold a 32-bit value split across this address and the address one
                // below it.
                if(ItemCommon[key].ValueType == 7) //上位・下位2ワードに分けて書込む
                {
                    // For example, 70000 gives an upper word of 1 and a lower word of 4464,
                    // because 65536 + 4464 = 70000.
                    uint _value = (uint)_Value;
                    uint _valueU = _value / 65536;
                    uint _valueL = _value % 65536;
                    int _iAdr = API.ConvHexToInt(API.Left(sAddress, 4));
                    _iAdr -= 1;
                    var _sInputLoadMemAddressBefore = API.Right("0000" + API.ToHex((uint)_iAdr, 4), 4) + "H";

                    // The lower word is written to the given address first, then the upper word to
                    // the address one below.
                    OneItemCommonChange(sInstrument, sAddress, _valueL);
                    OneItemCommonChange(sInstrument, _sInputLoadMemAddressBefore, _valueU);

                }
                else
                {
                    OneItemCommonChange(sInstrument, sAddress, (long)_Value);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The selected index is written as it stands, with no range check. The ItemCommon lookup
        /// only requires the key to exist; if it does not, a KeyNotFoundException is thrown before
        /// any write.
        /// </summary>
        public void CmbSelectChanged(ushort instrument, string address, long value, ushort valuetype)
        {
            string key = Common.GetDicKey(instrument, address);
            BrisaToDataBase.ItemCommonInfo item = new BrisaToDataBase.ItemCommonInfo();
            item = ItemCommon[key];

            OneItemCommonChange(instrument, address, value);
        }

        // FW(ファームウェア)書込みソフト対応
        // -------------------------------- START
        /// <summary>
        /// ファームウェアバージョン情報情報を取得して各変数にセットする
        /// </summary>
        public void GetFWUpdateData()
        {
            // Any exception ends the method quietly. In that case VersionHexFileReset is not
            // reached, and the version fields keep whatever was set before the failure.
            try{
                // The version file is created first, so the File.Exists check below applies to it.
                CreateVersionDatFile();

                // If the file is absent, parsing is skipped but VersionHexFileReset still runs.
                if (File.Exists(VersionDatFilePath) == true)
                {
                    // The file is read as comma-separated fields.
                    TextFieldParser parser = new TextFieldParser(VersionDatFilePath);
                    parser.Delimiters = new string[] { ",", };

                    int _iCount = 0;
                    while (parser.EndOfData == false)
                    {
                        string[] row = parser.ReadFields();
                        // Only the first row is used, and it needs at least two fields; a shorter
                        // row throws and is caught below. Later rows are read and ignored.
                        if (_iCount == 0)
                        {
                            //1行目でのみ、以下を取得
                            //表示は「10.00」の形を想定
                            this.UpdateVerNoStr = row[0];
                            this.UpdateVerHexFile = row[1];  //"spx10.00.hex"
                        }
                        _iCount++;
                    }
                }

                //Hexファイルの書換え
                VersionHexFileReset();
            }
            catch(Exception ex)
            {
            }
        }
        // -------------------------------- END
    }
}
