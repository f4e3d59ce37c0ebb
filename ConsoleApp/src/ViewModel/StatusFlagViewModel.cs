/*
 * Keeps a list of StatusFlag rows and keeps each row's BitState in step with the raw value of its
 * Flag item. AddStatusFlg appends a row and subscribes to its Flag's PropertyChanged. When Value
 * changes, Flag_PropertyChanged maps the item's Address to a row index and UpdateBitStatusFlg
 * splits that row's value into 16 booleans through the Bit mask table. ClearStatusFlg unsubscribes
 * every row's Flag before emptying the list. Rows are picked by position, so they must be added in
 * the order the address mapping expects.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// StatusFlagの取扱いクラス
    /// </summary>
    public partial class StatusFlagViewModel : ObservableObject
    {
        #region フィールド

        /// <summary>
        /// 状態オリジナル生データをBit毎に解析するためのリスト
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<StatusFlag> statusFlagItems = new ObservableCollection<StatusFlag>();

        /// <summary>
        /// 測定対象No
        /// </summary>
        [ObservableProperty]
        public ushort instrumentNoCbx;

        /// <summary>
        /// ビット演算に使用する配列
        /// </summary>
        public ushort[] Bit = { 0x01, 0x02, 0x0004, 0x0008, 0x0010, 0x0020, 0x0040, 0x0080, 0x0100, 0x0200, 0x0400, 0x0800, 0x1000, 0x2000, 0x4000, 0x8000 };
        #endregion フィールド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StatusFlagViewModel() { }
        /// <summary>
        /// 状態オリジナル生データをBit毎に解析するためのリストに値を追加
        /// </summary>
        /// <param name="sender"></param>
        [RelayCommand]
        private void AddStatusFlg(object sender)
        {
            // The command parameter must be a StatusFlag, or the cast throws InvalidCastException.
            StatusFlag statusFlagItem = (StatusFlag)sender;
            StatusFlagItems.Add(statusFlagItem);
            // Subscribes to the item's current Flag; the status window's device combo removes it
            // when it replaces Flag, and clearing the list removes it for every item.
            statusFlagItem.Flag.PropertyChanged += Flag_PropertyChanged;
        }

        /// <summary>
        /// 監視データのソースが変更された際に呼ばれる関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Flag_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property notifications are ignored; only a Value change re-splits the bits.
            if (e.PropertyName == "Value")
            {
                BrisaToDataBase.ItemCommonInfo itemInfo = (BrisaToDataBase.ItemCommonInfo)sender!;
                int index = 0;
                // For example, Address "03EDH" gives index 1, the second row. Any unlisted address
                // updates row 0. The bits are then read from StatusFlagItems[index].Flag, not from
                // sender.
                switch (itemInfo.Address)
                {
                    case "03ECH":
                        index = 0;
                        break;
                    case "03EDH":
                        index = 1;
                        break;
                    case "03F5H":
                        index = 2;
                        break;
                    default:
                        index = 0;
                        break;
                }
                UpdateBitStatusFlg(index);
            }
        }

        /// <summary>
        /// StatusFlagのbit更新
        /// </summary>
        /// <param name="index"></param>
        public void UpdateBitStatusFlg(int index)
        {
            // Example: a Value of 0x0005 matches masks 0x01 and 0x0004, so BitState[0] and
            // BitState[2] become true and the other 14 false.
            for (ushort num = 0; num < 16; num++)
            {
                if ((StatusFlagItems[index].Flag.Value & Bit[num]) != 0)
                {
                    StatusFlagItems[index].BitState[num] = true;
                }
                else
                {
                    StatusFlagItems[index].BitState[num] = false;
                }
            }
        }

        /// <summary>
        /// 状態オリジナル生データをBit毎に解析するためのリストをクリア
        /// </summary>
        /// <param name="sender"></param>
        [RelayCommand]
        private void ClearStatusFlg(object sender)
        {
            // Unsubscribing first means the removed rows' Flag items no longer call
            // Flag_PropertyChanged, where indexing the emptied list would throw.
            foreach (StatusFlag item in StatusFlagItems)
            {
                item.Flag.PropertyChanged -= Flag_PropertyChanged;
            }
            StatusFlagItems.Clear();
        }
    }
}
