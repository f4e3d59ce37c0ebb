/*
 * Collects write-error entries for display. AddError appends the command parameter as a
 * WriteErrorItem. ClearError empties the list and ignores its parameter.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace ConsoleApp.ViewModel
{
    public partial class WriteItemErrorViewModel : ObservableObject
    {
        #region フィールド
        /// <summary>
        /// 書き込みエラーアイテム
        /// </summary>
        [ObservableProperty]
        private System.Collections.ObjectModel.ObservableCollection<WriteErrorItem> writeErrorItems = new System.Collections.ObjectModel.ObservableCollection<WriteErrorItem>();

        /// <summary>
        /// TaskMgr
        /// </summary>
        public TaskMgr _task;
        #endregion フィールド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WriteItemErrorViewModel()
        {

        }
        /// <summary>
        /// 書き込みエラーアイテムをリストに追加
        /// </summary>
        /// <param name="s"></param>
        [RelayCommand]
        private void AddError(object s)
        {
            // A parameter that is not a WriteErrorItem makes this cast throw InvalidCastException.
            WriteErrorItem item = (WriteErrorItem)s;
            WriteErrorItems.Add(item);
        }

        [RelayCommand]
        private void ClearError(object s)
        {
            // ObservableCollection.Clear raises one Reset notification rather than a removal per
            // item.
            WriteErrorItems.Clear();
        }
    }
}
