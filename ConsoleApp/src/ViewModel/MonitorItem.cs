/*
 * Holds the observable state of one monitored unit: many ItemCommonInfo readings, output limits,
 * PID and WAIT blocks with their selected entries, event and TS items, and communication flags.
 * The toolkit generates a public property that raises change notification for each marked field.
 * Whenever ComStatus or IsOnline changes, IsComOnline, IsComErr and IsSetting are recomputed. When
 * the Value of the current PID or WAIT step-number item changes, that step is turned into a
 * zero-based index and sent through a generated relay command, which selects the matching entry
 * from the block collection.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BrisaToDataBase;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace ConsoleApp.ViewModel
{

    public partial class MonitorItem : ObservableObject
    {
        #region Observable Property
        [ObservableProperty]
        private string? productName;
        
        [ObservableProperty]
        private ItemCommonInfo? itemPV;

        [ObservableProperty]
        private ItemCommonInfo? itemSV;

        [ObservableProperty]
        private ItemCommonInfo? itemTimeRe;

        [ObservableProperty]
        private ItemCommonInfo? itemMemNo;

        [ObservableProperty]
        private ItemCommonInfo? itemStepNo;

        [ObservableProperty]
        private ItemCommonInfo? itemRunStop;

        [ObservableProperty]
        private ItemCommonInfo? itemControl;

        [ObservableProperty]
        private ItemCommonInfo? itemAutoManu;

        [ObservableProperty]
        private ItemCommonInfo? itemManuMV;

        [ObservableProperty]
        private ItemCommonInfo? itemAT;

        [ObservableProperty]
        private ItemCommonInfo? itemHold;

        [ObservableProperty]
        private ItemCommonInfo? itemBADV;

        [ObservableProperty]
        private ItemCommonInfo? itemADV;

        [ObservableProperty]
        private ItemCommonInfo? itemHP1;

        [ObservableProperty]
        private ItemCommonInfo? itemHP2;

        [ObservableProperty]
        private ItemCommonInfo? itemLPtime;

        [ObservableProperty]
        private ItemCommonInfo? itemLPArea;

        [ObservableProperty]
        private ItemCommonInfo? itemLPDb;

        [ObservableProperty]
        private ItemCommonInfo? itemMV1;

        [ObservableProperty]
        private ItemCommonInfo? itemMV2;

        [ObservableProperty]
        private ItemCommonInfo? itemCT1;

        [ObservableProperty]
        private ItemCommonInfo? itemCT2;

        /// <summary>
        /// Out_Max only mirrors Out1_Max, so this field also raises the Out_Max notification.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(Out_Max))]
        private double out1_Max = 100;

        [ObservableProperty]
        private double out1_Min;

        /// <summary>
        /// Derived as the negative of Out2_Max, so the default 100 gives -100. Its change notice
        /// comes from the attribute on out2_Max.
        /// </summary>
        public double Out_Min => -Out2_Max;

        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(Out_Min))]
        private double out2_Max = 100;

        
        [ObservableProperty]
        private double out2_Min;

        public double Out_Max => Out1_Max;


        [ObservableProperty]
        private PIDItem? pidItem;

        [ObservableProperty]
        private ObservableCollection<PIDItem>? pidBlockItem = null;

        [ObservableProperty]
        private ItemCommonInfo? pidBlockItemStepNow;

        [ObservableProperty]
        private WAITItem? waitItem;

        [ObservableProperty]
        private ObservableCollection<WAITItem>? waitBlockItem = null;

        [ObservableProperty]
        private ItemCommonInfo? waitBlockItemStepNow;

        [ObservableProperty]
        private EVTItem? eVTItem;

        [ObservableProperty]
        private TSItem? tS1Item;

        [ObservableProperty]
        private TSItem? tS2Item;

        [ObservableProperty]
        private TSItem? tS3Item;

        /// <summary>
        /// Only a value of true counts as online in GetEnableMonitorSetting. Null behaves like
        /// false.
        /// </summary>
        [ObservableProperty]
        private bool? isOnline = false;

        /// <summary>
        /// Initializers do not run the change hooks, so the derived flags keep their own initial
        /// values until ComStatus or IsOnline is first assigned.
        /// </summary>
        [ObservableProperty]
        private int? comStatus = -1;

        [ObservableProperty]
        private bool isComOnline = false;

        [ObservableProperty]
        private bool? isComErr = false;

        [ObservableProperty]
        private bool? isSetting = true;

        

        [ObservableProperty]
        private ItemCommonInfo? itemFlag1;

        [ObservableProperty]
        private ItemCommonInfo? itemFlag2;

        [ObservableProperty]
        private ItemCommonInfo? itemInfo1;

        [ObservableProperty]
        private ItemCommonInfo? itemInfo2;

        [ObservableProperty]
        private OCKTYPE flag = new OCKTYPE();

        #endregion

        /// <summary>
        /// 判斷是否為有效監控項目
        /// </summary>
        private void GetEnableMonitorSetting()
        {
            // A null status returns early and leaves all three derived flags at their last values.
            if (ComStatus is null)
                return;

            //Com錯誤狀態
            switch (ComStatus)
            {
                //Com通訊中
                case 0:
                    IsComOnline = false;
                    IsComErr = false;
                    break;
                //Com加熱中
                //Com CT加熱中
                //Com ramp中
                case 1:
                case 3:
                case 4:
                    // Codes 1, 3 and 4 count as online with no error.
                    IsComOnline = true;
                    IsComErr = false;
                    break;
                //Com通訊異常
                case 2:
                    // Code 2 counts as online with the error flag set.
                    IsComOnline = true;
                    IsComErr = true;
                    break;

                // Any other code, including the initial -1, clears both flags.
                default:
                    IsComOnline = false;
                    IsComErr = false;
                    break;
            }

            // IsSetting is decided separately from the flags above. Code 4 is the only case that
            // can clear it.
            switch (ComStatus)
            {
                //Com通訊中
                case 0:
                //Com加熱中
                //Com通訊異常
                case 1:
                case 2:
                //Com CT加熱中
                case 3:
                    IsSetting = true;
                    break;
                //Com ramp中
                case 4:
                    // The pattern "is true" excludes null, so code 4 with IsOnline null or false
                    // still sets IsSetting to true.
                    if (IsOnline is true)
                        IsSetting = false;
                    else
                        IsSetting = true;
                    break;
                default:
                    IsSetting = true;
                    break;

            }
        }

        #region Field Changed Fun
        /// <summary>
        /// Nothing is wired here. The step handlers are attached by the generated setters through
        /// the partial change hooks below.
        /// </summary>
        public MonitorItem()
        {
            
        }

        /// <summary>
        /// Ignores every property except Value. It converts the one-based step in Value to a
        /// zero-based index for the WAIT block.
        /// </summary>
        private void WaitBlockItemStepNow_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                var item = sender as ItemCommonInfo;
                if (item != null)
                {
                    // For example, Value 3 executes with index 2. A Value of 0 or below is clamped
                    // to index 0.
                    if (item.Value - 1 >= 0)
                        WaitBlockSelectionChangeCommand.Execute(item.Value - 1);
                    else
                        WaitBlockSelectionChangeCommand.Execute(0);
                }
            }
        }

        /// <summary>
        /// Same conversion as the WAIT handler, applied to the PID block. Value 1 selects index 0.
        /// </summary>
        private void PidBlockItemStepNow_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                var item = sender as ItemCommonInfo;
                if (item != null)
                {
                    if (item.Value - 1 >= 0)
                        PidBlockSelectionChangeCommand.Execute(item.Value - 1);
                    else
                        PidBlockSelectionChangeCommand.Execute(0);
                }
            }
        }

        /// <summary>
        /// Unsubscribing the old item before subscribing the new one means only the current step
        /// item drives PID selection. A replaced instance stops changing PidItem.
        /// </summary>
        partial void OnPidBlockItemStepNowChanged(ItemCommonInfo? oldValue, ItemCommonInfo? newValue)
        {
            if (oldValue != null)
                oldValue.PropertyChanged -= PidBlockItemStepNow_PropertyChanged;
            if (newValue != null)
                newValue.PropertyChanged += PidBlockItemStepNow_PropertyChanged;
        }

        /// <summary>
        /// Same hand-over for the WAIT step item, so only the current instance drives WaitItem.
        /// </summary>
        partial void OnWaitBlockItemStepNowChanged(ItemCommonInfo? oldValue, ItemCommonInfo? newValue)
        {
            if (oldValue != null)
                oldValue.PropertyChanged -= WaitBlockItemStepNow_PropertyChanged;
            if (newValue != null)
                newValue.PropertyChanged += WaitBlockItemStepNow_PropertyChanged;
        }

        /// <summary>
        /// Both inputs feed GetEnableMonitorSetting, so a change to either one recomputes the
        /// flags.
        /// </summary>
        partial void OnIsOnlineChanged(bool? value)
        {
            GetEnableMonitorSetting();
        }

        partial void OnComStatusChanged(int? value)
        {
            GetEnableMonitorSetting();
        }

        #endregion

        /// <summary>
        /// The RelayCommand attribute generates WaitBlockSelectionChangeCommand, which the Value
        /// handler executes.
        /// </summary>
        [RelayCommand]
        private void WaitBlockSelectionChange(object e)
        {
            ushort E = 1;
            // TryParse writes 0 to E when parsing fails. A negative or non-numeric argument
            // therefore selects index 0, not the initial 1.
            ushort.TryParse(e.ToString(), out E);
            Console.WriteLine(E.ToString());
            // An index at or past Count leaves WaitItem unchanged. For example, with 5 entries,
            // index 5 does nothing.
            if (WaitBlockItem is not null && E < WaitBlockItem.Count)
            {
                WaitItem = WaitBlockItem[E];
            }
        }

        [RelayCommand]
        private void PidBlockSelectionChange(object e)
        {
            // Parsing works as in the WAIT command: a failed parse yields 0, not 1.
            ushort E = 1;
            ushort.TryParse(e.ToString(), out E);
            Console.WriteLine(E.ToString());
            // A null block or an out-of-range index keeps the current PidItem.
            if (PidBlockItem is not null && E < PidBlockItem.Count)
            {
                PidItem = PidBlockItem[E];
            }
        }

    }
   
}
