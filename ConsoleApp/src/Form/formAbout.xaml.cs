/*
 * A version-information window that shows the monitor program's version and, while the license
 * flag is off, the device software version. The constructor sets the font and locks resizing.
 * UpdateVersionData must then be called to fill the labels from the shared TaskMgr. Closing hides
 * the window instead of destroying it, so the same instance can be shown again.
 */
using System;
using System.Windows;
using BrisaToDataBase;

namespace ConsoleApp.Form
{
    /// <summary>
    /// ウインドウ　バージョン情報 form
    /// </summary>
    public partial class formAbout : Window
    {
        //共通クラス.
        public TaskMgr _task;

        /// <summary>
        /// 新規作成
        /// </summary>
        /// <param name="task"></param>
        public formAbout(TaskMgr task)
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            InitializeComponent();
            this._task = task;

            // リサイズ不可に設定
            this.ResizeMode = ResizeMode.NoResize;
        }

        /// <summary>
        /// バージョン情報の更新
        /// </summary>
        public void UpdateVersionData()
        {
            //モニタプログラムのバージョンを取得
            this.lblConsoleSoftVer.Content = _task.MonitorVer;

            //ライセンスOUTになっているか確認
            if (!_task.LicenseFlgInfo.License)
            {
                //オンラインの場合、オンライン側のバージョンを読み取る（システム領域　変更は保持しない）
                if (this._task.ControlDisplay.OnlineStat == OnlineStatus._Online)
                {
                    //ソフトバージョン
                    String key;
                    // The key combines the first ConnectItemArr entry with add_SoftVer. The same
                    // ItemCommon entry then supplies every argument MakeText needs to format the
                    // displayed value.
                    key = Common.GetDicKey(this._task.ItemArr.ConnectItemArr[0], this._task.add_SoftVer);
                    this.lblDeviceSoftVer.Content = this._task.MakeText(this._task.ItemCommon[key].Instrument, this._task.ItemCommon[key].Address, this._task.ItemCommon[key].Value, this._task.ItemCommon[key].ValueType, this._task.ItemCommon[key].DecimalPoint, this._task.ItemCommon[key].ReadWriteProperty);
                }
                else
                { //オフラインの場合　表示できないので、空欄にする
                    // Offline there is no device value to read, so the label is cleared rather
                    // than left showing a stale version.
                    this.lblDeviceSoftVer.Content = "";
                }

                //ソフト側　表示
                lblDeviceSoftVerTitle.Visibility = Visibility.Visible;
                lblDeviceSoftVer.Visibility = Visibility.Visible;
            }
            else
            {
                // When the license flag is set, the device version title and value are both
                // hidden. Hidden keeps their layout space, unlike Collapsed.
                lblDeviceSoftVerTitle.Visibility = Visibility.Hidden;
                lblDeviceSoftVer.Visibility = Visibility.Hidden;

            }
        }

        /// <summary>
        /// OKボタン時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 閉じるボタン時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAboutClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Unless _bCloseFlag is true, the close is cancelled and the window is collapsed. This
            // keeps the instance alive for reuse, and only a true flag lets it really close.
            if (_task._bCloseFlag == false)
            {
                e.Cancel = true;
                this.Visibility = Visibility.Collapsed;
            }
        }
    }
}
