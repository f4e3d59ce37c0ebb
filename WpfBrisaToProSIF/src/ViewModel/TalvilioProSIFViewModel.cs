/*
 * Holds the state for a screen that edits per-module SIF settings and their PLC register layout,
 * and loads and saves them as .dat files of "MM:KK,value" lines. Loading fills SystemTab and each
 * module's Settingkmk, then recomputes item selection and register numbering; saving writes the
 * same keys back. Settingkmk entries whose DataType hundreds digit is 1 or 2 hold 16-bit masks
 * that mark which MonitorTab and SettingTab items are selected. UpdateItemSelect expands those
 * masks into ItemSelected flags, and the UpdateItemCommonInfoSIF methods pack the flags back into
 * the masks. UpdateRegisterMonitor, UpdateRegisterSettei and UpdateRegisterSystem must run in that
 * order, because each continues numbering from the selection lists the earlier ones fill.
 * NeedUpdateDataFlg keeps the Settingkmk change handler quiet while the code writes values itself.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BrisaToDataBase;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using TenKeyLibrary.TenKey;
using WpfBrisaToProSIF.Model;
using WpfTenkey;
using System.Windows.Media;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Forms;

namespace WpfBrisaToProSIF.ViewModel
{
    public partial class TalvilioProSIFViewModel : ObservableObject
    {
        #region const
        
        /// <summary>
        /// The view passes these as integers to ShowTenkey, which stores them in Tag1, and
        /// tenkey_SettingChanged casts them back, so member order is the contract: 0 ModuleNum, 1
        /// PlcAddStarNo, 2 PlcResTimeWait, 3 PlcStartTimeWait.
        /// </summary>
        public enum SystemItem
        {
            ModuleNum,
            PlcAddStarNo,
            PlcResTimeWait,
            PlcStartTimeWait,
        }
        #endregion

        #region  private val
        
        /// <summary>
        /// Single-bit masks indexed by bit position 0..15 inside one 16-bit selection word; Bit[i]
        /// equals 1 &lt;&lt; i, e.g. Bit[5] is 0x0020.
        /// </summary>
        private ushort[] Bit = new ushort[] { 0x0001, 0x0002, 0x0004, 0x0008,
                                  0x0010, 0x0020, 0x0040, 0x0080,
                                  0x0100, 0x0200, 0x0400, 0x0800,
                                  0x1000, 0x2000, 0x4000, 0x8000 };

        /// <summary>
        /// Set once GetMonitorSetKmkFromsettingkmk has filled the four lists below; each caller
        /// checks it first, so the lists are built a single time, since that method appends without
        /// clearing.
        /// </summary>
        private bool GetedDataFlg = false;
        /// <summary>
        /// Parallel lists: entry n is a copy of the n-th monitor mask word and the Settingkmk index
        /// it came from; word n covers MonitorTab items 16n to 16n+15.
        /// </summary>
        List<ItemCommonInfoSIF> lstItemSettingMon = new List<ItemCommonInfoSIF>();
        List<ushort> itemIndexSettingMon = new List<ushort>();
        /// <summary>
        /// The settings-side counterpart of the two monitor lists: word n covers SettingTab items
        /// 16n to 16n+15.
        /// </summary>
        List<ItemCommonInfoSIF> lstItemSettingSettei = new List<ItemCommonInfoSIF>();
        List<ushort> itemIndexSettingSettei = new List<ushort>();
        #endregion

        #region ObservableProperty

        /// <summary>
        /// While true, Settingkmk_PropertyChanged ignores Value changes, so bulk writes made by
        /// this code do not set off a recompute for each entry.
        /// </summary>
        [ObservableProperty]
        private bool? needUpdateDataFlg = false;
        [ObservableProperty]
        private ProSIFData moduleSelected = new ProSIFData();
        /// <summary>
        /// Position in Modules of the module the register methods work on; they read .Value, so it
        /// must hold a value when they run.
        /// </summary>
        [ObservableProperty]
        private ushort? indexSelected = 0;
        /// <summary>
        /// Starting folder for both file dialogs; it is created first if missing.
        /// </summary>
        [ObservableProperty]
        private string fileSaveLink = "";
        /// <summary>
        /// Prefix of the default file name WriteFile proposes.
        /// </summary>
        [ObservableProperty]
        private string fileSaveFolderName = "";
        [ObservableProperty]
        private string softName = "";
        /// <summary>
        /// MonitorTab indexes that are selected, in tab order; refilled by UpdateRegisterMonitor
        /// and read by UpdateRegisterSettei and UpdateRegisterSystem to place their blocks after
        /// it.
        /// </summary>
        [ObservableProperty]
        private List<ushort> listMonitorSelectedkmkIndex = new List<ushort>();
        /// <summary>
        /// SettingTab indexes that are selected, in tab order; refilled by UpdateRegisterSettei and
        /// appended to RegisterTab by UpdateRegisterSystem.
        /// </summary>
        [ObservableProperty]
        private List<ushort> listSetteiSelectedkmkIndex = new List<ushort>();
        
        #endregion

        #region Bindable prop
        
        /// <summary>
        /// Shared system items (module count and wait times) plus the limits and counts this class
        /// uses as loop bounds.
        /// </summary>
        [ObservableProperty]
        private SystemTab systemTab;
        /// <summary>
        /// One ProSIFData per module slot; load and save index it from 0 to SystemTab.MaxModuleNum
        /// - 1, so it must hold at least that many entries first.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ProSIFData> modules;
        /// <summary>
        /// Set when the protocol is 0: the instrument list then runs 0..94, otherwise 1..95.
        /// </summary>
        [ObservableProperty]
        private bool protocolTalvilioFlg;
        /// <summary>
        /// While set, the view ignores instrument-combo changes (list refills, module build).
        /// </summary>
        [ObservableProperty]
        private bool changeInstrumentNoCollectFlg;
        /// <summary>
        /// Choices for the bound instrument-number combo, refilled by UpdateInstrumentNoListCmb.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ushort> listInstrumentNo = new ObservableCollection<ushort>();
     
        #endregion

        #region Bindable command
        
        /// <summary>
        /// Lets the user pick a .dat file and loads it; a cancelled dialog leaves all state
        /// unchanged.
        /// </summary>
        [RelayCommand]
        private void ReadFile()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg = new OpenFileDialog();


            // The folder is created first so that InitialDirectory names an existing path.
            if (!System.IO.Directory.Exists(fileSaveLink))
            {
                System.IO.Directory.CreateDirectory(fileSaveLink);
            }

            //ダイアログボックスのパスを設定する
            dlg.InitialDirectory = fileSaveLink;
            dlg.Filter = "*.dat(Data file)|*.dat";
            dlg.DefaultExt = "dat";
            // RestoreDirectory puts the process working directory back after the dialog closes.
            dlg.RestoreDirectory = true;

            //ファイルオープンダイアログを開く
            DialogResult dret = dlg.ShowDialog();
            if (dret != DialogResult.OK) return;

            DatFileLoadProc(dlg.FileName);
        }

        /// <summary>
        /// Each line is split on commas: field 0 is the key and field 1 the value, and a value that
        /// does not parse as ushort becomes 0. Any exception, such as a line without a comma, a
        /// repeated key or a missing key, shows msg01 and stops the load; values assigned before
        /// the failure stay in place.
        /// </summary>
        private void DatFileLoadProc(string szFileName)
        {
            try
            {
                int iLineNo = 0;
                ushort kmkNo = 0;

                string[] ExROMData = System.IO.File.ReadAllLines(szFileName);
                string[] saResult;

                Dictionary<string, ushort> dicSIF = new Dictionary<string, ushort>();
                dicSIF.Clear();
                for (int idx = iLineNo; idx < ExROMData.Length; idx++)
                {
                    saResult = ExROMData[idx].Split(',');
                    if (!ushort.TryParse(saResult[1], out ushort result))
                    {
                        result = 0;
                    }
                    // Dictionary.Add throws on a repeated key, so one duplicate line ends the
                    // whole load in the catch block.
                    dicSIF.Add(saResult[0], result);
                }

                string systemKmkKey;

                //System設定
                for (ushort moduleNo = 0; moduleNo < SystemTab.MaxModuleNum; moduleNo++)
                {
                    // Per-module key layout: kmk 0 ModuleNum, 1 PlcRegisterStarNo, 2
                    // PlcResTimeWait, 3 PlcStartTimeWait, then Settingkmk[i] at kmk 4+i; e.g.
                    // module 2's Settingkmk[0] is key "02:04". ModuleNum and both wait times are
                    // shared, so each module overwrites them and the last module read wins.
                    kmkNo = 0;

                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    // The dictionary indexer throws KeyNotFoundException for an absent key, which
                    // ends the load in the catch block.
                    SystemTab.ModuleNum.Value = dicSIF[systemKmkKey];
                    kmkNo++;

                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    Modules[moduleNo].PlcRegisterStarNo.Value = dicSIF[systemKmkKey];
                    kmkNo++;

                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    SystemTab.PlcResTimeWait.Value = dicSIF[systemKmkKey];
                    kmkNo++;

                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    SystemTab.PlcStartTimeWait.Value = dicSIF[systemKmkKey];
                    kmkNo++;

                    // Each Settingkmk value is written with NeedUpdateDataFlg raised, so the
                    // change handler skips it; the recompute happens once afterwards in
                    // UpdateDataFromReadedFile.
                    for (short i = 0; i < SystemTab.SIFSetkmkCount; i++)
                    {
                        systemKmkKey = SIFGetDicKey(moduleNo, (ushort)(i + kmkNo));
                        //UpdateItemCommonInfoSIF対策
                        NeedUpdateDataFlg = true;
                        Modules[moduleNo].Settingkmk[i].Value = dicSIF[systemKmkKey];
                        NeedUpdateDataFlg = false;
                    }
                }

                UpdateDataFromReadedFile();
            }
            catch (Exception e)
            {
                string ex = e.Message;
                MessageBox.Show(
                    Properties.Resources.msg01,
                    this.softName,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );
            }
        }

        /// <summary>
        /// First expands the masks into flags for all modules, then renumbers the selected module's
        /// registers; the order matters because Settei counts the monitor list and System uses both
        /// lists. Passing true makes monitor and settings repack their masks from the flags and
        /// makes System rebuild the base rows of RegisterTab.
        /// </summary>
        private void UpdateDataFromReadedFile()
        {
            UpdateItemSelect();
            UpdateRegisterMonitor(true);
            UpdateRegisterSettei(true);
            UpdateRegisterSystem(true);
        }

        /// <summary>
        /// For each module below ModuleNum.MaxValue, item j is selected when bit j % 16 of mask
        /// word j / 16 is set. Example: monitor item 18 reads word 1,
        /// Settingkmk[itemIndexSettingMon[1]], at bit 2 (0x0004). The mask indexes come from the
        /// module selected when the lists were built and are applied to every module.
        /// </summary>
        [RelayCommand]
        public void UpdateItemSelect()
        {
            ushort cardDispNum = 0;
            ushort cardDisplacementNum = 0;

            if (!GetedDataFlg)
            {
                GetMonitorSetKmkFromsettingkmk();
                GetedDataFlg = true;
            }

            for (ushort i = 0; i < SystemTab.ModuleNum.MaxValue; i++)
            {
                for (ushort j = 0; j < Modules[i].MonitorTab.Count(); j++)
                {
                    cardDispNum = (ushort)(j / 16);
                    cardDisplacementNum = (ushort)(j % 16);

                    if ((Modules[i].Settingkmk[itemIndexSettingMon[cardDispNum]].Value & Bit[cardDisplacementNum]) != 0)
                    {
                        Modules[i].MonitorTab[j].ItemSelected = true;
                    }
                    else
                    {
                        Modules[i].MonitorTab[j].ItemSelected = false;
                    }
                }

                // set
                for (ushort j = 0; j < Modules[i].SettingTab.Count(); j++)
                {
                    cardDispNum = (ushort)(j / 16);
                    cardDisplacementNum = (ushort)(j % 16);

                    // Settings use the same word and bit split, with word indexes taken from
                    // itemIndexSettingSettei.
                    if ((Modules[i].Settingkmk[itemIndexSettingSettei[cardDispNum]].Value & Bit[cardDisplacementNum]) != 0)
                        Modules[i].SettingTab[j].ItemSelected = true;
                    else
                        Modules[i].SettingTab[j].ItemSelected = false;
                }
            }
        }

        /// <summary>
        /// Proposes a file name of FileSaveFolderName followed by the current year, month, day,
        /// hour, minute and second joined by underscores, each without zero padding; a cancelled
        /// dialog writes nothing.
        /// </summary>
        [RelayCommand]
        private void WriteFile()
        {
            SaveFileDialog fileDialog = new();

            if (!Directory.Exists(FileSaveLink))
            {
                Directory.CreateDirectory(FileSaveLink);
            }

            //ダイアログボックスのパスを設定する
            fileDialog.InitialDirectory = FileSaveLink;
            fileDialog.Filter = "*.dat(Data file)|*.dat";
            fileDialog.DefaultExt = "dat";
            fileDialog.FileName = $"{FileSaveFolderName}_{DateTime.Now.Year}_{DateTime.Now.Month}_{DateTime.Now.Day}_{DateTime.Now.Hour}_{DateTime.Now.Minute}_{DateTime.Now.Second}.dat";
            fileDialog.RestoreDirectory = true;

            //ファイル保存ダイアログを開く
            DialogResult dret = fileDialog.ShowDialog();
            if (dret != DialogResult.OK) return;

            DatFileSaveProc(fileDialog.FileName);
        }

        /// <summary>
        /// Writes the same key layout that DatFileLoadProc reads, one "key,value" line per item, so
        /// a saved file loads back into the same slots; the shared ModuleNum and wait times are
        /// repeated under every module's keys. Any exception shows msg00.
        /// </summary>
        private void DatFileSaveProc(string szFileName)
        {
            try
            {
                string systemKmkKey;
                ushort kmkNo = 0;


                List<string> ExROMData = new List<string>();
                StringBuilder sb = new StringBuilder();

                //System設定
                for (ushort moduleNo = 0; moduleNo < SystemTab.MaxModuleNum; moduleNo++)
                {
                    kmkNo = 0;

                    sb.Clear();
                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    sb.Append($"{systemKmkKey},{SystemTab.ModuleNum.Value}");
                    ExROMData.Add(sb.ToString());
                    kmkNo++;

                    sb.Clear();
                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    sb.Append($"{systemKmkKey},{Modules[moduleNo].PlcRegisterStarNo.Value}");
                    ExROMData.Add(sb.ToString());
                    kmkNo++;

                    sb.Clear();
                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    sb.Append($"{systemKmkKey},{SystemTab.PlcResTimeWait.Value}");
                    ExROMData.Add(sb.ToString());
                    kmkNo++;

                    sb.Clear();
                    systemKmkKey = SIFGetDicKey(moduleNo, kmkNo);
                    sb.Append($"{systemKmkKey},{SystemTab.PlcStartTimeWait.Value}");
                    ExROMData.Add(sb.ToString());
                    kmkNo++;

                    // kmkNo stays at 4 inside this loop, so Settingkmk[i] goes under kmk 4+i,
                    // matching the load.
                    for (short i = 0; i < SystemTab.SIFSetkmkCount; i++)
                    {
                        sb.Clear();
                        systemKmkKey = SIFGetDicKey(moduleNo, (ushort)(i + kmkNo));
                        sb.Append($"{systemKmkKey},{Modules[moduleNo].Settingkmk[i].Value}");
                        ExROMData.Add(sb.ToString());
                    }
                }

                File.WriteAllLines(szFileName, ExROMData.ToArray(), Encoding.UTF8);
            }
            catch (Exception e)
            {
                string ex = e.Message;
                MessageBox.Show(
                    Properties.Resources.msg00,
                    this.softName,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );
            }
        }

        /// <summary>
        /// Module and kmk as two-digit zero-padded numbers joined by a colon: module 3, kmk 12
        /// gives "03:12"; numbers above 99 keep all their digits, e.g. "03:104".
        /// </summary>
        private static string SIFGetDicKey(ushort ModuleNo, ushort kmkNo)
        {
            return string.Format("{0:00}:{1:00}", ModuleNo, kmkNo);
        }

        /// <summary>
        /// Makes the module passed by the view the selected one and shows its own instrument
        /// number. It then finds the module's position with Equals, stores it in IndexSelected and
        /// renumbers that module's registers without repacking masks; RegisterTab's base rows are
        /// rebuilt.
        /// </summary>
        [RelayCommand]
        private void SelectedItem(object obj)
        {
            ModuleSelected = obj as ProSIFData;
            // The combo shows the module's own instrument; loaded quietly so no change is raised.
            ChangeInstrumentNoCollectFlg = true;
            SystemTab.InstrumentNo = ModuleSelected.InstrumentNum;
            ChangeInstrumentNoCollectFlg = false;

            foreach (var item in Modules.Select((item, index) => (item, index)))
            {
                if (ModuleSelected.Equals(item.item))
                {
                    IndexSelected = (ushort)item.index;
                    UpdateRegisterMonitor(false);
                    UpdateRegisterSettei(false);
                    UpdateRegisterSystem(true);
                    break;
                }
            }

        }

        /// <summary>
        /// Refills the instrument-number list as the view's constructor does: 0 to 94 when
        /// ProtocolTalvilioFlg is set, otherwise 1 to 95. Both argument values refill the same way.
        /// </summary>
        [RelayCommand]
        public void UpdateInstrumentNoListCmb(bool flg)
        {
            ListInstrumentNo.Clear();
            // Both bounds are inclusive, so the list holds 95 numbers either way.
            for (ushort i = (ushort)(ProtocolTalvilioFlg ? 0 : 1); i <= (ProtocolTalvilioFlg ? 94 : 95); i++)
            {
                ListInstrumentNo.Add(i);
            }
        }

        /// <summary>
        /// Slots below ModuleNum.Value are shown and the rest hidden; e.g. ModuleNum 3 shows
        /// Modules[0] to Modules[2].
        /// </summary>
        [RelayCommand]
        public void ModuleNumChanged()
        {
            for (ushort i = 0; i < SystemTab.MaxModuleNum; i++)
            {
                if (i < SystemTab.ModuleNum.Value)
                    Modules[i].ModuleVisible = true;
                else
                    Modules[i].ModuleVisible = false;
            }
        }

        /// <summary>
        /// Selected monitor items get consecutive registers starting right after the system rows at
        /// PlcRegisterStarNo + SIFSystemkmkDisplayCount, and unselected items get 0. Example: start
        /// 100, display count 5, items 0, 3 and 7 selected gives 105, 106 and 107. MonitorItemRem
        /// becomes MonitorItemMax minus the selected count. A true argument also packs the flags
        /// back into the mask words.
        /// </summary>
        [RelayCommand]
        public void UpdateRegisterMonitor(bool UpdateItemCommonInfoSIFFlg)
        {
            ushort indexSelectedModuleNum = IndexSelected.Value;
            listMonitorSelectedkmkIndex.Clear();

            uint regNum = Modules[indexSelectedModuleNum].PlcRegisterStarNo.Value
                + SystemTab.SIFSystemkmkDisplayCount;

            //monitor表示要素のPLCレジスタ番号
            ushort selMenitorNum = 0;
            for (ushort i = 0; i < Modules[indexSelectedModuleNum].MonitorTab.Count(); i++)
            {
                if (Modules[indexSelectedModuleNum].MonitorTab[i].ItemSelected.Value)
                {
                    Modules[indexSelectedModuleNum].MonitorTab[i].PlcRegister = regNum + selMenitorNum;
                    listMonitorSelectedkmkIndex.Add(i);
                    selMenitorNum++;
                }
                else
                {
                    Modules[indexSelectedModuleNum].MonitorTab[i].PlcRegister = 0;
                }
            }

            Modules[indexSelectedModuleNum].MonitorItemRem = (ushort)(SystemTab.MonitorItemMax - listMonitorSelectedkmkIndex.Count());

            if (UpdateItemCommonInfoSIFFlg)
                UpdateItemCommonInfoSIFMonitor();
        }

        /// <summary>
        /// Continues numbering after the monitor block, so it depends on UpdateRegisterMonitor
        /// having run for the same module. Continuing the example, three selected monitor items put
        /// the first selected setting at register 108. SetItemRem becomes SetItemMax minus the
        /// selected count.
        /// </summary>
        [RelayCommand]
        public void UpdateRegisterSettei(bool UpdateItemCommonInfoSIFFlg)
        {
            ushort indexSelectedModuleNum = IndexSelected.Value;

            // The sum is taken in 64 bits and then cast back to uint.
            uint regNum = (uint)((ulong)(Modules[indexSelectedModuleNum].PlcRegisterStarNo.Value
                + SystemTab.SIFSystemkmkDisplayCount) + (ulong)listMonitorSelectedkmkIndex.Count());
            listSetteiSelectedkmkIndex.Clear();

            //setting表示要素のPLCレジスタ番号
            ushort selSetNum = 0;
            for (ushort i = 0; i < Modules[indexSelectedModuleNum].SettingTab.Count(); i++)
            {
                if (Modules[indexSelectedModuleNum].SettingTab[i].ItemSelected.Value)
                {
                    Modules[indexSelectedModuleNum].SettingTab[i].PlcRegister = regNum + selSetNum;
                    listSetteiSelectedkmkIndex.Add(i);
                    selSetNum++;
                }
                else
                {
                    Modules[indexSelectedModuleNum].SettingTab[i].PlcRegister = 0;
                }
            }

            Modules[indexSelectedModuleNum].SetItemRem = (ushort)(SystemTab.SetItemMax - listSetteiSelectedkmkIndex.Count());

            if (UpdateItemCommonInfoSIFFlg)
                UpdateItemCommonInfoSIFSetting();

        }

        /// <summary>
        /// Rebuilds RegisterTab, the combined register list. With ResetFlg, the first
        /// SIFSystemkmkDisplayCount rows are kept and renumbered from PlcRegisterStarNo, and all
        /// later rows are dropped. The selected monitor items, then the selected settings, are
        /// appended as the same objects held in MonitorTab and SettingTab, so they show the
        /// PlcRegister values set by the two previous methods. Without ResetFlg, the items are
        /// appended after the rows already present.
        /// </summary>
        [RelayCommand]
        public void UpdateRegisterSystem(bool ResetFlg)
        {
            ushort indexSelectedModuleNum = IndexSelected.Value;

            uint startNum = Modules[indexSelectedModuleNum].PlcRegisterStarNo.Value;

            uint regNum = (uint)((ulong)(Modules[indexSelectedModuleNum].PlcRegisterStarNo.Value
                + SystemTab.SIFSystemkmkDisplayCount) + (ulong)listMonitorSelectedkmkIndex.Count() + (ulong)listSetteiSelectedkmkIndex.Count());

            ushort selNum = (ushort)(listMonitorSelectedkmkIndex.Count() + listSetteiSelectedkmkIndex.Count());


            if (ResetFlg)
            {
                // The base rows are copied aside before Clear removes them; RegisterTab must
                // already hold at least SIFSystemkmkDisplayCount rows.
                ObservableCollection<ItemSIFInfoDisplay> registerTab = new ObservableCollection<ItemSIFInfoDisplay>();


                for (ushort j = 0; j < SystemTab.SIFSystemkmkDisplayCount; j++)
                {
                    registerTab.Add(Modules[indexSelectedModuleNum].RegisterTab[j]);
                    registerTab[j].PlcRegister = startNum + j;
                }

                Modules[indexSelectedModuleNum].RegisterTab.Clear();

                for (ushort j = 0; j < SystemTab.SIFSystemkmkDisplayCount; j++)
                {
                    Modules[indexSelectedModuleNum].RegisterTab.Add(registerTab[j]);
                }
            }

            for (ushort i = 0; i < listMonitorSelectedkmkIndex.Count(); i++)
            {
                Modules[indexSelectedModuleNum].RegisterTab.Add(Modules[indexSelectedModuleNum].MonitorTab[listMonitorSelectedkmkIndex[i]]);
            }

            for (ushort i = 0; i < listSetteiSelectedkmkIndex.Count(); i++)
            {
                Modules[indexSelectedModuleNum].RegisterTab.Add(Modules[indexSelectedModuleNum].SettingTab[listSetteiSelectedkmkIndex[i]]);
            }
        }

        /// <summary>
        /// Packs the selected module's monitor flags into one word per started group of 16; e.g. 20
        /// items give 2 words, and a selected item 17 adds 0x0002 to word 1. Word n is then copied
        /// into lstItemSettingMon[n] and into Settingkmk at itemIndexSettingMon[n], so there must
        /// be at least as many words as recorded mask indexes.
        /// </summary>
        [RelayCommand]
        public void UpdateItemCommonInfoSIFMonitor()
        {
            ushort indexSelectedModuleNum = IndexSelected.Value;

            ushort cardDispNum, cardDisplacementNum;
            ushort count = 0;
            ushort prevCardDispNum = 0;

            if (!GetedDataFlg)
            {
                GetMonitorSetKmkFromsettingkmk();
                GetedDataFlg = true;
            }

            if (lstItemSettingMon.Count() > 0)
            {
                List<uint> settingSelItem = new List<uint>();

                for (ushort i = 0; i < Modules[indexSelectedModuleNum].MonitorTab.Count(); i++)
                {
                    cardDispNum = (ushort)(i / 16);
                    cardDisplacementNum = (ushort)(i % 16);

                    // A new word starts at every multiple of 16; prevCardDispNum counts the words
                    // so far, so prevCardDispNum - 1 is the current word.
                    if (cardDisplacementNum == 0)
                    {
                        settingSelItem.Add(0);
                        prevCardDispNum++;
                    }

                    if (Modules[indexSelectedModuleNum].MonitorTab[i].ItemSelected.Value)
                    {
                        settingSelItem[prevCardDispNum - 1] += Bit[cardDisplacementNum];
                    }
                }

                for (ushort i = 0; i < itemIndexSettingMon.Count(); i++)
                {
                    // The handler reads this same field through NeedUpdateDataFlg, so setting the
                    // field suppresses it; no property-change notice is raised.
                    needUpdateDataFlg = true;
                    lstItemSettingMon[i].Value = settingSelItem[i];
                    Modules[indexSelectedModuleNum].Settingkmk[itemIndexSettingMon[i]].Value = lstItemSettingMon[i].Value;
                    needUpdateDataFlg = false;
                }
            }
        }

        /// <summary>
        /// Scans the selected module's Settingkmk: integer DataType / 100 of 1 goes to the monitor
        /// lists and 2 to the settings lists, e.g. 105 gives 1, 230 gives 2 and 99 gives 0 and is
        /// ignored. Entries are appended in Settingkmk order, and that order decides which word
        /// covers which 16 items.
        /// </summary>
        [RelayCommand]
        public void GetMonitorSetKmkFromsettingkmk()
        {
            ushort indexSelectedModuleNum = IndexSelected.Value;

            ushort count = (ushort)Modules[indexSelectedModuleNum].Settingkmk.Count();
            ushort index = 0;
            ushort cnt = 0;

            for (ushort i = 0; i < count; i++)
            {
                if (Modules[indexSelectedModuleNum].Settingkmk[i].DataType / 100 == 1)
                {
                    lstItemSettingMon.Add(new ItemCommonInfoSIF()
                    {
                        Value = Modules[indexSelectedModuleNum].Settingkmk[i].Value
                    });
                    itemIndexSettingMon.Add(i);
                    index++;
                }
                else if (Modules[indexSelectedModuleNum].Settingkmk[i].DataType / 100 == 2)
                {
                    lstItemSettingSettei.Add(new ItemCommonInfoSIF()
                    {
                        Value = Modules[indexSelectedModuleNum].Settingkmk[i].Value
                    });
                    itemIndexSettingSettei.Add(i);
                    cnt++;
                }
            }
        }

        /// <summary>
        /// The settings-side twin of UpdateItemCommonInfoSIFMonitor, packing SettingTab flags into
        /// the words listed in itemIndexSettingSettei.
        /// </summary>
        [RelayCommand]
        public void UpdateItemCommonInfoSIFSetting()
        {
            ushort indexSelectedModuleNum = IndexSelected.Value;

            ushort cardDispNum, cardDisplacementNum;
            ushort count = 0;
            ushort prevCardDispNum = 0;

            if (!GetedDataFlg)
            {
                GetMonitorSetKmkFromsettingkmk();
                GetedDataFlg = true;
            }

            if (lstItemSettingSettei.Count() > 0)
            {
                List<uint> settingSelItem = new List<uint>();

                for (ushort i = 0; i < Modules[indexSelectedModuleNum].SettingTab.Count(); i++)
                {
                    cardDispNum = (ushort)(i / 16);
                    cardDisplacementNum = (ushort)(i % 16);

                    if (cardDisplacementNum == 0)
                    {
                        settingSelItem.Add(0);
                        prevCardDispNum++;
                    }

                    if (Modules[indexSelectedModuleNum].SettingTab[i].ItemSelected.Value)
                    {
                        settingSelItem[prevCardDispNum - 1] += Bit[cardDisplacementNum];
                    }
                }

                for (ushort i = 0; i < itemIndexSettingSettei.Count(); i++)
                {
                    needUpdateDataFlg = true;
                    lstItemSettingSettei[i].Value = settingSelItem[i];
                    Modules[indexSelectedModuleNum].Settingkmk[itemIndexSettingSettei[i]].Value = lstItemSettingSettei[i].Value;
                    needUpdateDataFlg = false;
                }
            }
        }
        /// <summary>
        /// Returns at most the first nLength characters: a null string or a negative length gives
        /// an empty string, and a shorter string comes back whole; "en-US" with 2 gives "en".
        /// </summary>
        public static string Left(string szValue, int nLength)
        {
            if ((szValue == null) || (nLength < 0))
            {
                return string.Empty;
            }

            if (szValue.Length <= nLength)
            {
                return szValue;
            }

            return szValue.Substring(0, nLength);
        }

        /// <summary>
        /// Opens the numeric keypad as a modal dialog for the SystemItem given by itemIndex, filled
        /// with its current value, limits and unit text. The result comes back through
        /// tenkey_SettingChanged. An index outside 0..3 leaves the defaults: value 0, limits 0 and
        /// empty address and unit.
        /// </summary>
        [RelayCommand]
        public void ShowTenkey(int itemIndex)
        {
            ushort inst = 0;
            string addr = "";
            string unit = "";
            ushort maxVal = 0;
            ushort minVal = 0;
            uint value = 0;


            Tenkey.SettingEventHandler tenke_SetteingEvHandl = new Tenkey.SettingEventHandler(tenkey_SettingChanged);
            TenKeyDataInfor dataInfor = new TenKeyDataInfor();

            dataInfor.Title = Properties.Resources.SettingDisp_00;
            dataInfor.DispMpde = EDispMode.DEC;
            dataInfor.DecimalPoint = 0;

            SystemItem chgItem = (SystemItem)itemIndex;

            switch (chgItem)
            {
                case SystemItem.ModuleNum:
                    inst = SystemTab.ModuleNum.Instrument;
                    addr = SystemTab.ModuleNum.Address;
                    value = SystemTab.ModuleNum.Value;
                    maxVal = SystemTab.ModuleNum.MaxValue;
                    minVal = SystemTab.ModuleNum.MinValue;
                    unit = SystemTab.ModuleNum.Unit;
                    // The unit text is the resource named "unit_" plus the item's Unit;
                    // ResourceManager.GetString returns null when no such entry exists.
                    unit = Properties.Resources.ResourceManager.GetString("unit_" + SystemTab.ModuleNum.Unit);
                    break;
                case SystemItem.PlcAddStarNo:
                    // The register start number is per module, so it is read from the selected
                    // module; casting IndexSelected throws if it holds no value.
                    inst = Modules[(ushort)IndexSelected].PlcRegisterStarNo.Instrument;
                    addr = Modules[(ushort)IndexSelected].PlcRegisterStarNo.Address;
                    value = Modules[(ushort)IndexSelected].PlcRegisterStarNo.Value;
                    maxVal = Modules[(ushort)IndexSelected].PlcRegisterStarNo.MaxValue;
                    minVal = Modules[(ushort)IndexSelected].PlcRegisterStarNo.MinValue;
                    unit = Properties.Resources.ResourceManager.GetString("unit_" + Modules[(ushort)IndexSelected].PlcRegisterStarNo.Unit);
                    break;
                case SystemItem.PlcResTimeWait:
                    inst = SystemTab.PlcResTimeWait.Instrument;
                    addr = SystemTab.PlcResTimeWait.Address;
                    value = SystemTab.PlcResTimeWait.Value;
                    maxVal = SystemTab.PlcResTimeWait.MaxValue;
                    minVal = SystemTab.PlcResTimeWait.MinValue;
                    unit = Properties.Resources.ResourceManager.GetString("unit_" + SystemTab.PlcResTimeWait.Unit);
                    break;
                case SystemItem.PlcStartTimeWait:
                    inst = SystemTab.PlcStartTimeWait.Instrument;
                    addr = SystemTab.PlcStartTimeWait.Address;
                    value = SystemTab.PlcStartTimeWait.Value;
                    maxVal = SystemTab.PlcStartTimeWait.MaxValue;
                    minVal = SystemTab.PlcStartTimeWait.MinValue;
                    unit = Properties.Resources.ResourceManager.GetString("unit_" + SystemTab.PlcStartTimeWait.Unit);
                    break;
                default:
                    break;
            }

            dataInfor.Tag1 = itemIndex;
            dataInfor.Tag3 = inst;
            dataInfor.Tag4 = addr;
            dataInfor.CurrentValue = value;
            dataInfor.HighLimit = maxVal;
            dataInfor.LowLimit = minVal;
            dataInfor.Unit = unit;

            // The keypad language follows the first two letters of the UI culture: "ja" selects
            // Japanese, and any other culture selects English.
            string CultureName = Thread.CurrentThread.CurrentUICulture.Name;
            CultureName = Left(CultureName, 2);
            if (CultureName == "ja")
            {
                Tenkey.TenkeyLanguageConfig.CurrentCultureCode = "ja-JP";
            }
            else
            {
                Tenkey.TenkeyLanguageConfig.CurrentCultureCode = "en";
            }

            // These are static keypad settings, set again before each dialog opens.
            Tenkey.TenkeyStyleConfig.ButtonFontFamily = new FontFamily(SystemTab.FontFamily);
            Tenkey.TenkeyStyleConfig.ButtonFontSize = 24.0;
            Tenkey.TenkeyStyleConfig.ButtonFontWeight = System.Windows.FontWeights.Normal;
            Tenkey.TenkeyStyleConfig.ButtonBackground = new SolidColorBrush(System.Windows.Media.Colors.White);

            Tenkey.TenkeyStyleConfig.LabelFontFamily = new FontFamily(SystemTab.FontFamily);
            Tenkey.TenkeyStyleConfig.LabelFontSize = 19.0;
            Tenkey.TenkeyStyleConfig.LabelFontWeight = System.Windows.FontWeights.Normal;

            Tenkey.TenkeyStyleConfig.Lbl1FontFamily = new FontFamily(SystemTab.FontFamily);
            Tenkey.TenkeyStyleConfig.Lbl1FontSize = 15.0;
            Tenkey.TenkeyStyleConfig.Lbl1FontWeight = System.Windows.FontWeights.Normal;
            Tenkey.TenkeyStyleConfig.MainBackground = new SolidColorBrush(
                (System.Windows.Media.Color)ColorConverter.ConvertFromString("#DCDCDC"));

            Tenkey.TenkeyStyleConfig.RectangleFill = new SolidColorBrush(
                (System.Windows.Media.Color)ColorConverter.ConvertFromString("#BAD7A6"));


            // ShowDialog blocks until the keypad closes, and SettingChanged fires while it is
            // open.
            Tenkey tenkeyWin = new Tenkey(this, dataInfor);
            tenkeyWin.SettingChanged += tenke_SetteingEvHandl;
            tenkeyWin.ShowDialog();
            tenkeyWin = null;
        }

        /// <summary>
        /// Applies the entry only when the keypad returned OK and the value changed; Tag1 maps back
        /// to the SystemItem. The double result is cast to ushort or uint, which drops any
        /// fraction. An exception is caught and left unhandled, so the target value stays as it
        /// was.
        /// </summary>
        private void tenkey_SettingChanged(object sender, SettingChangeEventArgs e)
        {
            try
            {
                if (e.ResultOk)
                {
                    double newValue = e.dataInfor.NewValue;
                    int modTag1 = e.dataInfor.Tag1;

                    SystemItem chgItem = (SystemItem)modTag1;

                    if (e.dataInfor.CurrentValue != newValue)
                    {
                        switch (chgItem)
                        {
                            case SystemItem.ModuleNum:
                                SystemTab.ModuleNum.Value = (ushort)newValue;
                                break;
                            case SystemItem.PlcAddStarNo:
                                // The new start number goes to the module selected when the
                                // callback runs.
                                Modules[(ushort)IndexSelected].PlcRegisterStarNo.Value = (uint)newValue;
                                break;
                            case SystemItem.PlcResTimeWait:
                                SystemTab.PlcResTimeWait.Value = (ushort)newValue;
                                break;
                            case SystemItem.PlcStartTimeWait:
                                SystemTab.PlcStartTimeWait.Value = (ushort)newValue;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Constructor
        
        /// <summary>
        /// Modules starts empty; the handler picks the first selection as items are added.
        /// </summary>
        public TalvilioProSIFViewModel()
        {
            this.Modules = new ObservableCollection<ProSIFData>();
            Modules.CollectionChanged += Modules_CollectionChanged;
        }

        /// <summary>
        /// Once the collection holds an item at IndexSelected and the current selection is not in
        /// it, that item becomes ModuleSelected and is marked IsSelected. With IndexSelected 0, the
        /// first Add selects Modules[0], and later adds keep it because it is still contained. A
        /// null IndexSelected makes the comparison false.
        /// </summary>
        private void Modules_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (sender is System.Collections.ObjectModel.ObservableCollection<Model.ProSIFData> _model)
            {
                int _count = _model.Count;
                if (_count > IndexSelected)
                {
                    if (ModuleSelected == null || !_model.Contains(ModuleSelected))
                    {
                        ModuleSelected = _model[(int)IndexSelected];
                        ModuleSelected.IsSelected = true;
                    }
                }
            }
        }


        /// <summary>
        /// Reacts only to Value changes on Settingkmk entries while NeedUpdateDataFlg is false. A
        /// monitor mask (DataType hundreds digit 1) re-expands the flags and renumbers all three
        /// blocks. A settings mask (digit 2) renumbers only the settings and system blocks, since
        /// monitor numbering does not depend on it. The false arguments skip repacking, so the
        /// handler does not write Settingkmk from inside its own change event.
        /// </summary>
        private void Settingkmk_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var settingitem = sender as ItemCommonInfoSIF;


            if (e.PropertyName != null && settingitem != null && !NeedUpdateDataFlg.Value)
            {

                if (e.PropertyName.Equals("Value") && settingitem.DataType / 100 == 1)
                {

                    if (!GetedDataFlg)
                    {
                        GetMonitorSetKmkFromsettingkmk();
                        GetedDataFlg = true;
                    }

                    UpdateItemSelect();

                    UpdateRegisterMonitor(false);
                    UpdateRegisterSettei(false);
                    UpdateRegisterSystem(true);
                }

                else if (e.PropertyName.Equals("Value") && settingitem.DataType / 100 == 2)
                {

                    if (!GetedDataFlg)
                    {
                        GetMonitorSetKmkFromsettingkmk();
                        GetedDataFlg = true;
                    }

                    UpdateItemSelect();

                    UpdateRegisterSettei(false);
                    UpdateRegisterSystem(true);
                }
            }

        }
        #endregion
    }
}
