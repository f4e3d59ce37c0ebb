using System.Windows;

namespace ConsoleApp.Form
{
    /// <summary>
    /// ウインドウ　ライセンス form.
    /// Shows the licence texts only: the rule that grants a licence is in no file, so this window never
    /// sets LicenseFlgInfo.License and the licensed features stay off.
    /// </summary>
    public partial class formLicense : Window
    {
        //共通クラス.
        public TaskMgr _task;

        /// <summary>
        /// 新規作成
        /// </summary>
        /// <param name="task"></param>
        public formLicense(TaskMgr task)
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            InitializeComponent();
            this._task = task;

            this.Title = Properties.Resources.formLicense_00;
            this.lblLicense.Content = Properties.Resources.formLicense_01;
            this.btnClose.Content = Properties.Resources.formLicense_02;

            // リサイズ不可に設定
            this.ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// 閉じるボタン時処理
        /// </summary>
        private void btnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 閉じる時処理: hides the window unless the application is closing.
        /// </summary>
        private void FormLicenseClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_task._bCloseFlag == false)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Collapsed;
            }
        }
    }
}
