/*
 * Top level of the group, branch, instrument and item nesting; holds a group name and its
 * branches.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace ConsoleApp.ViewModel
{
    public partial class GroupData : ObservableObject
    {
        /// <summary>
        /// Initialized so a new group shows an empty name rather than null.
        /// </summary>
        [ObservableProperty] private string groupName = string.Empty;

        [ObservableProperty] private ObservableCollection<BranchData> groupBranchs;
    }
}
