/*
 * Lets the user set a new password or switch to a saved-password mode, starting from the current
 * password hash and the enable marker passed in. After a true DialogResult the caller reads the
 * results from Password and PasswordEnable. The marker is compared with API.HashPassword("True").
 * When it matches, or no password exists, the current-password step is skipped and the
 * new-password fields open at once. Otherwise btnOK_Click works in stages: the first OK verifies
 * the current password and only reveals the new fields, and a later OK either stores the "True"
 * marker or checks and hashes the new password. Cancel leaves both properties at their starting
 * values.
 */
using System.Windows;
using System.Windows.Input;

namespace ConsoleApp.Form
{
    public partial class formPasswordSet : Window
    {
        /// <summary>
        /// Holds the hash passed in until a new password is accepted, and then the hash of that new
        /// password.
        /// </summary>
        public string Password
        {
            get { return _szPassword; }
        }

        public string PasswordEnable
        {
            get { return _szPasswordEnable; }
        }

        private const string MAKERS_PASSWORD = "MAKERS_PASSWORD_PLACEHOLDER";
        private string _szPassword = string.Empty;
        private string _szPasswordEnable = string.Empty;


        public formPasswordSet(string szNowPassword, string szNowPasswordEnable)
        {
            FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");

            InitializeComponent();
            InitLang();

            _szPassword = szNowPassword;
            _szPasswordEnable = szNowPasswordEnable;

            ResizeMode = ResizeMode.NoResize;

            //
            // ひょっとしてこのまま後の処理に進む？
            //
            if (string.IsNullOrEmpty(_szPassword) == true || API.HashPassword("True") == _szPasswordEnable)
            {
                // Reached when there is no current password or the saved-password marker is set.
                // The current-password check in btnOK_Click is also skipped in these cases, so a
                // single OK is enough.
                this.txtNowPassword.Visibility = Visibility.Collapsed;
                this.lblNowPassword.Visibility = Visibility.Collapsed;

                this.txtNewPassword1.Visibility = Visibility.Visible;
                this.lblNewPassword1.Visibility = Visibility.Visible;

                this.txtNewPassword2.Visibility = Visibility.Visible;
                this.lblNewPassword2.Visibility = Visibility.Visible;

                this.chkEnable.Visibility = Visibility.Visible;

                this.txtNewPassword1.Focus();
            }
        }

        /// <summary>
        /// ラベル、ボタンの文字列を設定
        /// </summary>
        private void InitLang()
        {
            //'パスワード管理		
            this.Title = ConsoleApp.Properties.Resources.PasswordSet_000_formPasswordSet;

            //'ｷｬﾝｾﾙ	
            this.btnCancel.Content = ConsoleApp.Properties.Resources.PasswordSet_001_btnCancel;

            //'設定	
            this.btnOK.Content = ConsoleApp.Properties.Resources.PasswordSet_002_btnOK;

            //'新しいパスワード	
            this.lblNewPassword1.Content = ConsoleApp.Properties.Resources.PasswordSet_003_lblNewPassword1;

            //'新しいパスワード再入力	
            this.lblNewPassword2.Content = ConsoleApp.Properties.Resources.PasswordSet_004_lblNewPassword2;

            //'現在のパスワード	
            this.lblNowPassword.Content = ConsoleApp.Properties.Resources.PasswordSet_005_lblNowPassword;

            // パスワード保存
            this.chkEnable.Content = ConsoleApp.Properties.Resources.PasswordCheckBox;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtNowPassword.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            this.txtNewPassword1.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            this.txtNewPassword2.KeyDown += new KeyEventHandler(TextBox_KeyDown);

            // The box starts checked only when the marker passed in equals the "True" hash.
            chkEnable.IsChecked = (API.HashPassword("True") == _szPasswordEnable);

        }

        /// <summary>
        /// The mismatch test fires only when three things hold: the hash of the typed current
        /// password differs, a password exists, and the marker is not the "True" hash. For example,
        /// an empty stored password lets any input through.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            //
            // パスワードが一致しない場合
            //
            if (API.HashPassword(this.txtNowPassword.Password) != this._szPassword && string.IsNullOrEmpty(_szPassword) == false && API.HashPassword("True") != _szPasswordEnable)
            {
                //'入力されたパスワードが異なります。
                string szMsg1 = ConsoleApp.Properties.Resources.PasswordInput_msg003;
                string szMsg2 = ConsoleApp.Properties.Resources.PasswordInput_msg004;
                MessageBox.Show(szMsg1, szMsg2);
                txtNowPassword.Focus();
                return;
            }

            //
            // 入力欄が開いていない場合は、
            // パスワード変更が可能

            //
            if (this.txtNewPassword1.IsVisible == false)
            {
                // On the first successful OK the new fields are revealed and the method returns,
                // so a second OK is needed to apply a change.
                this.txtNewPassword1.Visibility = Visibility.Visible;
                this.lblNewPassword1.Visibility = Visibility.Visible;

                this.txtNewPassword2.Visibility = Visibility.Visible;
                this.lblNewPassword2.Visibility = Visibility.Visible;

                this.chkEnable.Visibility = Visibility.Visible;

                this.txtNewPassword1.Focus();
                return;
            }

            //
            // パスワード保存に変更する場合は
            // 再発効を行うません
            //
            if (chkEnable.IsChecked == true)
            {
                // With the box checked, the new-password fields are ignored: Password keeps the
                // current hash and only the marker changes.
                _szPasswordEnable = API.HashPassword("True");
                this.DialogResult = true;
                this.Close();
                return;
            }

            //
            // 新しいパスワードが一致しない場合
            //
            if (txtNewPassword1.Password != txtNewPassword2.Password)
            {
                //'入力されたパスワードが異なります。
                string szMsg1 = ConsoleApp.Properties.Resources.PasswordInput_msg003;
                string szMsg2 = ConsoleApp.Properties.Resources.PasswordInput_msg004;
                MessageBox.Show(szMsg1, szMsg2);
                txtNewPassword1.Focus();
                txtNewPassword1.SelectAll();
                return;
            }

            this._szPassword = API.HashPassword(txtNewPassword1.Password);
            // A dialog later opened with these values starts with the box unchecked and asks for
            // the current password.
            this._szPasswordEnable = API.HashPassword("False");

            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false also closes the window, and both properties keep their
            // constructor values.
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Attached to all three password boxes in Window_Loaded. Marking the key handled stops it
        /// from bubbling further.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                btnCancel_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                btnOK_Click(sender, e);
                e.Handled = true;
            }
        }
    }
}
