/*
 * Holds three ItemCommonInfo values, ST, TimeOFF and TimeON, as generated properties that raise
 * PropertyChanged when assigned a different value.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;

namespace ConsoleApp.ViewModel
{
    public partial class TSItem : ObservableObject
    {

        [ObservableProperty]
        private ItemCommonInfo itemST;

        [ObservableProperty]
        private ItemCommonInfo itemTimeOFF;

        [ObservableProperty]
        private ItemCommonInfo itemTimeON;

    }
}
