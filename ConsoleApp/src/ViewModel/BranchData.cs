/*
 * Bindable model for a branch: a name plus its instruments, exposed through generated
 * change-notifying properties.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class BranchData : ObservableObject
    {
        /// <summary>
        /// Starts null, unlike GroupData's name.
        /// </summary>
        [ObservableProperty] private string branchName;

        [ObservableProperty] private ObservableCollection<InstrumentData> instruDatas;
    }
}
