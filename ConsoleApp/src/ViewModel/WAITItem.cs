/*
 * Pairs a wait block's name with one ItemCommonInfo entry, and the generated WaitBlockName and
 * Item properties notify bindings on change.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BrisaToDataBase;

namespace ConsoleApp.ViewModel
{
    public partial class WAITItem : ObservableObject
    {
        [ObservableProperty]
        private String waitBlockName;

        [ObservableProperty]
        private ItemCommonInfo item;
    }
}
