/*
 * Gates the caller behind a password. The text typed into PasswordBox is hashed with HashPassword
 * and compared with the digest given to the constructor. A match sets DialogResult to true and
 * closes the window, while a mismatch shows a warning and reselects the input so the user can
 * retype it. Cancelling asks for confirmation and then ends the whole process. Enter and Escape,
 * pressed in the box or on the window, run the same OK and Cancel handlers.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace ConsoleApp.Form
{
    public partial class formPasswordInput : Window
    {
        private TaskMgr _task;
        private readonly string _hashedPassword;

        public formPasswordInput(TaskMgr task, string hashedPassword)
        {
            _task = task;

            FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");

            InitializeComponent();
            _hashedPassword = hashedPassword;
            ResizeMode = ResizeMode.NoResize;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Equals is ordinal and case-sensitive, so the stored digest must be in the same
            // lowercase hex form that HashPassword produces. A null stored value never matches.
            if (HashPassword(PasswordBox.Password).Equals(_hashedPassword) == false)
            {
                //'入力されたパスワードが異なります。
                string szMsg1 = ConsoleApp.Properties.Resources.PasswordInput_msg003;
                string szMsg2 = ConsoleApp.Properties.Resources.PasswordInput_msg004;
                System.Windows.MessageBox.Show(szMsg1, szMsg2, MessageBoxButton.OK, MessageBoxImage.Warning);
                PasswordBox.Focus();
                PasswordBox.SelectAll();
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            string szMsg1 = ConsoleApp.Properties.Resources.msg002;
            string szMsg2 = ConsoleApp.Properties.Resources.msg000;
            if (System.Windows.MessageBox.Show(szMsg1, szMsg2, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Exits the process instead of returning a false DialogResult, so the caller never
                // sees a cancelled dialog. Answering No leaves the dialog open.
                System.Environment.Exit(0); // ﾌﾟﾛｸﾞﾗﾑの終了
            }
        }

        private void PasswordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                btnOK_Click(sender, e);
                // Marking the key handled stops the bubbling KeyDown from reaching Window_KeyDown,
                // which would otherwise run the same handler a second time.
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                btnCancel_Click(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// SHA-256 yields 32 bytes, and each byte is written as two lowercase hex digits ("x2" pads
        /// 0x0A to "0a"), so the result is always 64 characters.
        /// </summary>
        public static string HashPassword(string password)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // パスワードをUTF8エンコードしてハッシュ化
                byte[] hashedBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(password));

                // バイト配列を16進数の文字列に変換
                StringBuilder builder = new StringBuilder();
                foreach (byte b in hashedBytes)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                btnCancel_Click(sender, e);
                e.Handled = true;
            }
            else if (e.Key == System.Windows.Input.Key.Enter)
            {
                btnOK_Click(sender, e);
                e.Handled = true;
            }
        }
    }
}
