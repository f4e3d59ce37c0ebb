using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// ライセンスを持っているかどうかを制御するクラス
    /// </summary>
    public partial class LicenseFlg : ObservableObject
    {
        #region フィールド
        /// <summary>
        /// ライセンスがあるか
        /// </summary>
        [ObservableProperty]
        public bool license;
        #endregion フィールド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseFlg() { }
    }
}
