/*
 * Groups six ItemCommonInfo values for data binding, paired as A1, A2 and A3, each with an H
 * counterpart.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;

namespace ConsoleApp.ViewModel
{
    public partial class EVTItem : ObservableObject
    {
        /// <summary>
        /// The generator turns itemA1 into the public property ItemA1, which raises PropertyChanged
        /// when it is assigned a different value.
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfo itemA1;
        [ObservableProperty]
        private ItemCommonInfo itemA1H;
        [ObservableProperty]
        private ItemCommonInfo itemA2;
        [ObservableProperty]
        private ItemCommonInfo itemA2H;
        [ObservableProperty]
        private ItemCommonInfo itemA3;
        [ObservableProperty]
        private ItemCommonInfo itemA3H;
    }
}
