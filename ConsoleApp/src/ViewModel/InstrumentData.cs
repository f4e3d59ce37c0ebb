/*
 * Bindable model for one instrument: its optional number and its common item infos.
 */
using BrisaToDataBase;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class InstrumentData : ObservableObject
    {
        /// <summary>
        /// Nullable, so an instrument can exist without a number.
        /// </summary>
        [ObservableProperty]
        private ushort? instruNo;
        
        [ObservableProperty]
        private ObservableCollection<ItemCommonInfo> itemComms;
    }
}
