/*
 * Backs the main window: it holds observable display state, builds monitor and program-graph
 * models for device slots 0 to 95 from the shared item dictionary in _task, and turns UI commands
 * into TaskMgr calls that read or write devices. InitProGraphAndGraph builds those models and then
 * runs UpdateProGraphAndGraph, which follows communication-error and online-state changes.
 * Selecting MonitorItem moves its change handlers, so GetStatusMonitorStepRunNow keeps the running
 * step's WAIT and PID blocks and output limits current. Tree selection drives the grid rows, whose
 * edits are checked before sending; upload, download and clear commands stop regular reading first
 * when online.
 */
using Microsoft.Win32;
using Microsoft.VisualBasic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ConsoleApp;
using ConsoleApp.ViewModel;
using RJCP.IO.Ports;
using BrisaToDataBase;
using WpfBrisaToProSIF;
using WpfTenkey;


namespace ConsoleApp.ViewModel;

public partial class MainViewModel: ObservableObject
{
  #region 基本設定
  /// <summary>
  /// Toggles IsBlink every 500 ms once the constructor starts it; nothing in this class stops it.
  /// </summary>
  System.Windows.Threading.DispatcherTimer Timer500ms;

  /// <summary>
  /// GroupDatas starts empty so TreeViewSelectedItem's range check returns early until the tree is
  /// filled. A DispatcherTimer ticks on the dispatcher of the thread that creates it, so construct
  /// this on the UI thread; the Tick handler then updates bound properties on that thread.
  /// </summary>
  public MainViewModel()
  {
    // グループデータを初期化する
    GroupDatas = [];

    Timer500ms = new System.Windows.Threading.DispatcherTimer(); // DispatcherTimerのインスタンスを作成
    Timer500ms.Tick += Timer500ms_Tick; // DispatcherTimerのTickイベントにタイマーの処理を追加
    Timer500ms.Interval = TimeSpan.FromMilliseconds(500); // 時間間隔は500ミリ秒に設定
    Timer500ms.Start(); // タイマーを起動する。
  }

  /// <summary>
  /// Alternates IsBlink on each tick, so one full on-off cycle takes 1 s, and copies the new value
  /// into graph so both views blink in phase.
  /// </summary>
  void Timer500ms_Tick(object? sender, EventArgs e)
  {
    if (IsBlink)
    {
      IsBlink = false;
    }
    else
    {
      IsBlink = true;

    }

    // graph is a public field assigned from outside, so the first ticks can arrive before it
    // exists.
    if (graph != null)
    {
      graph!.IsBlink = IsBlink;
    }

  }

  #endregion


  #region ディスプレイ表示ロジック

  /// <summary>
  /// タスク
  /// </summary>
  public TaskMgr _task { get; set; }

  /// <summary>
  /// Initial sizes for the view; the toolkit generates a public property with a capitalised name
  /// (FontSizeAuto and so on) from each [ObservableProperty] field, and bindings go through those
  /// properties.
  /// </summary>
  [ObservableProperty] public double fontSizeAuto = 14;
  [ObservableProperty] public double fontSizeAuto_DataGrid = 13;
  [ObservableProperty] public double fontSizeAuto_Menu = 14;

  [ObservableProperty] public double widthSizeAuto_Online = 147;
  [ObservableProperty] public double heightSizeAuto_Online = 23;
  [ObservableProperty] public double heightSizeAutoPIDStepNo = 22;
  [ObservableProperty] public DataGridLength widthNameColumn = new DataGridLength(247);
  [ObservableProperty] public DataGridLength widthDevColumn = new DataGridLength(170);
  [ObservableProperty] public double widthBackNextBtn = 50;
  [ObservableProperty] public double widthSizeAuto_ConnectSet = 105;
  [ObservableProperty] public ushort displayNo = 1;
  [ObservableProperty] public ObservableCollection<ushort> screenDisplayItems = new ObservableCollection<ushort>();
  [ObservableProperty] public ushort displayPageIndex = 0;
  [ObservableProperty] public ushort displayPageNo = 1;

  //画面表示：コントローラ　ＰＬＣ双方向通信
  [ObservableProperty] public ItemArr itemArrMVVM = new ItemArr();
  [ObservableProperty] ItemArr displaySelectItemArrMVVM = new ItemArr();

  [ObservableProperty] public ObservableCollection<string> deviceNoList = [];
  /// <summary>
  /// Exactly 95 slots; UpdateInstrumentNoCmb writes the combo index of each connected device into
  /// positions 0 to Count-1, so at most 95 connected devices fit, and later positions keep their
  /// previous values.
  /// </summary>
  [ObservableProperty] public ObservableCollection<ushort> deviceSelectNoList = new ObservableCollection<ushort>(Enumerable.Repeat<ushort>(0, 95));
  /// <summary>
  /// Rebuilt with 95 InstrumentProxy entries by UpdateInstrumentNoCmb, numbered 0 to 94 or 1 to 95
  /// depending on the protocol.
  /// </summary>
  public ObservableCollection<InstrumentProxy> DGComboDisplayList { get; set; } = new ObservableCollection<InstrumentProxy>();
  #endregion

  #region Main画面　メイン処理ロジック

  //------------------------共通ロジック-------------------------
  [ObservableProperty] public ushort? sIFSelectModuleNo;
  //データグリッド
  [ObservableProperty] private DataGrid mainDG;
  //Tag：群選択、支線選択の選択状態インデックス
  [ObservableProperty] private int groupIndexSelect;
  /// <summary>
  /// BranchIndexSelect and GroupIndexSelect together address
  /// GroupDatas[group].GroupBranchs[branch], which supplies GroupComms and the grid rows; both must
  /// stay in range whenever the grid is rebuilt.
  /// </summary>
  [ObservableProperty] private int branchIndexSelect;
  [ObservableProperty] private int dataGridRowIndex;

  //Tag：群選択の選択アイテムリスト
  [ObservableProperty] private ObservableCollection<GroupData> groupDatas;

  //Tag：支線選択の選択アイテムリスト
  [ObservableProperty] private ObservableCollection<InstrumentData> groupComms;
  //Tag：データ表示内容ののリスト
  [ObservableProperty] private ObservableCollection<RowData> dataGridRowDatas;

  //Tag：設定項目についての説明表示ブロック
  [ObservableProperty] private string kmkExplainText = "";
  #endregion

  #region Main画面とタスク画面で共用のロジック

  //画面点滅
  [ObservableProperty] private bool isBlink;

  //Tag：ディスプレイ表示結果	0:HOST画面	1:コントローラ画面
  [ObservableProperty] private Display displayItems = new Display();

  //Tag：通信エラー情報
  [ObservableProperty] private ObservableCollection<CommunicationError> comErrorItems = [];

  //Tag：licenseの項目
  [ObservableProperty] private LicenseFlg licenseFlgItem = new LicenseFlg();

  //Tag：デバイバージョンのデータ
  [ObservableProperty] private ObservableCollection<DevVersion> devVersionItems = [];

  #endregion


  #region グラフ表示タブロジック
  // Pro Graph信号パラメータ
  private ushort ProBlockNum = 8;
  /// <summary>
  /// Each program channel built by MakeProGraphItem has ProStepNum (16) steps, and MakeMonitorItem
  /// builds ProBlockNum (8) PID blocks and 8 WAIT blocks; step and block indices read from devices
  /// must stay below these counts.
  /// </summary>
  private ushort ProStepNum = 16;
  /// <summary>
  /// Neither skgr nor graph is created here: both must be assigned by the owner before
  /// InitProGraphAndGraph or the first communication update runs. skgr is only configured and
  /// updated while _task.LicenseFlgInfo.License is true, whereas graph is used unconditionally.
  /// </summary>
  public WpfBrisaToChart.TalvilioGraphViewModel skgr;
  public WpfBrisaToProChart.ViewModel.TalvilioProGraphViewModel graph;
  /// <summary>
  /// Starts collapsed; InitProGraphAndGraph makes the tab visible only when the licence flag is
  /// set.
  /// </summary>
  [ObservableProperty] private Visibility? tabGraph = Visibility.Collapsed;
  /// <summary>
  /// ProGraphItem and MonitorItem are the entries for the device currently shown;
  /// GetStatusMonitorStepRunNow picks both with the same index.
  /// </summary>
  [ObservableProperty] private WpfBrisaToProChart.Model.ProGraphData proGraphItem;
  [ObservableProperty]
  private ObservableCollection<WpfBrisaToProChart.Model.ProGraphData> proGraphItems = new ObservableCollection<WpfBrisaToProChart.Model.ProGraphData>();

  [ObservableProperty] private MonitorItem monitorItem;
  /// <summary>
  /// InitProGraphAndGraph fills this with 96 entries whose index equals the device slot 0 to 95;
  /// device numbers taken from events are used directly as indices into it.
  /// </summary>
  [ObservableProperty] private ObservableCollection<MonitorItem> monitorItems = new ObservableCollection<MonitorItem>();

  /// <summary>
  /// Called by the generated MonitorItem setter only after the value really changes, so assigning
  /// the same item again does not come here. Handlers move from the old monitor's step, status, MV1
  /// and MV2 objects to the new one's; without the removal, a monitor no longer shown would still
  /// call GetStatusMonitorStepRunNow and switch the display back to its own device.
  /// </summary>
  partial void OnMonitorItemChanged(MonitorItem? oldValue, MonitorItem newValue)
  {
    // イベントハンドラの登録解除
    if (oldValue != null)
    {
      if (oldValue.ItemStepNo is not null)
      {
        oldValue.ItemStepNo.PropertyChanged -= this.ItemStepNo_PropertyChanged;
      }

      if (oldValue.Flag is not null)
      {
        // Only Flag is null-checked; its StatusMon is expected to be present whenever Flag is.
        oldValue.Flag.StatusMon.PropertyChanged -= StatusMon_PropertyChanged;
      }

      if (oldValue.ItemMV1 is not null)
      {
        oldValue.ItemMV1.PropertyChanged -= this.ItemMV1_PropertyChanged;
      }

      if (oldValue.ItemMV2 is not null)
      {
        oldValue.ItemMV2.PropertyChanged -= this.ItemMV2_PropertyChanged;
      }
    }

    // イベントハンドラの登録

    if(newValue != null)
    {
      if(newValue.ItemStepNo is not null)
      {
        newValue.ItemStepNo.PropertyChanged += this.ItemStepNo_PropertyChanged;
      }

      if(newValue.Flag is not null)
      {
        newValue.Flag.StatusMon.PropertyChanged += StatusMon_PropertyChanged;
      }

      if (newValue.ItemMV1 is not null)
      {
        newValue.ItemMV1.PropertyChanged += this.ItemMV1_PropertyChanged;
      }

      if (newValue.ItemMV2 is not null)
      {
        newValue.ItemMV2.PropertyChanged += this.ItemMV2_PropertyChanged;
      }


    }


  }

  /// <summary>
  /// Only Value changes matter; the item's Instrument number selects which MonitorItems and
  /// ProGraphItems entry is refreshed.
  /// </summary>
  private void ItemStepNo_PropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == nameof(ItemCommonInfo.Value))
    {
      var itemStepNo = sender as ItemCommonInfo;

      if (itemStepNo is not null)
      {
        System.Console.WriteLine("ItemStepNo_PropertyChanged");
        var i = itemStepNo.Instrument;
        GetStatusMonitorStepRunNow(i);
      }
    }
  }

  /// <summary>
  /// Keeps Out1_Min and Out1_Max in display units when the MV1 limits change: the raw limit is
  /// divided by 10 to the power DecimalPoint and rounded to that many places. For example MinValue
  /// -50 with DecimalPoint 1 gives -5, and MaxValue 1000 gives 100. Other property changes are
  /// ignored.
  /// </summary>
  private void ItemMV1_PropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    var itemMV1 = sender as ItemCommonInfo;

    // Nothing is done while no monitor is selected.
    if (itemMV1 is not null && this.MonitorItem is not null)
    {
      ushort decimalPoint = itemMV1.DecimalPoint;
      if (e.PropertyName == nameof(ItemCommonInfo.MinValue))
      {
        double minimumValue = itemMV1.MinValue;

        // 小数点を適用して適切なスケールに変換し、四捨五入
        MonitorItem!.Out1_Min = Math.Round(minimumValue / Math.Pow(10, decimalPoint), decimalPoint);
      }
      else if (e.PropertyName == nameof(itemMV1.MaxValue))
      {
        double maximumValue = itemMV1.MaxValue;

        // 小数点を適用して適切なスケールに変換し、四捨五入
        MonitorItem!.Out1_Max = Math.Round(maximumValue / Math.Pow(10, decimalPoint), decimalPoint);
      }

    }
  }

  /// <summary>
  /// Same scaling as ItemMV1_PropertyChanged, applied to the MV2 limits and written to Out2_Min and
  /// Out2_Max.
  /// </summary>
  private void ItemMV2_PropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    var itemMV2 = sender as ItemCommonInfo;

    if (itemMV2 is not null && this.MonitorItem is not null)
    {
      ushort decimalPoint = itemMV2.DecimalPoint;
      if (e.PropertyName == nameof(ItemCommonInfo.MinValue))
      {
        double minimumValue = itemMV2.MinValue;

        // 小数点を適用して適切なスケールに変換し、四捨五入
        MonitorItem!.Out2_Min = Math.Round(minimumValue / Math.Pow(10, decimalPoint), decimalPoint);
      }
      else if (e.PropertyName == nameof(itemMV2.MaxValue))
      {
        double maximumValue = itemMV2.MaxValue;

        // 小数点を適用して適切なスケールに変換し、四捨五入
        MonitorItem!.Out2_Max = Math.Round(maximumValue / Math.Pow(10, decimalPoint), decimalPoint);
      }

    }
  }

  /// <summary>
  /// Makes device prs the shown device and refreshes what depends on its current program step: the
  /// WAIT block named by program channel 2 and the PID block named by channel 3 for that step, the
  /// MV1 and MV2 limits, and the online flag. prs is used directly as an index, so it must be below
  /// the 96 entries built in InitProGraphAndGraph.
  /// </summary>
  private void GetStatusMonitorStepRunNow(ushort prs)
  {
    // モニタアイテムが存在しなければ処理を返す。
    if (MonitorItems is null)
    {
      return;
    }

    // グラフアイテムが存在しなければ処理を返す。
    if (ProGraphItems is null)
    {
      return;
    }

    // Assigning MonitorItem runs OnMonitorItemChanged, so from here on the change handlers follow
    // this device.
    this.MonitorItem = MonitorItems[prs];
    this.ProGraphItem = ProGraphItems[prs];

    // クラッシュを防ぐ
    if (MonitorItem.ItemStepNo is null)
    {
      return;
    }

    // Device step numbers are 1-based and the step list is 0-based, so step 1 maps to index 0 and
    // the highest usable step is 16 (index 15).
    long tmpStepNo = MonitorItem.ItemStepNo.Value - 1;
    // ３ＣＯＭシミュレータで、まれに「STEP　1」以下の値になるため、0以下を0に補正
    if (tmpStepNo < 0)
    {
      System.Console.WriteLine("step_no is error value :-1");
      tmpStepNo = 0;
    }
    ushort stepNo = (ushort)tmpStepNo;

    // WAITアイテムのインセンデックス
    ushort waitIndex = (ushort)Math.Max(0L, ProGraphItems[prs].ProComItems[2].ProSteps[stepNo].ItemPara.Value - 1);
    // The channel-2 parameter of the step holds a 1-based WAIT block number, and Math.Max turns 0
    // or less into block 0. For example step value 3 reads ProSteps[2], and a parameter value of 5
    // there selects WaitBlockItem[4]. Parameter values above 8 fall outside the 8 blocks.
    MonitorItem.WaitItem = MonitorItem.WaitBlockItem[waitIndex];
    // The step's own parameter item is exposed alongside the resolved block.
    MonitorItem.WaitBlockItemStepNow = ProGraphItems[prs].ProComItems[2].ProSteps[stepNo].ItemPara;

    // PIDアイテムのインデックス
    ushort pidIndex = (ushort)Math.Max(0L, ProGraphItems[prs].ProComItems[3].ProSteps[stepNo].ItemPara.Value - 1);
    // Same 1-based lookup for the PID block, read from channel 3 of the same step: a parameter of
    // 1 selects PidBlockItem[0].
    MonitorItem.PidItem = MonitorItem.PidBlockItem[pidIndex];
    MonitorItem.PidBlockItemStepNow = ProGraphItems[prs].ProComItems[3].ProSteps[stepNo].ItemPara;

    // 出力値の上下限リミットの変更
    if (MonitorItem.ItemMV1 is not null)
    {
      // Refreshed here as well as in the MV handlers, because those handlers only fire on later
      // limit changes, while the newly selected device's current limits are needed at once.
      ushort decimalPoint = MonitorItem.ItemMV1.DecimalPoint;
      double minValue = MonitorItem.ItemMV1.MinValue;
      double maxValue = MonitorItem.ItemMV1.MaxValue;
      MonitorItem!.Out1_Min = Math.Round(minValue / Math.Pow(10, decimalPoint), decimalPoint);
      MonitorItem!.Out1_Max = Math.Round(maxValue / Math.Pow(10, decimalPoint), decimalPoint);
    }

    // 出力値の上下限リミットの変更
    if (MonitorItem.ItemMV2 is not null)
    {
      ushort decimalPoint = MonitorItem.ItemMV2.DecimalPoint;
      double minValue = MonitorItem.ItemMV2.MinValue;
      double maxValue = MonitorItem.ItemMV2.MaxValue;
      MonitorItem!.Out2_Min = Math.Round(minValue / Math.Pow(10, decimalPoint), decimalPoint);
      MonitorItem!.Out2_Max = Math.Round(maxValue / Math.Pow(10, decimalPoint), decimalPoint);
    }

    // オンライン・オフライン判断
    MonitorItem.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;
  }



  /// <summary>
  /// Logs every status property name, but only a change of Run refreshes the monitor, using the
  /// device number carried by ItemFlag2.
  /// </summary>
  private void StatusMon_PropertyChanged(object? sender, PropertyChangedEventArgs e)
  {
    System.Console.WriteLine(e.PropertyName);

    if (e.PropertyName == nameof(StatusMonitor.Run))
    {
      if(this.MonitorItem is not null)
      {
        if(this.MonitorItem.ItemFlag2 is not null)
        {
          var i = this.MonitorItem.ItemFlag2.Instrument;

          GetStatusMonitorStepRunNow(i);
        }
      }
    }
  }

  /// <summary>
  /// Builds monitor and program-graph models for slots 0 to 95, plus line signals and names when
  /// licensed, publishes them, initialises the program graph, hooks its MyData changes, configures
  /// the licensed general graph and finally runs UpdateProGraphAndGraph. The PropertyChanged
  /// handlers added here and in the update command are not removed in this class, so each further
  /// call adds another set and each event then runs the work once more.
  /// </summary>
  [RelayCommand]
  private void InitProGraphAndGraph(object obj)
  {
    ObservableCollection<WpfBrisaToProChart.Model.ProGraphData> tempProItems = [];
    ObservableCollection<MonitorItem> tempItems = [];

    // graph name 
    ObservableCollection<string> tempGraphNameItems = [];
    ObservableCollection<ObservableCollection<WpfBrisaToChart.Models.LineSignal>> tempGraphSignalItems = [];


    for (ushort i = 0; i < 96; i++)
    {
      // Each slot resolves a fixed set of address keys in _task.ItemCommon, so the dictionary must
      // already hold entries for all 96 devices.
      tempItems.Add(MakeMonitorItem(i));

      tempProItems.Add(MakeProGraphItem(i));

      // Signals and names are only collected under the licence; their positions match the slot
      // number because every licensed slot adds exactly one of each.
      if (_task.LicenseFlgInfo.License)
      {
        // グラフ表示ロジック
        (ObservableCollection<WpfBrisaToChart.Models.LineSignal> t1, string t2) = MakeGraphItem(i);
        tempGraphSignalItems.Add(t1);
        tempGraphNameItems.Add(t2);
      }

    }

    // The lists are assigned only after the loop, so bindings see each finished collection in a
    // single change notification.
    MonitorItems = tempItems;
    ProGraphItems = tempProItems;

    // パターン連続表示を初期化
    graph!.InitPatterRenDisplayCommand.Execute(false);
    // パターン名称を初期化
    graph!.InitPatterNoDisplayCommand.Execute(false);


    // Pro グラフUI初期化
    graph!.InitProGraphCommand.Execute(ProGraphItems);

    // PropertyChanged Event handle
    graph.PropertyChanged += (s, e) =>
    {
      // When the program graph switches to different program data, the monitor side follows by
      // refreshing for the device in that data's ProgramFlag.
      if (e.PropertyName == nameof(graph.MyData))
      {
        if (s is not null)
        {
          WpfBrisaToProChart.ViewModel.TalvilioProGraphViewModel? temppro = 
          (WpfBrisaToProChart.ViewModel.TalvilioProGraphViewModel)s;

          if (temppro is not null)
          {
            WpfBrisaToProChart.Model.ProGraphData? pgitem = temppro.MyData;
            if (pgitem is not null && pgitem.ProgramFlag is not null)
            {
              ushort i = pgitem.ProgramFlag!.Instrument;
              if (i >= 0)
              {
                GetStatusMonitorStepRunNow(i);
              }
            }
          }
        }
      }
    };

    if (_task.LicenseFlgInfo.License)
    {
      TabGraph = Visibility.Visible;

      #region 汎用グラフViewModel
      skgr.SoftType = Properties.Resources.MainForm_022;
      skgr.SoftName = Properties.Resources.SoftName_000;
      skgr.SoftVer = "V" + _task.MonitorVer;
      skgr.InitializeProNameDefCommand.Execute(tempGraphNameItems!);
      skgr.InitializeProSignalDefCommand.Execute(tempGraphSignalItems);

      // ログファイルパス定義
      var logDirPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SAMPLE VENDOR"), "SWC-ACS201M_V201");
      // The log display path, the application data path and the logging folder all sit in the same
      // vendor and product subfolders, under Documents or ApplicationData.
      skgr.LogDirPathDisplay = logDirPath;

      // アプリディレクトリパス定義
      var appDirPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SAMPLE VENDOR"), "SWC-ACS201M_V201");
      skgr.AppDirPath = appDirPath;

      //　ログディレクトリパス
      var extensionPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SAMPLE VENDOR"), "SWC-ACS201M_V201", "Logging");
      skgr.InitLogDirPathCommand.Execute(extensionPath);

      // 線色を変更したとき
      skgr.PropertyChanged += (s, e) =>
{
  // skgr raises IsRequestColorChange when a new line colour is wanted; resetting it to false first
  // means the notification caused by the reset re-enters this handler but fails the check, so only
  // one dialog opens.
  if (e.PropertyName == nameof(skgr.IsRequestColorChange))
  {
    var temp = s as WpfBrisaToChart.TalvilioGraphViewModel;
    if (temp is not null && temp.IsRequestColorChange)
    {
      temp.IsRequestColorChange = false;
      // The Windows Forms colour dialog opens with red preselected; on OK the colour is stored as
      // a 32-bit ARGB value, for example opaque red gives -65536 (0xFFFF0000). Cancel leaves the
      // line colour unchanged.
      System.Windows.Forms.ColorDialog colorDialog = new()
      {
        Color = System.Drawing.Color.Red
      };

      if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        if (temp.LineDataSelected is not null)
        {
          temp.LineDataSelected.ColorCode = colorDialog.Color.ToArgb();
        }
      }
    }
  }


};
      #endregion
    }

    // Runs the update at once so communication status and online flags are correct for the freshly
    // built models.
    UpdateProGraphAndGraphCommand.Execute(this);
  }

  /// <summary>
  /// Pushes protocol and mode into the graphs, copies each device's current communication status
  /// into the models and then follows later status changes, and does the same for the online state
  /// held in DisplayItems. Both model collections must exist, which InitProGraphAndGraph ensures
  /// before calling this.
  /// </summary>
  [RelayCommand]
  private void UpdateProGraphAndGraph(object obj)
  {
    if (ProGraphItems is not null && MonitorItems is not null)
    {
      // CommType receives the protocol enum's numeric value, so the graph libraries depend on the
      // order of that enum.
      graph!.CommType = (int)_task!.Com.Protocol;
      graph!.SoftMode = (ushort)2;

      if (_task.LicenseFlgInfo.License)
      {
        skgr.CommType = (int)_task!.Com.Protocol;
        skgr.SoftMode = (ushort)2;
      }

      // _task.CommunicationErrors must hold at least 96 entries; each is synced once now and then
      // again on every CommErrStat change.
      for (int i = 0; i < 96; i++)
      {
        UpdateCommFlag(_task!.CommunicationErrors[i]);

        _task!.CommunicationErrors[i].PropertyChanged += (s, e) =>
        {
          if (e.PropertyName == nameof(CommunicationError.CommErrStat))
          {
            var flg = s as CommunicationError;

            if (flg is not null)
            {
              UpdateCommFlag(flg);
            }

          }
        };
      }

      if (DisplayItems is not null)
      {
        // DisplayItems.OnlineStat が _Online であれば true、それ以外は false にする
        MonitorItem!.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;
        graph!.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;

        if (_task.LicenseFlgInfo.License)
        {
          // |= can only switch IsStart on: false with SyncRunStart true gives true, while true
          // stays true whatever SyncRunStart is.
          skgr!.IsStart |= _task.SystemXML.Paramater!.SyncRunStart;
          skgr!.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;
        }

        // オフライン　オンラインの切り替わりのイベント
        DisplayItems.PropertyChanged += (s, e) =>
        {
          if (e.PropertyName == nameof(DisplayItems.OnlineStat))
          {
            if (s is Display)
            {
              MonitorItem!.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;
              graph!.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;

              if (_task.LicenseFlgInfo.License)
              {
                skgr!.IsOnline = DisplayItems.OnlineStat == OnlineStatus._Online;

                if (skgr.IsOnline)
                {
                  skgr.IsStart |= _task.SystemXML.Paramater!.SyncRunStart;
                }
              }

            }
          }
        };
      }
    }
  }

  /// <summary>
  /// Toggles the run state by writing the opposite of StatusMon.Run into the clicked item: "0"
  /// while running, "1" while stopped. Nothing is changed unless MonitorItem and its Flag exist.
  /// </summary>
  [RelayCommand]
  private void RunStop(object sender)
  {
    if (sender is not ItemCommonInfo item)
      return;

    if (MonitorItem is not null && MonitorItem.Flag is not null)
    {
      #region 本番環境
      if (MonitorItem.Flag.StatusMon.Run)
      {
        item.DisplayValue = "0";
      }
      else
      {
        item.DisplayValue = "1";
      }
      #endregion

      // |= sets bit 0 and keeps any request bits already set on the item.
      item.RequestToProduct |= 1;
    }
  }

  /// <summary>
  /// Same toggle pattern as RunStop, driven by StatusMon.AutoManualControl.
  /// </summary>
  [RelayCommand]
  private void AutoManu(object sender)
  {
    if (sender is not ItemCommonInfo item)
    {
      return;
    }

    if (MonitorItem is not null && MonitorItem.Flag is not null)
    {
      if (MonitorItem.Flag.StatusMon.AutoManualControl)
      {
        item.DisplayValue = "0";
      }
      else
      {
        item.DisplayValue = "1";
      }

      item.RequestToProduct |= 1;
    }
  }

  /// <summary>
  /// Marks the clicked item for writing only while StatusMon.AutoManualControl is true; its
  /// DisplayValue is left as entered.
  /// </summary>
  [RelayCommand]
  private void ManuMV(object sender)
  {
    if (sender is not ItemCommonInfo item)
    {
      return;
    }

    if (MonitorItem is not null && MonitorItem.Flag is not null)
    {
      if (MonitorItem.Flag.StatusMon.AutoManualControl)
      {
        item.RequestToProduct |= 1;
      }
    }
  }

  /// <summary>
  /// Same toggle pattern as RunStop, driven by StatusMon.AtStatus.
  /// </summary>
  [RelayCommand]
  private void AT(object sender)
  {
    if (sender is not ItemCommonInfo item)
      return;

    if (MonitorItem is not null && MonitorItem.Flag is not null)
    {
      if (MonitorItem.Flag.StatusMon.AtStatus)
      {
        item.DisplayValue = "0";
      }
      else
      {
        item.DisplayValue = "1";
      }

      item.RequestToProduct |= 1;
    }
  }

  /// <summary>
  /// Same toggle pattern as RunStop, driven by StatusMon.Hold.
  /// </summary>
  [RelayCommand]
  private void Hold(object sender)
  {
    if (sender is not ItemCommonInfo item)
      return;


    if (MonitorItem is not null && MonitorItem.Flag is not null)
    {
      if (MonitorItem.Flag.StatusMon.Hold)
      {
        item.DisplayValue = "0";
      }
      else
      {
        item.DisplayValue = "1";
      }

      item.RequestToProduct |= 1;
    }

  }

  /// <summary>
  /// Reads no status and needs no Flag: the item is set to "1", marked with request bit 0, then set
  /// back to "0", so it ends showing "0" with the request bit set.
  /// </summary>
  [RelayCommand]
  private void ADV(object sender)
  {
    if (sender is not ItemCommonInfo item)
      return;

    if (MonitorItem is not null)
    {
      item.DisplayValue = "1";
      item.RequestToProduct |= 1;

      item.DisplayValue = "0";
    }
  }
  /// <summary>
  /// Sets request bits 0 and 1 (value 3) on the clicked item; other bits already set are kept.
  /// </summary>
  [RelayCommand]
  private void TextBoxClick(object sender)
  {
    if (sender is not ItemCommonInfo item)
      return;

    if (MonitorItem is not null)
    {
      item.RequestToProduct |= 1 | 2;
    }
  }
  #endregion


  #region SIFwindow 流れ

  /// <summary>
  /// Opens the SIF window, which is only used offline: when online, the user is asked first; No
  /// cancels, Yes switches to offline before the window appears. An existing loaded window is
  /// restored and brought forward, and one that exists but is no longer loaded is replaced by a new
  /// instance.
  /// </summary>
  [RelayCommand]
  private void LoadSifForm(object sender)
  {
    if (_task.ControlDisplay.OnlineStat == BrisaToDataBase.OnlineStatus._Online)
    {
      string? messageText = ConsoleApp.Properties.Resources.msg185;
      string? caption = ConsoleApp.Properties.Resources.msg000;

      if (MessageBox.Show(messageText, caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
      {
        return;
      }

      _task.ChangeOnlineToOffline();
    }

    if (_task.SifForm is null && _task is not null)
    {
      
      _task!.SifForm = new(_task);
      // Setting Topmost true and then false brings the window to the front without keeping it
      // above other windows.
      _task.SifForm.Topmost = true;
      _task.SifForm!.Show();
      _task.SifForm.Topmost = false;
    }
    else
    {
      // IsLoaded false means the earlier window instance was closed, so a new one is built.
      if (_task.SifForm.IsLoaded == true)
      {
        _task.SifForm.WindowState = WindowState.Normal;
        _task.SifForm.Topmost = true;
        _task.SifForm.Topmost = false;
      }
      else
      {
        _task.SifForm = new(_task);
        _task.SifForm!.Show();
      }         
    }
  }

  #endregion

  #region データグリッド制御ロジック

  //関心ごとの分離：左ビュー（群選択、支線選択）の選択アイテムリストは右ビュー（データグリッド）の内容に関与
  [RelayCommand]
  private void TreeViewSelectedItem(object obj)
  {

    //Tag：Indexが範囲外なら、処理中止する。
    if (GroupIndexSelect >= GroupDatas.Count)
    {
      // With an empty GroupDatas, as after construction, Count is 0 and any index returns here.
      return;
    }

    // 選択中の項目が群グループだったら、選択中のアイテムＩＤをセットして、表示内容を該当群グループに変更する
    if (obj is GroupData)
    {
      // A group click selects that group and resets the branch to 0, its first branch.
      foreach ((GroupData item, int index) in GroupDatas.Select((item, index) => (item, index)))
      {
        if (item.Equals(obj))
        {
          GroupIndexSelect = index;
          BranchIndexSelect = 0;

          break;
        }
      }
    }

    // 選択中の項目が支線だったら、選択中群グループの中選択アイテムＩＤをセットして、表示内容を該当群の中選択アイテムに変更する
    if (obj is BranchData)
    {
      // A branch click searches every group; break leaves only the inner loop, so scanning
      // continues over later groups and the last matching branch wins.
      var groupDataCount = GroupDatas.Count();
      for (ushort k = 0; k < groupDataCount; k++)
      {
        foreach ((BranchData item, int index) in GroupDatas[k].GroupBranchs.Select((item, index) => (item, index)))
        {
          if (item.Equals(obj))
          {
            GroupIndexSelect = k;
            BranchIndexSelect = index;

            break;
          }
        }
      }
    }

    // 表示内容を該当群グループまたは中選択アイテムに変更完了したら、網羅スキャンで群グループスキャンIDまたは中選択アイテムスキャンIDの
    // 該当データアイテムを選択アイテムリストに登録する
    GroupComms = GroupDatas[GroupIndexSelect].GroupBranchs[BranchIndexSelect].InstruDatas;

    // GroupComms must be set first, because UpdateDataGridBinSource reads its cells from
    // GroupComms[j].
    UpdateDataGridBinSource();
    // The explanation shown is that of the first item of the first device in the branch, so the
    // branch needs at least one device with one item.
    KmkExplainText = (GroupDatas[GroupIndexSelect].GroupBranchs[BranchIndexSelect].InstruDatas[0].ItemComms)[0].Explanation;

    // && binds tighter than ||, so grouping applies only to group 1 branch 2 and to group 4 branch
    // 0; those rows are grouped by the first cell's CollumNumber. Every other branch clears
    // grouping and sorting.
    if (GroupIndexSelect == 1 && BranchIndexSelect == 2 || GroupIndexSelect == 4 && BranchIndexSelect == 0)
    {
      // MainDG must be set before any selection, because its ItemsSource supplies the default
      // collection view.
      var collectionView = (CollectionView)CollectionViewSource.GetDefaultView(MainDG.ItemsSource);
      collectionView.GroupDescriptions.Clear();
      collectionView.SortDescriptions.Clear();
      collectionView.Refresh();

      var groupDescription = new PropertyGroupDescription("Cells[0].CollumNumber");
      collectionView.GroupDescriptions.Add(groupDescription);
    }
    else
    {
      var collectionView = (CollectionView)CollectionViewSource.GetDefaultView(MainDG.ItemsSource);
      collectionView.GroupDescriptions.Clear();
      collectionView.SortDescriptions.Clear();
      collectionView.Refresh();
    }
  }

  /// <summary>
  /// データグリッドのソースを更新する
  /// </summary>
  public void UpdateDataGridBinSource()
  {
    // Rebuilds DataGridRowDatas as a transposed table: one row per item of the branch, one cell
    // per displayed device. Any exception stops the rebuild and leaves the rows added so far.
    try
    {
      // ヘッダー表示数
      int countNum = GroupDatas[GroupIndexSelect].GroupBranchs[BranchIndexSelect].InstruDatas[0].ItemComms.Count();

      // 表示内容をクリアする
      if (DataGridRowDatas != null)
      {
        // Clearing reuses the existing collection, so views bound to it keep the same instance; a
        // new one is made only when none exists.
        DataGridRowDatas.Clear();
      }
      else
      {
        DataGridRowDatas = [];
      }

      // 画面表示コントロールのタスクを選択した状態の表示数
      ushort selectedDeviceCount;

      // 未選択分の確認
      if ((ushort)(_task.ItemArr.ConnectItemArr.Count() - _task.DGStartDeviceIndex) >= _task.DisplayNoSetValue)
      {
        // The column count is the smaller of DisplayNoSetValue and the devices left after
        // DGStartDeviceIndex. For example 10 connected devices, start index 4 and a setting of 8
        // leave 6, so 6 columns are built.
        selectedDeviceCount = _task.DisplayNoSetValue;
      }
      else
      {
        selectedDeviceCount = (ushort)(_task.ItemArr.ConnectItemArr.Count() - _task.DGStartDeviceIndex);
      }

      for (int i = 0; i < countNum; i++)
      {
        RowData dataGridRowDataItem = new();

        for (ushort j = 0; j < selectedDeviceCount; j++)
        {
          // Cell j of row i is item i of device j in GroupComms, so every device must have at
          // least countNum items, a count taken from the first device.
          dataGridRowDataItem.Cells.Add(GroupComms[j].ItemComms[i]);
        }

        DataGridRowDatas.Add(dataGridRowDataItem);
      }
    }
    catch (Exception ex)
    {

    }
  }


  #endregion

  #region 機器状態のアップロード・ダウンロード
  /// <summary>
  /// Uploads every connected device. When online, regular reading is stopped first and awaited, so
  /// polling does not share the link with the upload.
  /// </summary>
  [RelayCommand]
  private async void UploadAll()
  {
    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
    {
      await _task.TaskRegularReadingEnd();
    }

    // The run list is rebuilt by this check, so only the devices that pass it are uploaded.
    _task.RunItemArr.Clear();
    if (await _task.Sendcomm.ConnectChkAsync(_task.ItemArr.ConnectItemArr))
    {
      // Only devices that the connection check put into RunItemArr are uploaded.
      _task._formSubDispUPDown.upload(_task.RunItemArr, true);
    }

    // In offline mode each device just processed is shown with the offline display status.
    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
    {
      foreach (ushort i in _task.RunItemArr)
      {
        _task.CommunicationErrors[i].CommErrStat = CommunicationStatus._OfflineDisplay;
      }
    }
  }


  /// <summary>
  /// Uploads one device, passed as a boxed ushort; any other parameter type does nothing.
  /// </summary>
  [RelayCommand]
  private async void UploadItem(object item)
  {
    ushort InsNo;

    if (item is ushort temp1)
    {
      InsNo = temp1;
    }
    else
    {
      return;
    }

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
    {
      await _task.TaskRegularReadingEnd();
    }

    // The connection check runs on a one-device collection.
    if (await _task.Sendcomm.ConnectChkAsync(new ObservableCollection<ushort>() { InsNo }))
    {
      _task._formSubDispUPDown!.upload(new List<ushort> { InsNo }, true);
    }
    else
    {
      // 通信中止選択（通信不可、通信異常）の場合、オフライン状態が継続
      if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
      {
        _task.CommunicationErrors[InsNo].CommErrStat = CommunicationStatus._OfflineDisplay;
      }
      else
      {
        // When online, the regular reading stopped above is restarted before the device is marked
        // as having no communication.
        _task.TaskRegularReadingStart();
        _task.CommunicationErrors[InsNo].CommErrStat = CommunicationStatus._OnlineNoCommunication;
      }
    }
  }

  /// <summary>
  /// Same flow as UploadAll, downloading to the devices that pass the connection check.
  /// </summary>
  [RelayCommand]
  private async void DownloadAll()
  {
    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
    {
      await _task.TaskRegularReadingEnd();
    }

    _task.RunItemArr.Clear();
    if (await _task.Sendcomm.ConnectChkAsync(_task.ItemArr.ConnectItemArr))
    {
      _task._formSubDispUPDown.download(_task.RunItemArr, true);
    }

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
    {
      foreach (ushort i in _task.RunItemArr)
      {
        _task.CommunicationErrors[i].CommErrStat = CommunicationStatus._OfflineDisplay;
      }
    }
  }


  /// <summary>
  /// Same flow as UploadItem, downloading to one device.
  /// </summary>
  [RelayCommand]
  private async void DownloadItem(object item)
  {
    ushort InsNo;

    if (item is ushort temp1)
    {
      InsNo = temp1;
    }
    else
    {
      return;
    }

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
    {
      await _task.TaskRegularReadingEnd();
    }

    if (await _task.Sendcomm.ConnectChkAsync(new ObservableCollection<ushort>() { InsNo }))
    {
      _task._formSubDispUPDown!.download(new List<ushort> { InsNo }, true);
    }
    else
    {
      // 通信中止選択（通信不可、通信異常）の場合、オフライン状態が継続
      if (_task.ControlDisplay.OnlineStat == OnlineStatus._Offline)
      {
        _task.CommunicationErrors[InsNo].CommErrStat = CommunicationStatus._OfflineDisplay;
      }
      else
      {
        _task.TaskRegularReadingStart();
        _task.CommunicationErrors[InsNo].CommErrStat = CommunicationStatus._OnlineNoCommunication;
      }
    }
  }

  #endregion


  #region データクリア初期化
  /// <summary>
  /// Clears data on every device in RunItemArr after confirmation. It only acts online: offline it
  /// does nothing, and online with an empty run list it only shows a message. Afterwards the result
  /// is reported and a fresh upload is started.
  /// </summary>
  [RelayCommand]
  private async void DataClearAll()
  {
    // タイトル
    string? szTitle = ConsoleApp.Properties.Resources.msg000;

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Count > 0)
    {
      string? szMessageText = ConsoleApp.Properties.Resources.msg166;

      if (MessageBox.Show(szMessageText, szTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // 定周期読込みを終了
        await _task.TaskRegularReadingEnd();

        // 機器順で並び替える
        var temp1RunInsNo = _task.RunItemArr.OrderBy((x) => x).ToList();

        // Devices are processed in ascending number order using a sorted copy of RunItemArr.
        // comFgio and comdefault are computed once, before the loop, from the current
        // communication settings.
        bool ErrorFlg = false;
        bool comFgio = _task.DefaultComPara();

        bool comdefault;
        if (_task.DefaultComParaCheck(false, false))
        {
          comdefault = true;
        }
        else
        {
          comdefault = false;
        }

        for (int i = 0; i < temp1RunInsNo.Count; i++)
        {
          // A failed clear counts as an error only after a further check: DefaultComPara true or a
          // true CheckCommunication always count; otherwise a false DefaultComParaCheck counts,
          // called with (true, false) when comdefault is set, (false, true) for the first device
          // and (true, false) for later ones. A failed clear can thus end as a success when that
          // check passes.
          if (DataClearError(temp1RunInsNo[i]))
          {
            if (comFgio)
            {
              ErrorFlg = true;
            }
            else if (_task.CheckCommunication(false, true))
            {
              ErrorFlg = true;
            }
            else if (comdefault)
            {
              if (!_task.DefaultComParaCheck(true, false))
              {
                ErrorFlg = true;
              }
            }
            else if (i == 0)
            {
              if (!_task.DefaultComParaCheck(false, true))
              {
                ErrorFlg = true;
              }
            }
            else
            {
              if (!_task.DefaultComParaCheck(true, false))
              {
                ErrorFlg = true;
              }
            }
          }
        }

        // One message reports either all success or at least one failure; the re-upload then runs
        // whatever the outcome.
        if (!ErrorFlg)
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg167, szTitle);
        }
        else
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg168, szTitle);
        }

        // 再アップロード
        reupload_AfterDataClear();
      }
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Count == 0)
    {
      // Online but with no devices in the run list: only a notice, nothing is sent.
      System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg192, szTitle);
    }
  }

  /// <summary>
  /// Single-device variant of DataClearAll; the device must be in RunItemArr, otherwise a message
  /// naming its number is shown.
  /// </summary>
  [RelayCommand]
  private async void DataClearItem(object item)
  {
    // タイトル
    string? szTitle = ConsoleApp.Properties.Resources.msg000;

    ushort InsNo;

    if (item is not ushort temp1)
    {
      return;
    }
    else
    {
      InsNo = temp1;
    }

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Contains(InsNo))
    {
      string? szMessageText = ConsoleApp.Properties.Resources.msg166;

      if (MessageBox.Show(szMessageText, szTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // 定周期読込みを終了
        await _task.TaskRegularReadingEnd();

        bool ErrorFlg = false;
        bool comFgio = _task.DefaultComPara();

        bool comdefault;
        if (_task.DefaultComParaCheck(false, false))
        {
          comdefault = true;
        }
        else
        {
          comdefault = false;
        }

        // With no later devices, the check uses the first-device form DefaultComParaCheck(false,
        // true) whenever comdefault is not set.
        if (DataClearError(InsNo))
        {
          if (comFgio)
          {
            ErrorFlg = true;
          }
          else if (_task.CheckCommunication(false, true))
          {
            ErrorFlg = true;
          }
          else if (comdefault)
          {
            if (!_task.DefaultComParaCheck(true, false))
            {
              ErrorFlg = true;
            }
          }
          else
          {
            if (!_task.DefaultComParaCheck(false, true))
            {
              ErrorFlg = true;
            }
          }
        }

        if (!ErrorFlg)
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg167, szTitle);
        }
        else
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg168, szTitle);
        }

        // 再アップロード
        reupload_AfterDataClear();
      }
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && !_task.RunItemArr.Contains(InsNo))
    {
      System.Windows.MessageBox.Show(string.Format(ConsoleApp.Properties.Resources.msg191, InsNo), szTitle);
    }
  }

  //データクリア完了後の再度のアップロード処理
  private async void reupload_AfterDataClear()
  {
    // Runs after every clear command without being awaited. The run list is rebuilt by the
    // connection check and uploaded; if the check fails while online, the program switches to
    // offline, closes the port if it is open, and reloads each connected device's items with
    // "readall".
    _task.RunItemArr.Clear();
    if (await _task.Sendcomm.ConnectChkAsync(_task.ItemArr.ConnectItemArr))
    {
      _task._formSubDispUPDown.upload(_task.RunItemArr, true);
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online)
    {
      _task.ControlDisplay.OnlineStat = OnlineStatus._Offline;
      if ((_task.ACSCom is not null) && (_task.ComPortOpen))
      {
        _task.ACSCom.PortClose();
        _task.ComPortOpen = false;
      }

      foreach (ushort i in _task.ItemArr.ConnectItemArr.ToList())
      {
        _task.UpdateItemCommon(i, "readall");
      }
    }

  }

  /// <summary>
  /// Sends the data-clear write to one device and returns true on any failure. The address comes
  /// from GetEqAddr and is upper-cased except under the operator protocol; the object code is the
  /// first 4 characters of _task.add_DataClear.
  /// </summary>
  private bool DataClearError(ushort InstrumentNo)
  {
    bool ErrorFlg = false;



    try
    {
      string CreatePcNumber;
      ushort InsNo;
      string Ad;
      string Do;
      string ExOut;
      ushort Length;
      int TimeOutBackUp;

      InsNo = InstrumentNo;
      CreatePcNumber = "0001";
      Do = _task.add_DataClear.Substring(0, 4);
      Length = 0;

      _task.ComPortOpen = false;

      Ad = _task.Sendcomm.GetEqAddr(InsNo);
      if (_task.Com.Protocol != ProtocolType._OperatorProtocol) Ad = Ad.ToUpper();

      // With Length 0, pcno becomes "0001" and buyte "02"; a Length of 9 would give "000a" and
      // "14", in lower-case hex.
      string pcno = string.Format("{0:x4}", Length + 1);
      string buyte = string.Format("{0:x2}", 2 * (Length + 1));

      //送信と同時に表示更新前にComPort設定を戻す
      TimeOutBackUp = _task.ACSCom.TimeOut;

      // The port timeout is raised to 1000 plus DeviceTimeout for this write and put back to the
      // saved value once ComErrMk has classified the reply.
      _task.ACSCom.TimeOut = 1000 + _task.DeviceTimeout;
      ExOut = _task.Sendcomm.WriteDT(Ad, Do, CreatePcNumber, pcno, buyte, 3);

      // Any result other than _OK is an error; _NonRespon and the remaining results are handled
      // identically.
      Ecst ret = _task.Sendcomm.ComErrMk(InsNo, ExOut);
      if (ret is Ecst._OK)
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;
      }
      else if (ret is Ecst._NonRespon)
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;

        ErrorFlg = true;
      }
      else
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;

        ErrorFlg = true;
      }
    }
    catch (Exception ex)
    {
      ErrorFlg = true;

      return ErrorFlg;
    }

    return ErrorFlg;
  }

  /// <summary>
  /// Clears programs on every device in RunItemArr after confirmation, in list order. Unlike
  /// DataClearAll, any ProgramClear failure counts as an error, with no further communication
  /// check.
  /// </summary>
  [RelayCommand]
  private async void DataClearAll_Program()
  {
    // タイトル
    string? szTitle = ConsoleApp.Properties.Resources.msg000;

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Count > 0)
    {
      string? szMessageText = ConsoleApp.Properties.Resources.msg169;

      if (MessageBox.Show(szMessageText, szTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // 定周期読込みを終了
        await _task.TaskRegularReadingEnd();


        bool ErrorFlg = false;

        for (int i = 0; i < _task.RunItemArr.Count; i++)
        {
          if (ProgramClear(_task.RunItemArr[i]))
          {
            ErrorFlg = true;
          }
        }

        if (!ErrorFlg)
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg170, szTitle);
        }
        else
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg171, szTitle);
        }

        // 再アップロード
        reupload_AfterDataClear();
      }
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Count == 0)
    {
      System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg195, szTitle);
    }
  }

  /// <summary>
  /// Single-device program clear; the device must be in RunItemArr, otherwise a message naming its
  /// number is shown.
  /// </summary>
  [RelayCommand]
  private async void DataClearItem_Program(object item)
  {
    // タイトル
    string? szTitle = ConsoleApp.Properties.Resources.msg000;

    ushort InsNo;

    if (item is ushort temp1)
    {
      InsNo = temp1;
    }
    else
    {
      return;
    }

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Contains(InsNo))
    {
      string? szMessageText = ConsoleApp.Properties.Resources.msg169;

      if (MessageBox.Show(szMessageText, szTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // 定周期読込みを終了
        await _task.TaskRegularReadingEnd();

        // 本処理
        if (!ProgramClear(InsNo))
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg170, szTitle);
        }
        else
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg171, szTitle);
        }

        // 再アップロード
        reupload_AfterDataClear();
      }
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && !_task.RunItemArr.Contains(InsNo))
    {
      System.Windows.MessageBox.Show(string.Format(ConsoleApp.Properties.Resources.msg193, InsNo), szTitle);
    }
  }

  /// <summary>
  /// Same write as DataClearError, with the object code taken from the first 4 characters of
  /// add_DataClearProg; returns true on any result other than _OK.
  /// </summary>
  private bool ProgramClear(ushort InstrumentNo)
  {
    bool ErrorFlg = false;



    try
    {
      string CreatePcNumber;
      ushort InsNo;
      string Ad;
      string Do;
      string ExOut;
      ushort Length;
      int TimeOutBackUp;

      InsNo = InstrumentNo;
      CreatePcNumber = "0001";
      Do = _task.add_DataClearProg.Substring(0, 4);
      Length = 0;

      _task.ComPortOpen = false;

      Ad = _task.Sendcomm.GetEqAddr(InsNo);
      if (_task.Com.Protocol != ProtocolType._OperatorProtocol) Ad = Ad.ToUpper();

      string pcno = string.Format("{0:x4}", Length + 1);
      string buyte = string.Format("{0:x2}", 2 * (Length + 1));

      //送信と同時に表示更新前にComPort設定を戻す
      TimeOutBackUp = _task.ACSCom.TimeOut;

      _task.ACSCom.TimeOut = 1000 + _task.DeviceTimeout;
      ExOut = _task.Sendcomm.WriteDT(Ad, Do, CreatePcNumber, pcno, buyte, 3);

      Ecst ret = _task.Sendcomm.ComErrMk(InsNo, ExOut);
      if (ret is Ecst._OK)
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;
      }
      else
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;

        ErrorFlg = true;
      }
    }
    catch (Exception ex)
    {
      // ProgramClear, ErrorClear and DataClearError return true when an exception occurs.
      ErrorFlg = true;
      return ErrorFlg;
    }

    return ErrorFlg;
  }

  /// <summary>
  /// Error-item clear over every device in RunItemArr, following the same flow as
  /// DataClearAll_Program.
  /// </summary>
  [RelayCommand]
  private async void DataClearAll_ErrorItem()
  {
    // タイトル
    string? szTitle = ConsoleApp.Properties.Resources.msg000;

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Count > 0)
    {
      string? szMessageText = ConsoleApp.Properties.Resources.msg172;

      if (MessageBox.Show(szMessageText, szTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // 定周期読込みを終了
        await _task.TaskRegularReadingEnd();

        bool ErrorFlg = false;

        for (int i = 0; i < _task.RunItemArr.Count; i++)
        {
          if (ErrorClear(_task.RunItemArr[i]))
          {
            ErrorFlg = true;
          }
        }

        if (!ErrorFlg)
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg173, szTitle);
        }
        else
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg174, szTitle);
        }

        // 再アップロード
        reupload_AfterDataClear();
      }
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Count == 0)
    {
      System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg196, szTitle);
    }
  }

  /// <summary>
  /// Single-device error-item clear; the device must be in RunItemArr, otherwise a message naming
  /// its number is shown.
  /// </summary>
  [RelayCommand]
  private async void DataClearItem_ErrorItem(object item)
  {
    // タイトル
    string? szTitle = ConsoleApp.Properties.Resources.msg000;

    ushort InsNo;

    if (item is ushort temp1)
    {
      InsNo = temp1;
    }
    else
    {
      return;
    }

    if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && _task.RunItemArr.Contains(InsNo))
    {
      string? szMessageText = ConsoleApp.Properties.Resources.msg172;

      if (MessageBox.Show(szMessageText, szTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        // 定周期読込みを終了
        await _task.TaskRegularReadingEnd();

        // 本処理
        if (!ErrorClear(InsNo))
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg173, szTitle);
        }
        else
        {
          System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg174, szTitle);
        }

        // 再アップロード
        reupload_AfterDataClear();
      }
    }
    else if (_task.ControlDisplay.OnlineStat == OnlineStatus._Online
      && !_task.RunItemArr.Contains(InsNo))
    {
      System.Windows.MessageBox.Show(string.Format(ConsoleApp.Properties.Resources.msg194, InsNo), szTitle);
    }
  }

  /// <summary>
  /// Sends the error clear to one device and returns true on failure. It uses fixed strings and
  /// passes them to WriteDT in a different order from the other two clear methods: "0000" goes in
  /// the second position and the fixed code in the third.
  /// </summary>
  private bool ErrorClear(ushort InstrumentNo)
  {
    bool ErrorFlg = false;

    try
    {
      ushort InsNo;
      string Ad;
      string Do;
      string ExOut;
      ushort Length;
      string DataCnt;

      int TimeOutBackUp;

      InsNo = InstrumentNo;
      Do = "5933";
      Length = 0;
      DataCnt = "0000";

      _task.ComPortOpen = false;

      Ad = _task.Sendcomm.GetEqAddr(InsNo);
      if (_task.Com.Protocol != ProtocolType._OperatorProtocol) Ad = Ad.ToUpper();

      string pcno = string.Format("{0:x4}", Length + 1);
      string buyte = string.Format("{0:x2}", 2 * (Length + 1));
      //送信と同時に表示更新前にComPort設定を戻す
      TimeOutBackUp = _task.ACSCom.TimeOut;

      _task.ACSCom.TimeOut = 1000 + _task.DeviceTimeout;
      ExOut = _task.Sendcomm.WriteDT(Ad, DataCnt, Do, pcno, buyte, 3);

      Ecst ret = _task.Sendcomm.ComErrMk(InsNo, ExOut);
      if (ret is Ecst._OK)
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;
      }
      else
      {
        _task.ACSCom.TimeOut = TimeOutBackUp;

        ErrorFlg = true;
      }
    }
    catch (Exception ex)
    {
      ErrorFlg = true;
      return ErrorFlg;
    }

    return ErrorFlg;
  }

  #endregion

  #region 全データ一括報告出力

  // 全データ一括報告出力
  [RelayCommand]
  private async void AllDataReport()
  {
    // With no connected device this is 0. It only uses that number as a placeholder,
    // because the all-devices path ignores InsNo.
    var InsNo = _task.ItemArr.ConnectItemArr.FirstOrDefault();

    // The all-devices flag makes the module ignore InsNo and walk every connected device.
    AllDataReportOneDeviceModule(InsNo, true);
  }

  [RelayCommand]
  private async void AllDataReportOneDevice(object item)
  {
    ushort InsNo;
    if (item is ushort temp1)
    {
      InsNo = temp1;
    }
    else
    {
      return;
    }

    AllDataReportOneDeviceModule(InsNo, false);
  }

  /// <summary>
  /// 全データ一括報告出力本処理
  /// </summary>
  /// <param name="InsNo"></param>
  /// <param name="AllInsFlg"></param>
  private void AllDataReportOneDeviceModule(ushort InsNo, bool AllInsFlg)
  {
    // Collects report rows, renders them to PDF with the AllDataReport.rdlc definition from the
    // application folder, saves the PDF in a Report folder under Documents and opens it with the
    // shell's default handler. Any exception, such as a missing folder or report file, ends the
    // method with nothing shown.
    try
    {
      string lang = "en";

      List<Class.DataForReport> TestTable = [];
      List<Class.DataForReport> TableBackup = [];

      TableBackup.Clear();
      // CreateDataForOneDevice appends into TableBackup and returns that same list, so after the
      // loop TestTable holds the rows of every connected device in order, not only the last
      // device's rows.
      if (AllInsFlg)
      {
        for (ushort j = 0; j < _task.ItemArr.ConnectItemArr.Count; ++j)
        {
          TestTable = CreateDataForOneDevice(_task.ItemArr.ConnectItemArr[j], TableBackup);
        }
      }
      else
      {
        TestTable = CreateDataForOneDevice(InsNo, TableBackup);
      }


      // Create an instance of LocalReport
      Microsoft.Reporting.NETCore.LocalReport report = new();
      // Load the RDLC report definition
      using (FileStream reportStream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Reports", "AllDataReport.rdlc")))
      {
        report.LoadReportDefinition(reportStream);
      }
      // Create a data source and set it to the report
      report.DataSources.Add(new Microsoft.Reporting.NETCore.ReportDataSource("DataSet1", TestTable));

      // Bind the data to the report
      report.SetParameters(new Microsoft.Reporting.NETCore.ReportParameter("CompanyName", Properties.Resources.formAllDataReport_01),
      new Microsoft.Reporting.NETCore.ReportParameter("Address", Properties.Resources.formAllDataReport_02),
      new Microsoft.Reporting.NETCore.ReportParameter("Tel", Properties.Resources.formAllDataReport_03),
      new Microsoft.Reporting.NETCore.ReportParameter("Header", Properties.Resources.formAllDataReport_04),
      new Microsoft.Reporting.NETCore.ReportParameter("Title", Properties.Resources.formAllDataReport_10),
      new Microsoft.Reporting.NETCore.ReportParameter("Koumoku", Properties.Resources.formAllDataReport_06),
      new Microsoft.Reporting.NETCore.ReportParameter("SetData", Properties.Resources.formAllDataReport_07),
      new Microsoft.Reporting.NETCore.ReportParameter("TaniT", Properties.Resources.formAllDataReport_08),
      new Microsoft.Reporting.NETCore.ReportParameter("Day", DateTime.Today.ToLongDateString()),
      new Microsoft.Reporting.NETCore.ReportParameter("Lang", lang));


      // Render the report to a PDF file
      byte[] pdfBytes = report.Render("PDF");
      // The target folder is not created here, so File.WriteAllBytes succeeds only if it already
      // exists; an existing report file is overwritten.
      string savePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
      savePath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(savePath, "SAMPLE VENDOR"), "SWC-ACS201M_V201"), "Report"), "ReportAllData.pdf");
      // save PDF file locally
      File.WriteAllBytes(savePath, pdfBytes);

      // Open with Default PDF Reader
      Process.Start(new ProcessStartInfo { FileName = savePath, UseShellExecute = true });
    }
    catch (Exception ex)
    {
    }
  }

  /// <summary>
  /// Appends one row per visible item of device InsNo to lstItems and returns that same list. It
  /// walks groups, their branches (mapped to a branch index), and each branch's rows and columns;
  /// multi-column branches are walked column by column, so their rows come out column-major, while
  /// single-column branches use column 0. Keys missing from either lookup table are skipped.
  /// </summary>
  private List<Class.DataForReport> CreateDataForOneDevice(ushort InsNo, List<Class.DataForReport> lstItems)
  {
    List<Class.DataForReport> lstItemsTemp = [];
    ushort BranchNo;
    string dic, dicKeyBranch;
    {
      Class.DataForReport testItem = new();
      for (ushort GroupNo = 0; GroupNo < _task.GroupCount; GroupNo++)
      {
        for (ushort BrachNumber = 0; BrachNumber < _task.BranchNoInGroup[GroupNo]; BrachNumber++)
        {
          BranchNo = _task.GetIndexofBranchForTreeView(GroupNo, BrachNumber);
          if (_task.ColNoInBranch[BranchNo] > 1)
          {
            for (ushort ColNumber = 0; ColNumber < _task.ColNoInBranch[BranchNo]; ColNumber++)
            {
              for (ushort RowNumber = 0; RowNumber < _task.RowNoInBranch[BranchNo]; RowNumber++)
              {
                Item_AddrInstruNo parItem = new();
                dicKeyBranch = Common.GetDicKey_InsGroupBranchRowCol(InsNo, GroupNo, BrachNumber, RowNumber, ColNumber);

                if (_task.InstruAddNo_InsGrBrRowCol.ContainsKey(dicKeyBranch))
                {
                  parItem = _task.InstruAddNo_InsGrBrRowCol[dicKeyBranch];

                  dic = Common.GetDicKey(parItem.InstrumentNo, parItem.AddressNo);
                  if (_task.ItemCommon.ContainsKey(dic) && _task.ItemCommon[dic].Visible)
                  {
                    testItem = new Class.DataForReport
                    {
                      ProductId = string.Format(Properties.Resources.formAllDataReport_11, InsNo),
                      ParaName = _task.ItemCommon[dic].Name,
                      ParaSet = _task.ItemCommon[dic].DisplayValue,
                      Tani = _task.ItemCommon[dic].Unit
                    };

                    lstItems.Add(testItem);
                  }
                }
              }
            }
          }
          else
          {
            for (ushort RowNumber = 0; RowNumber < _task.RowNoInBranch[BranchNo]; RowNumber++)
            {
              Item_AddrInstruNo parItem = new();
              dicKeyBranch = Common.GetDicKey_InsGroupBranchRowCol(InsNo, GroupNo, BrachNumber, RowNumber, 0);
              if (_task.InstruAddNo_InsGrBrRowCol.ContainsKey(dicKeyBranch))
              {
                parItem = _task.InstruAddNo_InsGrBrRowCol[dicKeyBranch];

                dic = Common.GetDicKey(parItem.InstrumentNo, parItem.AddressNo);
                if (_task.ItemCommon.ContainsKey(dic) && _task.ItemCommon[dic].Visible)
                {
                  testItem = new Class.DataForReport
                  {
                    ProductId = string.Format(Properties.Resources.formAllDataReport_11, InsNo),
                    ParaName = _task.ItemCommon[dic].Name,
                    ParaSet = _task.ItemCommon[dic].DisplayValue,
                    Tani = _task.ItemCommon[dic].Unit
                  };
                  lstItems.Add(testItem);
                }
              }
            }
          }
        }
      }
    }

    return lstItems;
  }

  #endregion


  #region DataGrid Update
  /// <summary>
  /// Refreshes the device-number lists. Protocol value 0 numbers devices 0 to 94 and any other
  /// protocol 1 to 95; DeviceSelectNoList stores the combo index, so under a 1-based protocol
  /// device 5 is stored as 4. Any exception ends the refresh without a message.
  /// </summary>
  public void UpdateInstrumentNoCmb()
  {
    try
    {
      if (_task.SifForm != null)
      {
        if (_task.Com.Protocol == 0)
        {
          _task.SifForm.proSif.ViewModel.ProtocolTalvilioFlg = true;
        }
        else
        {
          _task.SifForm.proSif.ViewModel.ProtocolTalvilioFlg = false;
        }

        // Invoke runs the block synchronously on the SIF window's thread;
        // ChangeInstrumentNoCollectFlg is held true only around the list update.
        _task.SifForm.Dispatcher.Invoke(() =>
            {
              _task.SifForm.proSif.ViewModel.ChangeInstrumentNoCollectFlg = true;
              _task.SifForm.proSif.ViewModel.UpdateInstrumentNoListCmbCommand.Execute(false);
              _task.SifForm.proSif.ViewModel.ChangeInstrumentNoCollectFlg = false;
            }
        );
      }

      if (_task.Com.Protocol == 0)
      {
        // The lists are rebuilt inside Application.Current.Dispatcher.Invoke, which runs the block
        // synchronously on the UI thread.
        Application.Current.Dispatcher.Invoke(() =>
        {
          // 機器Noのヘッダーリストを順番に作成
          _task.DeviceNumberHeaderList = new ObservableCollection<string>(
            Enumerable.Range(0, 95).Select(i => $" {ConsoleApp.Properties.Resources.MainForm_024} {i}")
          );
          DeviceNoList = _task.DeviceNumberHeaderList;
          DGComboDisplayList.Clear();
          foreach (int i in Enumerable.Range(0, 95))
          {
            DGComboDisplayList.Add(new InstrumentProxy((ushort)i, _task.CommunicationErrors));
          }

          for(int k = 0; k < _task.ItemArr.ConnectItemArr.Count; k++)
          {
            DeviceSelectNoList[k] = _task.ItemArr.ConnectItemArr[k];
          }
        });
      }
      else
      {
        Application.Current.Dispatcher.Invoke(() =>
        {
          _task.DeviceNumberHeaderList = new ObservableCollection<string>(
            Enumerable.Range(1, 95).Select(i => $" {ConsoleApp.Properties.Resources.MainForm_024} {i}")
          ); 
          DeviceNoList = _task.DeviceNumberHeaderList;
          DGComboDisplayList.Clear();
          foreach (int i in Enumerable.Range(1, 95))
          {
            DGComboDisplayList.Add(new InstrumentProxy((ushort)i, _task.CommunicationErrors));
          }

          for(int k = 0; k< _task.ItemArr.ConnectItemArr.Count; k++)
          {
            DeviceSelectNoList[k] = (ushort)(_task.ItemArr.ConnectItemArr[k] - 1);
          }
        });
      }
    }
    catch (Exception ex)
    {

    }
  }


  /// <summary>
  /// 通信エラー情報の初期化
  /// </summary>
  [RelayCommand]
  public void InitComErrorStatus(CommunicationError comErrorIns)
  {
    // Appends without checking for duplicates, and does nothing when ComErrorItems is null.
    ComErrorItems?.Add(comErrorIns);
  }


  /// <summary>
  /// 設定値の入力画面またはステータスフラグ画面を表示
  /// </summary>
  [RelayCommand]
  public void ShowTenKey(object sender)
  {
    // The direct cast below requires sender to be an ItemCommonInfo.
    if (sender == null)
      return;

    _ = (sender as ComboBox)?.DataContext as ItemCommonInfo;

    ItemCommonInfo item = new();
    item = (ItemCommonInfo)sender;


    // The item's explanation is shown before deciding what to open.
    KmkExplainText = item.Explanation;

    // Writable items (ReadWriteProperty other than 1) open value entry: ValueType 7 goes through
    // the high/low 32-bit setter, everything else through SettingProcValue. Read-only items only
    // react when ValueType is 9 and the program is online, which opens the status flag window.
    if (item.ReadWriteProperty != 1)
    {
      if (item.ValueType == 7)
      {
        _task.SettingProcHighLowUnit32Value(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.Unit);
      }
      else
      {
        _task.SettingProcValue(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.Unit);
      }
    }
    else
    {
      if (item.ValueType == 9 && _task.ControlDisplay.OnlineStat == OnlineStatus._Online)//Statusのみ
      {
        // Tag：新規ウィンドウを表示
        if (_task._formStatusFlag.Visibility == Visibility.Collapsed || _task._formStatusFlag.Visibility == Visibility.Hidden)
        {

          // The window's device selector is zero-based, so under a protocol other than 0 the
          // 1-based device number is reduced by 1.
          if (_task.Com.Protocol == 0)
          {
            _task._formStatusFlag.ViewModel.InstrumentNoCbx = item.Instrument;
          }
          else
          {
            _task._formStatusFlag.ViewModel.InstrumentNoCbx = (ushort)(item.Instrument - 1);
          }

          // Binds the three status flag items whose addresses are in StatusFlgAdd[0] to
          // StatusFlgAdd[2] for this device, and refreshes their bit display.
          for (ushort i = 0; i < 3; i++)
          {
            string tempstr = Common.GetDicKey(item.Instrument, _task.StatusFlgAdd[i]);
            _task._formStatusFlag.ViewModel.StatusFlagItems[i].InstrumentNo = item.Instrument;
            _task._formStatusFlag.ViewModel.StatusFlagItems[i].Flag = _task.ItemCommon[Common.GetDicKey(item.Instrument, _task.StatusFlgAdd[i])];
            _task._formStatusFlag!.ViewModel.UpdateBitStatusFlg(i);
          }

          // Deferred to ApplicationIdle, so it runs after pending higher-priority dispatcher work;
          // the main window is activated last, so it keeps focus while the flag window is shown.
          Application.Current.Dispatcher.BeginInvoke(() =>
          {
            _task._formStatusFlag.Owner = Application.Current.MainWindow;
            _task._formStatusFlag.UpdateStatusDeviceCbxList(item.Instrument, true);
            _task._formStatusFlag.Show();
            _task._formStatusFlag.WindowState = WindowState.Normal; // ウィンドウを通常状態にする
            _task._formStatusFlag.Activate();
            Application.Current.MainWindow?.Activate();
          }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
        else
        {

          // The window is already visible: the same flag binding and refresh run, but
          // InstrumentNoCbx is not changed here.
          for (ushort i = 0; i < 3; i++)
          {
            string tempstr = Common.GetDicKey(item.Instrument, _task.StatusFlgAdd[i]);
            _task._formStatusFlag.ViewModel.StatusFlagItems[i].InstrumentNo = item.Instrument;
            _task._formStatusFlag.ViewModel.StatusFlagItems[i].Flag = _task.ItemCommon[Common.GetDicKey(item.Instrument, _task.StatusFlgAdd[i])];
            _task._formStatusFlag!.ViewModel.UpdateBitStatusFlg(i);
          }

          Application.Current.Dispatcher.BeginInvoke(() =>
          {
            _task._formStatusFlag.Owner = Application.Current.MainWindow;
            _task._formStatusFlag.UpdateStatusDeviceCbxList(item.Instrument, true);
            _task._formStatusFlag.Show();
            _task._formStatusFlag.WindowState = WindowState.Normal; // ウィンドウを通常状態にする
            _task._formStatusFlag.Activate();
            Application.Current.MainWindow?.Activate();
          }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

      }
    }
  }
  #endregion

  #region  コンボボックスイベントロジック
  [RelayCommand]
  private void ComboboxSelectChange(object sender)
  {
    var name = sender.GetType().Name;

    ItemCommonInfo item = new();
    item = (ItemCommonInfo)sender;

    // The cast requires sender to be an ItemCommonInfo; its current Value is forwarded together
    // with its address and type.
    _task.CmbSelectChanged(item.Instrument, item.Address, item.Value, item.ValueType);
  }

  #endregion

  #region  データグリッドの入力内容制限ロジック
  [RelayCommand]
  private void DGTextBoxKeyUp(object sender)
  {
  }

  /// <summary>
  /// データグリッドの文字入力のセキュリティ設定（入力内容を制限する）
  /// </summary>
  /// <param name="e"></param>
  [RelayCommand]
  private void DGPreviewTextInput(TextCompositionEventArgs e)
  {
    // Tag：不正な文字を入力させない。
    e.Handled = !e.Text.Any(x => char.IsDigit(x) || ':'.Equals(x)
                                                 || '-'.Equals(x) || '.'.Equals(x));
  }

  #endregion


  #region データグリッドの入力内容更新ロジック
  /// <summary>
  /// Checks and sends an edited grid cell when it loses focus. Only writable items of the selected
  /// group and branch are handled, and empty text restores the display. Numbers are scaled by
  /// 10^DecimalPoint, checked against MinValue and MaxValue in those raw units and sent only when
  /// they differ from Value; out-of-range or unreadable input shows a message and restores the
  /// text.
  /// </summary>
  [RelayCommand]
  private void DGTextBoxLostFocus(object sender)
  {
    if (sender == null)
      return;

    if (sender is not ItemCommonInfo)
      return;

    double tmp;
    double tmpdbl;
    string strTmpdata;

    ItemCommonInfo item = new();
    item = (ItemCommonInfo)sender;

    //・選択されたInstrumentNoで表示されているものだけ更新
    if (item.GroupNumber == GroupIndexSelect && item.BranchNumber == BranchIndexSelect)
    {
      // ・ReadOnly以外を更新：アドレスRead、アドレスWrite型
      if (item.ReadWriteProperty != 1)
      {
        //表示している時
        if (item.DisplayValue != "")
        {
          // The text for the current value is computed before anything changes; it is used only
          // when the entry equals Value, to put the typed text back into the standard format.
          strTmpdata = _task.MakeText(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.ReadWriteProperty);

          {
            if (double.TryParse(item.DisplayValue, out double tmp1))
            {
              tmpdbl = tmp1;

              // Example: "12.3" with DecimalPoint 1 becomes 123, the unit that Value, MinValue and
              // MaxValue use.
              tmpdbl *= System.Math.Pow(10, item.DecimalPoint);
              tmpdbl = System.Math.Round(tmpdbl);

              if (item.Value != tmpdbl)
              {
                if (tmpdbl > item.MaxValue || tmpdbl < item.MinValue) // Error value
                {
                  System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg_invalidvalue, ConsoleApp.Properties.Resources.msg000,
                                              MessageBoxButton.OK);
                  MakeDisplayValue(item);
                  return;
                }

                // The scaled value was rounded to the nearest integer, so "0.29" with DecimalPoint 2
                // is sent as 29, not 28. A half goes to the even side: "1.25" with DecimalPoint 1
                // becomes 12.5, which is sent as 12.
                _ = _task.OneItemCommonChange(item.Instrument, item.Address, (long)tmpdbl);
              }
              else if (strTmpdata != item.DisplayValue)
              {
                item.DisplayValue = strTmpdata;
              }
            }
            else if (item.ValueType == 3) // 時間設定
            {
              //入力停止設定時など
              if (item.DisplayValue == "----" || item.DisplayValue == "--:--" || item.DisplayValue == "-:-"
                || item.DisplayValue == "-:--" || item.DisplayValue == "--:-")
              {
                // Each dash pattern means the value -1: it is sent when Value differs and -1 is
                // within range, and the text is then normalised to "----"; an out-of-range -1
                // shows the error instead.
                tmpdbl = -1;
                if (item.Value != tmpdbl)
                {
                  //はみ出るとバイナリが入る可能性があるので
                  if (tmpdbl > item.MaxValue || tmpdbl < item.MinValue) // Error value
                  {
                    System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg_invalidvalue, ConsoleApp.Properties.Resources.msg000,
                                                MessageBoxButton.OK);
                    MakeDisplayValue(item);
                    return;
                  }

                  _ = _task.OneItemCommonChange(item.Instrument, item.Address, (long)tmpdbl);
                }

                if (item.DisplayValue != "----")
                {
                  item.DisplayValue = "----";
                }
              }
              else
              {
                // Time text needs exactly one ':'. CheckTimeData returns its position, or 0 for
                // none or several, which is rejected as an error. For example "2:30" gives
                // position 2, and GetTimeData then returns 150.
                ushort idxdlmt = CheckTimeData(item.DisplayValue);
                if (idxdlmt > 0)
                {
                  tmpdbl = GetTimeData(item.DisplayValue, idxdlmt);
                  if (item.Value != tmpdbl)
                  {
                    //はみ出るとバイナリが入る可能性があるので
                    if (tmpdbl > item.MaxValue || tmpdbl < item.MinValue) // Error value
                    {
                      System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg_invalidvalue, ConsoleApp.Properties.Resources.msg000,
                                                  MessageBoxButton.OK);
                      MakeDisplayValue(item);
                      return;
                    }

                    _ = _task.OneItemCommonChange(item.Instrument, item.Address, (long)tmpdbl);
                  }
                }
                else
                {
                  _ = MessageBox.Show(ConsoleApp.Properties.Resources.msg_errorvalue01, ConsoleApp.Properties.Resources.msg000,
                                              MessageBoxButton.OK);
                  MakeDisplayValue(item);
                  return;
                }
              }
            }
            else
            {
              // Text that is neither a number nor, for ValueType 3, a time is rejected.
              _ = System.Windows.MessageBox.Show(ConsoleApp.Properties.Resources.msg_errorvalue01, ConsoleApp.Properties.Resources.msg000,
                                              MessageBoxButton.OK);
              MakeDisplayValue(item);
              return;
            }
          }
        }
        else
        {
          // Empty text is not sent; the display is rebuilt from the stored value.
          MakeDisplayValue(item);
        }
      }
    }
  }

  /// <summary>
  /// Returns the position of the only ':' in strdata, counting from 1 as the loop does, or 0 when
  /// there is none or more than one. For example "12:05" gives 3, while "1205" and "1:2:3" give 0.
  /// </summary>
  public ushort CheckTimeData(string strdata)
  {
    string strdlmt = ":";
    ushort IdxConut = 0;
    ushort Idxdlmt = 0;

    for (ushort i = 1; i <= strdata.Length; ++i)
    {
      if (API.Mid(strdata, i, 1) == strdlmt)
      {
        ++IdxConut;
        Idxdlmt = i;
      }
    }

    if (IdxConut > 1)//ERR
      return 0;
    else
      return Idxdlmt;

  }

  /// <summary>
  /// Converts the text around the ':' at index into one number: the part before is multiplied by 60
  /// and the part after is added. ":30" gives 30, "5:" gives 300, "--:30" gives 30, "5:--" gives
  /// 300 and "2:30" gives 150. A part that does not parse adds nothing, and when the part before
  /// fails the part after is ignored too, so the result is 0.
  /// </summary>
  public double GetTimeData(string strdata, ushort index)
  {
    double retdata = 0;

    if (index == 1)
    {
      string strAfter;
      strAfter = API.Right(strdata, strdata.Length - index);
      if (double.TryParse(strAfter, out double tmpAfter))
      {
        retdata = tmpAfter;
      }
    }
    else if (index == strdata.Length)
    {
      string strBefore;
      strBefore = API.Left(strdata, index - 1);
      if (double.TryParse(strBefore, out double tmpBefore))
      {
        retdata = tmpBefore * 60;
      }
    }
    else
    {
      string strBefore, strAfter;
      strBefore = API.Left(strdata, index - 1);
      strAfter = API.Right(strdata, strdata.Length - index);
      if (strBefore == "-" || strBefore == "--")
      {
        if (double.TryParse(strAfter, out double tmpAfter))
        {
          retdata = tmpAfter;
        }
      }
      else if (strAfter == "-" || strAfter == "--")
      {
        if (double.TryParse(strBefore, out double tmpBefore))
        {
          retdata = tmpBefore * 60;
        }
      }
      else
      {
        if (double.TryParse(strBefore, out double tmpBefore))
        {
          retdata = tmpBefore * 60;
          if (double.TryParse(strAfter, out double tmpAfter))
          {
            retdata = retdata + tmpAfter;
          }
        }
      }
    }

    return retdata;
  }

  //Tag: データグリッド表示処理
  public void MakeDisplayValue(ItemCommonInfo item)
  {
    // ValueType 7 items are written by MakeDataTextHighLow through the dictionary key; all other
    // types get their text from MakeText.
    if (item.ValueType == 7)
    {
      _task.MakeDataTextHighLow(item, Common.GetDicKey(item.Instrument, item.Address));
    }
    else
    {
      item.DisplayValue = _task.MakeText(item.Instrument, item.Address, item.Value, item.ValueType, item.DecimalPoint, item.ReadWriteProperty);
    }
  }
  #endregion

  #region  データグリッドのコンボボックスイベントロジック
  /// <summary>
  /// Maps the chosen text to its position in Itemlist and sends that position as the new value.
  /// Example: Itemlist ["OFF", "ON"] with DisplayValue "ON" gives 1. Nothing is sent when Value is
  /// already 1, when the text is not in the list, when the list is empty, or when the item is
  /// outside the selected group and branch.
  /// </summary>
  [RelayCommand]
  private void DGComboboxSelectChanged(object sender)
  {
    if (sender is not null)
    {
      if (sender is not ItemCommonInfo)
      {
        return;
      }

      ushort InsNo, item_current;
      string Add, dic;

      ItemCommonInfo item = new();
      item = (ItemCommonInfo)sender;

      ushort itemResult = 0;
      if (item.Itemlist.Count > 0)
      {
        //Tag：選択リストから表示中の文字列の位置を取得
        for (ushort itemcount = 0; itemcount < item.Itemlist.Count; itemcount++)
        {

          //Tag： 表示内容が選択リストに存在する場合
          if (item.DisplayValue == item.Itemlist[itemcount])
          {
            //このとき選択リストのアイテム番号を保管
            itemResult = itemcount;
            break;
          }
          else
          {
            //Tag： 一番最後まで選択リストのアイテムにマッチしない場合は処理しない
            if (itemcount == item.Itemlist.Count - 1)
            {
              return;
            }
          }
        }
      }
      else
      {
        return;
      }

      //・選択されたInstrumentNoで表示されているものだけ更新
      if (item.GroupNumber == GroupIndexSelect && item.BranchNumber == BranchIndexSelect && item.Value != itemResult)
      {
        InsNo = item.Instrument;
        Add = item.Address;
        dic = Common.GetDicKey(InsNo, Add);
        KmkExplainText = item.Explanation;

        //Tag：通信処理を実行
        _task.OneItemCommonChange(InsNo, Add, itemResult);

        // The dictionary entry's text is then rebuilt from its Itemlist at the index that
        // item.Value holds at this point.
        _task.ItemCommon[dic].DisplayValue = _task.ItemCommon[dic].Itemlist[(int)item.Value];
      }
    }
  }
  #endregion

  #region データグリッドのToggle表示
  /// <summary>
  /// Toggles the details section of the row containing the clicked element and keeps the header
  /// toggle's check mark matching it.
  /// </summary>
  [RelayCommand]
  private void DGHeaderRowToggleButtonClick(RoutedEventArgs e)
  {
    DependencyObject dep = (DependencyObject)e.OriginalSource;

    // Walks up the visual tree from the click source until a DataGridRow or the root is reached.
    while ((dep is not DataGridRow) && (dep != null))
    {
      dep = VisualTreeHelper.GetParent(dep);
    }

    if (dep is DataGridRow rowitem)
    {
      if (rowitem.DetailsVisibility == Visibility.Collapsed)
      {
        rowitem.DetailsVisibility = Visibility.Visible;
      }
      else
      {
        rowitem.DetailsVisibility = Visibility.Collapsed;
      }

      // ToggleButton顕示更新
      var toggle = GetTemplateChildByName(rowitem, "RowHeaderToggleButton") as ToggleButton;
      // The toggle is found by name anywhere inside the row's visual tree; when it is not found,
      // only the details visibility changes.
      if (toggle != null)
      {
        if (rowitem.DetailsVisibility == Visibility.Visible)
        {
          toggle.IsChecked = true;
        }
        else
        {
          toggle.IsChecked = false;
        }
      }

    }
  }

  /// <summary>
  /// Fills a row's nested RowDetailGrid. The row item's Value is read as a 0-based block or step
  /// number n, and its Name decides which: formError_06 followed by n+1 shows the 8 parameters of
  /// PID block n, and formError_08 followed by n+1 shows step n's parameter from each of the 4
  /// program channels. Example: Value 2 with the name formError_06 + "3" shows PidBlockItem[2].
  /// </summary>
  [RelayCommand]
  private void RowDetailGridLoadingRowDetails(DataGridRowDetailsEventArgs e)
  {
    // データグリッドの行詳細が表示されるごとに実行するイベント

    var GridItem = e.DetailsElement.FindName("RowDetailGrid") as DataGrid;

    if (GridItem is not null)
    {

      var item = e.DetailsElement.DataContext as ItemCommonInfo;


      if (item != null)
      {

        long Block_Step_Number = item.Value;
        if (Block_Step_Number >= 0 && MonitorItems is not null)
        {
          #region PID ブロック

          if (item.Name.Equals(Properties.Resources.formError_06 + (Block_Step_Number + 1).ToString()))
          {
            var PID_Item = MonitorItems[item.Instrument].PidBlockItem;
            if (PID_Item is not null)
            {

              // n must be below 8 here, and below 16 for program steps.
              var tempPID = PID_Item[(ushort)Block_Step_Number];

              var pidPara = new ObservableCollection<ItemCommonInfo>
              {
                tempPID.ItemP,
                tempPID.ItemI,
                tempPID.ItemD,
                tempPID.ItemPb,
                tempPID.ItemIb,
                tempPID.ItemDb,
                tempPID.ItemRSET,
                tempPID.ItemPB
              };

              GridItem.ItemsSource = pidPara;
            }
          }
          #endregion
        }

        if (Block_Step_Number >= 0 && ProGraphItems is not null)
        {
          #region Pro Graph ブロック

          if (item.Name.Equals(Properties.Resources.formError_08 + (Block_Step_Number + 1).ToString()))
          {
            var proGraphItems = ProGraphItems[item.Instrument].ProComItems;
            if (proGraphItems is not null)
            {
              var proStepPara = new ObservableCollection<ItemCommonInfo>();
              foreach (var item2 in proGraphItems)
              {
                proStepPara.Add(item2.ProSteps[(ushort)Block_Step_Number].ItemPara);
              }
              GridItem.ItemsSource = proStepPara;

            }
          }
          #endregion
        }

      }
    }
  }

  /// <summary>
  /// Depth-first, pre-order search of the visual tree below parent: each child is tested before its
  /// own descendants, and the first element with the given name is returned, or null when none
  /// matches.
  /// </summary>
  public static FrameworkElement? GetTemplateChildByName(DependencyObject parent, string name)
  {
    int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
    for (int i = 0; i < childrenCount; i++)
    {
      var child = VisualTreeHelper.GetChild(parent, i);
      if (child is FrameworkElement element && element.Name == name)
      {
        return element as FrameworkElement;
      }

      var result = GetTemplateChildByName(child, name);
      if (result != null)
      {
        return result;
      }
    }
    return null;
  }

  #endregion

  /// <summary>
  /// Makes device newIns a copy of oldIns. For every address in ItemCommonBase, the type, access,
  /// unit, decimals, visibility, enable flag, range, list, default, value, text and explanation are
  /// copied; the tree and grid are then rebuilt with the old selection restored. Both devices must
  /// have entries for every base address.
  /// </summary>
  public void UpdateDataWhenChangeInstrument(ushort oldIns, ushort newIns)
  {

    string dicOld, dicNew;
    ushort num;

    // ItemCommonのコピー
    foreach (var item in _task.ItemCommonBase.Values.ToList())
    {
      dicOld = Common.GetDicKey(oldIns, item.Address);
      dicNew = Common.GetDicKey(newIns, item.Address);

      _task.ItemCommon[dicNew].ValueType = _task.ItemCommon[dicOld].ValueType;
      _task.ItemCommon[dicNew].ReadWriteProperty = _task.ItemCommon[dicOld].ReadWriteProperty;
      _task.ItemCommon[dicNew].Unit = _task.ItemCommon[dicOld].Unit;
      _task.ItemCommon[dicNew].DecimalPoint = _task.ItemCommon[dicOld].DecimalPoint;
      _task.ItemCommon[dicNew].Visible = _task.ItemCommon[dicOld].Visible;
      _task.ItemCommon[dicNew].Enable = _task.ItemCommon[dicOld].Enable;
      _task.ItemCommon[dicNew].MaxValue = _task.ItemCommon[dicOld].MaxValue;
      _task.ItemCommon[dicNew].MinValue = _task.ItemCommon[dicOld].MinValue;
      _task.ItemCommon[dicNew].Itemlist = _task.ItemCommon[dicOld].Itemlist;
      _task.ItemCommon[dicNew].DefaultValue = _task.ItemCommon[dicOld].DefaultValue;

      // UIデータ
      _task.ItemCommon[dicNew].Value = _task.ItemCommon[dicOld].Value;
      _task.ItemCommon[dicNew].DisplayValue = _task.ItemCommon[dicOld].DisplayValue;
      _task.ItemCommon[dicNew].Explanation = _task.ItemCommon[dicOld].Explanation;
    }

    // 表示アイテムのクリア
    num = (ushort)GroupDatas.Count();

    // The selection is saved in _task before the tree is rebuilt and restored afterwards, so the
    // restored indices must exist in the new tree.
    _task.GroupIndexSelectOld = (ushort)GroupIndexSelect;
    _task.BranchIndexSelectOld = (ushort)BranchIndexSelect;

    // Removes items from the end until one is left, then removes the first; for 5 groups that
    // removes indices 4, 3, 2, 1 and then 0. Anything still holding the old collection sees it
    // emptied.
    for (ushort i = 0; i < num - 1; i++)
    {
      GroupDatas.RemoveAt(num - i - 1);
    }
    GroupDatas.Remove(GroupDatas[0]);

    // A new collection is assigned and filled by MakeItem, so the whole tree arrives through a
    // single property change.
    GroupDatas = [];
    _task.MakeItem(GroupDatas!);

    GroupIndexSelect = _task.GroupIndexSelectOld;
    BranchIndexSelect = _task.BranchIndexSelectOld;
    GroupComms = GroupDatas![GroupIndexSelect].GroupBranchs[BranchIndexSelect].InstruDatas;


    UpdateDataGridBinSource();

    // Same grouping rule as TreeViewSelectedItem.
    if (GroupIndexSelect == 1 && BranchIndexSelect == 2 || GroupIndexSelect == 4 && BranchIndexSelect == 0)
    {
      var collectionView = (CollectionView)CollectionViewSource.GetDefaultView(MainDG.ItemsSource);
      collectionView.GroupDescriptions.Clear();
      collectionView.SortDescriptions.Clear();
      collectionView.Refresh();

      var groupDescription = new PropertyGroupDescription("Cells[0].CollumNumber");
      collectionView.GroupDescriptions.Add(groupDescription);
    }
    else
    {
      var collectionView = (CollectionView)CollectionViewSource.GetDefaultView(MainDG.ItemsSource);
      collectionView.GroupDescriptions.Clear();
      collectionView.SortDescriptions.Clear();
      collectionView.Refresh();
    }
  }

  /// <summary>
  /// Copies one device's communication status, as an int, into the monitor, the program graph and
  /// each general-graph line at that device's index, then lets both graphs refresh their default
  /// product. The device number must be within every collection it indexes.
  /// </summary>
  private void UpdateCommFlag(CommunicationError flg)
  {
    ushort i = flg.Instrument;

    if (_task is null)
    {
      return;
    }


    if (i >= 0)
    {
      if (MonitorItems is not null && MonitorItems.Count > 0)
      {
        MonitorItems[i].ComStatus = (int)flg.CommErrStat;
      }

      if (graph!.MyDatas is not null && graph.MyDatas.Count > 0)
      {
        graph!.MyDatas[i].ComStatus = (int)flg.CommErrStat;
      }
      if (skgr!.LineDatas is not null && skgr.LineDatas.Count > 0 && _task.LicenseFlgInfo.License)
      {
        foreach (var item in skgr.LineDatas)
        {
          if (item is not null && item.Products is not null)
          {
            item.Products[i].ComStatus = (int)flg.CommErrStat;
          }
        }
      }


      graph!.GetDefaultProductCommand.Execute(this);

      if (_task.LicenseFlgInfo.License)
      {
        skgr!.GetDefaultProductCommand.Execute(this);
      }
    }
  }

  /// <summary>
  /// プロ機能初期化
  /// </summary>
  /// <returns></returns>
  private WpfBrisaToProChart.Model.ProGraphData MakeProGraphItem(ushort no)
  {
    // プロブロック、プロステップの先頭アドレスの初期化
    ushort comAdd1 = 0x1000;
    // Channel k starts at 0x1000 + k and steps by 4, so the four channels interleave: step s of
    // channel k is at 0x1000 + k + 4s. For example channel 2, step 3 is 0x100E, looked up as
    // "100EH"; the 16 steps of all four channels fill 0x1000 to 0x103F.
    ushort comAdd2 = 0x1001;
    ushort comAdd3 = 0x1002;
    ushort comAdd4 = 0x1003;

    // Every item field holds the same ItemCommonInfo object that is stored in _task.ItemCommon for
    // this device and address.
    WpfBrisaToProChart.Model.ProGraphData proItem = new()
    {
      ProductType = ConsoleApp.Properties.Resources.MainForm_017,
      ProductName = string.Format(ConsoleApp.Properties.Resources.MainForm_016, no),
      ControlMode = _task!.ItemCommon[Common.GetDicKey(no, "0090H")],
      TempStart = _task!.ItemCommon[Common.GetDicKey(no, "0093H")],
      RepeatWrite = _task!.ItemCommon[Common.GetDicKey(no, "0095H")],
      RepeatRead = _task!.ItemCommon[Common.GetDicKey(no, "03F4H")],
      LimitH = _task!.ItemCommon[Common.GetDicKey(no, "0022H")],
      LimitL = _task!.ItemCommon[Common.GetDicKey(no, "0023H")],
      StepRun = _task!.ItemCommon[Common.GetDicKey(no, "03F2H")],
      ProgramFlag = _task!.ItemCommon[Common.GetDicKey(no, "03EDH")],
      BitMode = 0x0800,//0000_1000_0000_0000
      BitRun = 0x1000,//0001_0000_0000_0000
      BitPtEnd = 0x8000,//1000_0000_0000_0000
      ProComItems = []
    };
    WpfBrisaToProChart.Model.ProCom proCOM;

    proCOM = new()
    {
      ProComName = ConsoleApp.Properties.Resources.MainForm_010,
      ComIndex = 0,
      ProSteps = []
    };

    for (int i = 0; i < ProStepNum; i++)
    {
      // Keys are four upper-case hex digits followed by "H", so 0x1004 becomes "1004H".
      WpfBrisaToProChart.Model.ProStep proStep = new()
      {
        StepIndex = i,
        ItemPara = _task.ItemCommon[Common.GetDicKey(no, comAdd1.ToString("X4") + "H")]
      };

      proCOM.ProSteps.Add(proStep);
      comAdd1 += 4;
    }

    WpfBrisaToProChart.Model.ProCom proCOM1 = new()
    {
      ProComName = ConsoleApp.Properties.Resources.MainForm_011,
      ComIndex = 1,
      ProSteps = []
    };
    for (int i = 0; i < ProStepNum; i++)
    {
      WpfBrisaToProChart.Model.ProStep proStepPara = new()
      {
        StepIndex = i,
        ItemPara = _task.ItemCommon[Common.GetDicKey(no, comAdd2.ToString("X4") + "H")]
      };
      proCOM1.ProSteps.Add(proStepPara);
      comAdd2 += 4;
    }

    // GetStatusMonitorStepRunNow reads 1-based WAIT block numbers from this channel (index 2) and
    // PID block numbers from the next one (index 3).
    WpfBrisaToProChart.Model.ProCom proCOM2 = new()
    {
      ProComName = ConsoleApp.Properties.Resources.MainForm_013,
      ComIndex = 2,
      ProSteps = []
    };
    for (int i = 0; i < ProStepNum; i++)
    {
      WpfBrisaToProChart.Model.ProStep proStepPara = new()
      {
        StepIndex = i,
        ItemPara = _task.ItemCommon[Common.GetDicKey(no, comAdd3.ToString("X4") + "H")]
      };
      proCOM2.ProSteps.Add(proStepPara);
      comAdd3 += 4;
    }

    WpfBrisaToProChart.Model.ProCom proCOM3 = new()
    {
      ProComName = ConsoleApp.Properties.Resources.MainForm_012,
      ComIndex = 3,
      ProSteps = []
    };
    for (int i = 0; i < ProStepNum; i++)
    {
      WpfBrisaToProChart.Model.ProStep proStepPara = new()
      {
        StepIndex = i,
        ItemPara = _task.ItemCommon[Common.GetDicKey(no, comAdd4.ToString("X4") + "H")]
      };
      proCOM3.ProSteps.Add(proStepPara);
      comAdd4 += 4;
    }

    // Channels are added in ComIndex order 0 to 3, and code in this class uses those positions as
    // indices into ProComItems.
    proItem.ProComItems.Add(proCOM);
    proItem.ProComItems.Add(proCOM1);
    proItem.ProComItems.Add(proCOM2);
    proItem.ProComItems.Add(proCOM3);

    return proItem;
  }

  /// <summary>
  /// Monitorのアイテムの初期化
  /// </summary>
  /// <param name="no"></param>
  /// <returns></returns>
  private MonitorItem MakeMonitorItem(ushort no)
  {
    // PIDブロック、WAITブロックの先頭アドレスの初期化
    ushort comWaitAdd = 0x1100;
    // WAIT blocks take 8 consecutive addresses from 0x1100 (0x1100 to 0x1107). PID blocks take 8
    // consecutive addresses each, starting at 0x1120, in the order P, I, D, Pb, Ib, Db, RSET, PB,
    // so block b starts at 0x1120 + 8b and the last block ends at 0x115F.
    ushort comPidAdd = 0x1120;

    ObservableCollection<PIDItem> pidBlockItemRes = [];
    for (int i = 0; i < ProBlockNum; i++)
    {
      // Block names are MainForm_006 followed by the 1-based block number.
      PIDItem pidTemp = new()
      {
        PidBlockName = ConsoleApp.Properties.Resources.MainForm_006 + (i + 1).ToString(),
        ItemP = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")],
      };
      comPidAdd++;
      pidTemp.ItemI = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidTemp.ItemD = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidTemp.ItemPb = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidTemp.ItemIb = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidTemp.ItemDb = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidTemp.ItemRSET = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidTemp.ItemPB = _task.ItemCommon[Common.GetDicKey(no, comPidAdd.ToString("X4") + "H")];
      comPidAdd++;
      pidBlockItemRes.Add(pidTemp);
    }

    EVTItem eventItem = new()
    {
      ItemA1 = _task.ItemCommon[Common.GetDicKey(no, "0080H")],
      ItemA1H = _task.ItemCommon[Common.GetDicKey(no, "0081H")],
      ItemA2 = _task.ItemCommon[Common.GetDicKey(no, "0082H")],
      ItemA2H = _task.ItemCommon[Common.GetDicKey(no, "0083H")],
      ItemA3 = _task.ItemCommon[Common.GetDicKey(no, "0084H")],
      ItemA3H = _task.ItemCommon[Common.GetDicKey(no, "0085H")]
    };

    ObservableCollection<WAITItem> waitBlockItemRes = [];
    for (int i = 0; i < ProBlockNum; i++)
    {
      WAITItem waitTemp = new()
      {
        WaitBlockName = ConsoleApp.Properties.Resources.MainForm_006 + (i + 1).ToString(),
        Item = _task.ItemCommon[Common.GetDicKey(no, comWaitAdd.ToString("X4") + "H")]
      };
      comWaitAdd++;
      waitBlockItemRes.Add(waitTemp);
    }

    MonitorItem res = new()
    {
      ItemPV = _task.ItemCommon[Common.GetDicKey(no, "03E8H")],
      ItemSV = _task.ItemCommon[Common.GetDicKey(no, "03EBH")],
      ItemTimeRe = _task.ItemCommon[Common.GetDicKey(no, "03F3H")],
      ItemMemNo = _task.ItemCommon[Common.GetDicKey(no, "03F1H")],
      ItemStepNo = _task.ItemCommon[Common.GetDicKey(no, "03F2H")],
      ItemRunStop = _task.ItemCommon[Common.GetDicKey(no, "00D3H")],
      ItemControl = _task.ItemCommon[Common.GetDicKey(no, "00D0H")],
      ItemAutoManu = _task.ItemCommon[Common.GetDicKey(no, "00D1H")],
      ItemManuMV = _task.ItemCommon[Common.GetDicKey(no, "00D2H")],
      ItemAT = _task.ItemCommon[Common.GetDicKey(no, "0098H")],
      ItemADV = _task.ItemCommon[Common.GetDicKey(no, "00D4H")],
      ItemHold = _task.ItemCommon[Common.GetDicKey(no, "00D5H")],
      ItemMV1 = _task.ItemCommon[Common.GetDicKey(no, "03E9H")],
      ItemMV2 = _task.ItemCommon[Common.GetDicKey(no, "03EAH")],
      ItemCT1 = _task.ItemCommon[Common.GetDicKey(no, "03EEH")],
      ItemCT2 = _task.ItemCommon[Common.GetDicKey(no, "03EFH")],
      PidBlockItem = pidBlockItemRes,
      EVTItem = eventItem,
      WaitBlockItem = waitBlockItemRes,
    };
    res.TS1Item = new TSItem
    {
      ItemST = _task.ItemCommon[Common.GetDicKey(no, "0056H")],
      ItemTimeOFF = _task.ItemCommon[Common.GetDicKey(no, "0057H")],
      ItemTimeON = _task.ItemCommon[Common.GetDicKey(no, "0058H")]
    };
    res.TS2Item = new TSItem
    {
      ItemST = _task.ItemCommon[Common.GetDicKey(no, "005FH")],
      ItemTimeOFF = _task.ItemCommon[Common.GetDicKey(no, "0060H")],
      ItemTimeON = _task.ItemCommon[Common.GetDicKey(no, "0061H")]
    };
    res.TS3Item = new TSItem
    {
      ItemST = _task.ItemCommon[Common.GetDicKey(no, "0068H")],
      ItemTimeOFF = _task.ItemCommon[Common.GetDicKey(no, "0069H")],
      ItemTimeON = _task.ItemCommon[Common.GetDicKey(no, "006AH")]
    };
    res.ItemFlag1 = _task.ItemCommon[Common.GetDicKey(no, "03ECH")];
    res.ItemFlag2 = _task.ItemCommon[Common.GetDicKey(no, "03EDH")];
    res.ItemInfo1 = _task.ItemCommon[Common.GetDicKey(no, "F102H")];
    res.ItemInfo2 = _task.ItemCommon[Common.GetDicKey(no, "F103H")];
    // Flag is taken from _task.OCK by device number; OnMonitorItemChanged subscribes to its
    // StatusMon.
    res.Flag = _task.OCK[no];
    // Starts with the device's current status; UpdateCommFlag keeps it current afterwards.
    res.ComStatus = (int)_task.CommunicationErrors[no].CommErrStat;
    res.ItemHP1 = _task.ItemCommon[Common.GetDicKey(no, "0086H")];
    res.ItemHP2 = _task.ItemCommon[Common.GetDicKey(no, "0087H")];
    res.ItemLPtime = _task.ItemCommon[Common.GetDicKey(no, "0088H")];
    res.ItemLPArea = _task.ItemCommon[Common.GetDicKey(no, "0089H")];
    res.ItemLPDb = _task.ItemCommon[Common.GetDicKey(no, "008AH")];
    res.ProductName = string.Format(ConsoleApp.Properties.Resources.MainForm_016, no);
    // The first PID and WAIT blocks are shown until GetStatusMonitorStepRunNow picks the ones for
    // the running step.
    res.PidItem = res.PidBlockItem[0];
    res.WaitItem = res.WaitBlockItem[0];

    return res;
  }

  /// <summary>
  /// Six chart signals per device, Id 0 to 5, bound to the same addresses as the monitor's PV, SV,
  /// MV1, MV2, ItemFlag1 and ItemFlag2; FLG1 and FLG2 start hidden. The name uses the same format
  /// as the monitor's ProductName, so signals and names line up by device.
  /// </summary>
  private (ObservableCollection<WpfBrisaToChart.Models.LineSignal> LineSignals, string Name) MakeGraphItem(ushort no)
  {
    ObservableCollection<WpfBrisaToChart.Models.LineSignal> gItem = [];

    gItem.Add(new()
    {
      Id = 0,
      LeftAxesTitle = "PV",
      DataInfo = _task?.ItemCommon[Common.GetDicKey(no, "03E8H")],
    });


    gItem.Add(new()
    {
      Id = 1,
      LeftAxesTitle = "SV",
      DataInfo = _task?.ItemCommon[Common.GetDicKey(no, "03EBH")]
    });

    gItem.Add(new()
    {
      Id = 2,
      LeftAxesTitle = "MV1",
      DataInfo = _task?.ItemCommon[Common.GetDicKey(no, "03E9H")]
    });

    gItem.Add(new()
    {
      Id = 3,
      LeftAxesTitle = "MV2",
      DataInfo = _task?.ItemCommon[Common.GetDicKey(no, "03EAH")]
    });

    gItem.Add(new()
    {
      Id = 4,
      LeftAxesTitle = "FLG1",
      IsVisibility = false,
      DataInfo = _task?.ItemCommon[Common.GetDicKey(no, "03ECH")]
    });

    gItem.Add(new()
    {
      Id = 5,
      LeftAxesTitle = "FLG2",
      IsVisibility = false,
      DataInfo = _task?.ItemCommon[Common.GetDicKey(no, "03EDH")]
    });

    string name = string.Format(ConsoleApp.Properties.Resources.MainForm_016, no);

    return (gItem, name);
  }

}
