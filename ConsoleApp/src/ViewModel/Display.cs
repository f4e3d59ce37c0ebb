using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// wpf画面制御クラス
    /// </summary>
    public partial class Display : ObservableObject
    {
        #region フィールド

        /// <summary>
        /// ACSNet Orders 接続ステータス
        /// </summary>
        [ObservableProperty]
        private OnlineStatus onlineStat;

        /// <summary>
        /// ConnectReal中フラグ
        /// </summary>
        [ObservableProperty]
        private bool connectCkDuringFlg = false;

        /// <summary>
        /// 読み取り接続台数
        /// </summary>
        [ObservableProperty]
        public ushort connectItemCount;
        #endregion フィールド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Display() { }
    }
}
