/*
 * An optional notice window: if the task's CopyAlarmFormHidden flag is set it closes as soon as it
 * loads, the check box sets that flag, and OK hides the window rather than closing it.
 */
using System.Windows;

namespace ConsoleApp.Form
{
    /// <summary>
    /// Interaction logic for formCopyAlarm.xaml
    /// </summary>
    public partial class formCopyAlarm : Window
    {
        private TaskMgr _task;

        public formCopyAlarm(TaskMgr task)
        {
            InitializeComponent();
            _task = task;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (_task.CopyAlarmFormHidden)
            {
                Close();
            }
        }

        private void Display_Checkbox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate state counts as unchecked.
            _task.CopyAlarmFormHidden = Display_Checkbox.IsChecked == true;
        }

        private void OK_button_Click(object sender, RoutedEventArgs e)
        {
            //Close just hide, saving memory.
            Hide();
        }
    }
}
