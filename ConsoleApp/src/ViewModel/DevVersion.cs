using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// 機種バージョン制御クラス
    /// </summary>
    public partial class DevVersion : ObservableObject
    {
        /// <summary>
        /// デバイスバージョン
        /// </summary>
        [ObservableProperty]
        private ACS2DeviceVer devVer = ACS2DeviceVer.FromV007;
    }
}
