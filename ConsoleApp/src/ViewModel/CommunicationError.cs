using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// 通信エラー制御クラス
    /// </summary>
    public partial class CommunicationError : ObservableObject
    {
        #region フィールド
        /// <summary>
        /// 測定器台数
        /// </summary>
        [ObservableProperty]
        public ushort instrument;

        /// <summary>
        /// 通信エラー状態
        /// </summary>
        [ObservableProperty]
        private CommunicationStatus commErrStat;
        #endregion フィールド
    }
}
