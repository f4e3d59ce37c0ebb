using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BrisaToDataBase;

namespace ConsoleApp.ViewModel
{
    public partial class PIDItem : ObservableObject
    {
        [ObservableProperty]
        private String pidBlockName;

        [ObservableProperty]
        private ItemCommonInfo itemP;

        [ObservableProperty]
        private ItemCommonInfo itemI;

        [ObservableProperty]
        private ItemCommonInfo itemD;

        /// <summary>
        /// itemPb and itemPB differ only in case, yet they generate the distinct properties ItemPb
        /// and ItemPB.
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfo itemPb;
        [ObservableProperty]
        private ItemCommonInfo itemIb;
        [ObservableProperty]
        private ItemCommonInfo itemDb;
        [ObservableProperty]
        private ItemCommonInfo itemRSET;
        [ObservableProperty]
        private ItemCommonInfo itemPB;
    }
}
