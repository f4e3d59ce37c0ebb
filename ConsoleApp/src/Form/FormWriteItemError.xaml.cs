/*
 * Window that lists write errors through a WriteItemErrorViewModel holding the shared TaskMgr.
 * UpdateErrorText sets the text of the first ComErrorNo entries of WriteErrorItems from six
 * resource strings chosen by each entry's Ecst code. The download dialog clears the list and
 * ComErrorNo before each write. Closing collapses the window unless _task._bCloseFlag is set, so
 * the instance is reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using ConsoleApp.Properties;

namespace ConsoleApp.Form
{
    /// <summary>
    /// FormWriteItemError.xaml の相互作用ロジック
    /// </summary>
    public partial class formWriteItemError : Window
    {
        public ViewModel.WriteItemErrorViewModel ViewModel => (ViewModel.WriteItemErrorViewModel)DataContext;

        List<String> listErrorText = new List<string>();
        public formWriteItemError(TaskMgr task)
        {
            FontFamily = new FontFamily("Yu Gothic UI");
            this.InitializeComponent();

            // DataContext must be set before _task, because the ViewModel property casts
            // DataContext.
            DataContext = new ViewModel.WriteItemErrorViewModel();
            ViewModel._task = task;

            #region エラーメッセージ
            // The order fixes the indices UpdateErrorText uses. Entries 0 to 4 serve _NonCmd to
            // _KeyStat, and entry 5 serves both _NonRespon and _NG.
            listErrorText.Clear();
            listErrorText.Add(Properties.Resources.formError_ComError_00);
            listErrorText.Add(Properties.Resources.formError_ComError_01);
            listErrorText.Add(Properties.Resources.formError_ComError_02);
            listErrorText.Add(Properties.Resources.formError_ComError_03);
            listErrorText.Add(Properties.Resources.formError_ComError_04);
            listErrorText.Add(Properties.Resources.formError_ComError_05);
            #endregion
            ResizeMode = ResizeMode.CanMinimize;
        }
        public void UpdateErrorText()
        {
            // WriteErrorItems needs entries 0 to ComErrorNo - 1. Codes with no case, such as _OK
            // or _chksum, keep their previous text.
            if (ViewModel._task.ComErrorNo == 0)
            {
                return;
            }
            for (ushort i = 0; i < ViewModel._task.ComErrorNo; i++)
            {
                switch (ViewModel.WriteErrorItems[i].ErrorIndex)
                {
                    // 無効コマンド
                    case Ecst._NonCmd:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[0];
                        break;
                    // 無効アイテム
                    case Ecst._NonItem:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[1];
                        break;
                    // 指定範囲外
                    case Ecst._OutRange:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[2];
                        break;
                    // AT実行中 
                    case Ecst._ATStat:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[3];
                        break;
                    // キーロック中
                    case Ecst._KeyStat:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[4];
                        break;
                    // R異常始終了
                    case Ecst._NonRespon:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[5];
                        break;
                    // W異常終了
                    case Ecst._NG:
                        ViewModel.WriteErrorItems[i].ErrorText = listErrorText[5];
                        break;
                    default:
                        break;
                }
            }
        }
        private void btnErrorDisExit(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void FormClosing(object sender, CancelEventArgs e)
        {
            if (!ViewModel._task._bCloseFlag)
            {
                e.Cancel = true; // キャンセルしたいのでtrueをセットする
                this.Visibility = Visibility.Collapsed;
            }
        }
    }


}
