/*
 * Backs a dialog that picks a source and a destination item and copies common properties from the
 * first to the second through TaskMgr. The list holds the task's connected item ids, de-duplicated
 * and sorted ascending. Both selections start on the first entry. Ok copies and closes with a true
 * result, while Cancel closes with false.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ConsoleApp;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

public partial class CopySettingsViewModel : ObservableObject
{
  [ObservableProperty]
  private ObservableCollection<DisplayItem> copyItemArr;

  [ObservableProperty]
  [NotifyPropertyChangedFor(nameof(CanOk))]
  private DisplayItem selectedSourceItem;

  [ObservableProperty]
  [NotifyPropertyChangedFor(nameof(CanOk))]
  private DisplayItem selectedDestItem;

  public TaskMgr _task { get; set; }

  public CopySettingsViewModel(TaskMgr task)
  {
    _task = task;

    copyItemArr = new ObservableCollection<DisplayItem>(
      _task.ItemArr.ConnectItemArr
        .Distinct()
        .OrderBy(id => id)
        .Select(id => new DisplayItem { Id = id })
    );

    selectedSourceItem = copyItemArr.FirstOrDefault();
    selectedDestItem = copyItemArr.FirstOrDefault();
  }

  /// <summary>
  /// Both selections start on the same item, so this stays false until they differ; the attributes
  /// on both fields re-raise it on each change (for example, ids 3 and 3 give false).
  /// </summary>
  public bool CanOk =>
    SelectedSourceItem != null &&
    SelectedDestItem != null &&
    SelectedSourceItem.Id != SelectedDestItem.Id;

  [RelayCommand]
  private void Ok(Window window)
  {
    if (SelectedSourceItem == null || SelectedDestItem == null)
      return;

    ushort sourceId = SelectedSourceItem.Id;
    ushort destId = SelectedDestItem.Id;
    _task.CopyItemCommonProperties(sourceId, destId);

    window.DialogResult = true;
    window.Close();
  }

  [RelayCommand]
  private void Cancel(Window window)
  {
    window.DialogResult = false;
    window.Close();
  }
}
