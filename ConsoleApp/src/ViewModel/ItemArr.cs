using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    /// <summary>
    /// acsNet orders接続アドレス制御クラス
    /// </summary>
    public partial class ItemArr : ObservableObject
    {
        /// <summary>
        /// 測定するアドレス
        /// </summary>
        [ObservableProperty]
        public ObservableCollection<ushort> connectItemArr = new ObservableCollection<ushort>();
    }
}
