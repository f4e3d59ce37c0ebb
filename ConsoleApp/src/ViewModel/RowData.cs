/*
 * Holds one row's cells, each an ItemCommonInfo.
 */
using BrisaToDataBase;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class RowData : ObservableObject
    {
        /// <summary>
        /// Plain property: replacing the collection raises no change notification, while adding or
        /// removing cells does.
        /// </summary>
        public ObservableCollection<ItemCommonInfo> Cells { get; set; } = new ObservableCollection<ItemCommonInfo>();
    }
}
