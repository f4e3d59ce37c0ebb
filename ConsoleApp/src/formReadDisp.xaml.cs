/*
 * Shows a progress window whose message and percentage can be set from any thread, because each
 * setter stores the value and then pushes it to the controls through the window's Dispatcher.
 * Closing the window by any route, including CloseScreen, raises CancelFlag, which callers can
 * poll to stop their work.
 */
using System;
using System.Windows;

namespace ConsoleApp
{
    public partial class formReadDisp : Window
    {
        /// <summary>
        /// Set as soon as the window starts closing and never reset afterwards.
        /// </summary>
        private bool _bCancelFlag;
        private string _message;
        private double _progressValue;

        public bool CancelFlag
        {
            get { return this._bCancelFlag; }
        }

        public string Message
        {
            get { return this._message; }
            set
            {
                this._message = value;
                System.Windows.Controls.Label lblMessage = this.lblMessage;
                string str;
                // The label is captured outside the lambda and written on the UI thread, so a
                // caller on a worker thread blocks until the text is shown.
                this.Dispatcher.Invoke<object>((Func<object>)(() =>
                {
                    System.Windows.Controls.Label label = lblMessage;
                    str = value;
                    object obj = (object)str;
                    label.Content = (object)str;
                    return obj;
                }));
            }
        }

        public double ProgressValue
        {
            get { return this._progressValue; }
            set
            {
                this._progressValue = value;
                this.Dispatcher.Invoke((Action)(() =>
                {
                    this.pgrWaitBar.Value = value;
                    // The percent label truncates the value, so 42.9 shows as "42%... " while the
                    // bar keeps the exact value.
                    this.lblPercent.Content = (object)$"{((int)value).ToString()}%... ";
                }));
            }
        }

        public formReadDisp()
        {
            this.FontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            this.InitializeComponent();
            this._bCancelFlag = false;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this._bCancelFlag = true;
        }

        public void ShowScreen()
        {
            // Show and Close are marshalled to the window's thread so that background code can
            // open and dismiss the window.
            this.Dispatcher.Invoke((Action)(() => this.Show()));
        }

        public void CloseScreen()
        {
            this.Dispatcher.Invoke((Action)(() => this.Close()));
        }
    }
}
