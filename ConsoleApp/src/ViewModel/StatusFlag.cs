/*
 * Holds one observable status-flag row: the shared item whose Value carries the raw status word, a
 * display name, instrument and flag-type numbers, an explanation, and two parallel 16-slot
 * collections for per-bit state and per-bit text. The constructor pre-fills both collections so
 * callers can assign by bit index without adding first.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// 状態オリジナル生データをBit毎に解析するためのフラグ制御クラス
    /// </summary>
    public partial class StatusFlag : ObservableObject
    {
        #region フィールド
        /// <summary>
        /// ACS共通フラグリスト
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfo flag = null!;

        /// <summary>
        /// 表示用のモニターステートフラグ名
        /// </summary>
        [ObservableProperty]
        public string? monStateFlagName;

        /// <summary>
        /// bit連していの配列
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<bool> bitState = new ObservableCollection<bool>();

        /// <summary>
        /// Flag種によって右リスト作成し直す必要があるため、Flag種変更を通知するためのプロパティ
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<string> bitExplain = new ObservableCollection<string>();

        /// <summary>
        ///  測定対象No
        /// </summary>
        [ObservableProperty]
        public ushort? instrumentNo;

        /// <summary>
        /// Flag種番号
        /// </summary>
        [ObservableProperty]
        public ushort? flgTypeNo;

        /// <summary>
        /// トレンド監視状態説明
        /// </summary>
        [ObservableProperty]
        public string? stateFlagExplain;

        #endregion フィールド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StatusFlag()
        {
            // Sixteen slots, one per bit of a 16-bit word, matching the 16 masks in
            // StatusFlagViewModel.Bit, with slot 0 for the lowest bit.
            for (ushort num = 0; num < 16; num++)
            {
                // UpdateBitStatusFlg overwrites BitState[num] in place and never adds, so a row
                // with fewer than 16 entries would throw ArgumentOutOfRangeException there.
                BitState.Add(false);
                BitExplain.Add("");
            }
        }
    }
}
