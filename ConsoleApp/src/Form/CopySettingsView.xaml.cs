/*
 * A window whose XAML content is bound to a new CopySettingsViewModel built from the shared
 * TaskMgr.
 */
using System.Windows;

namespace ConsoleApp.Form
{
    /// <summary>
    /// CopySettingsView.xaml の相互作用ロジック
    /// </summary>
    public partial class CopySettingsView : Window
    {
        public CopySettingsView(TaskMgr task)
        {
            InitializeComponent();
            DataContext = new CopySettingsViewModel(task);
        }
    }
}
