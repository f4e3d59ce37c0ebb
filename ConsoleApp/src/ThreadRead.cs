/*
 * Reads a list of items from each running device on a background thread, while a progress dialog
 * and cancel checks run through the WPF dispatcher. Callers construct it, call SetParameter,
 * optionally set LoadingDisp, then call ReadStart; the thread object can be started only once. The
 * worker, the dispatcher callbacks and ReadAbort share _bAbort. Whether the loop ends or fails,
 * SendComplete then raises OnComplete on the worker thread.
 */
using ConsoleApp.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace ConsoleApp
{
    internal class ThreadRead
    {
        private System.Threading.Thread _thread;
        private bool _bAbort;
        private TaskMgr _task;
        private ushort _nReadEqNo;
        private List<ComRWInf> _lstReadItems;

        internal List<ushort> _RunnEqNoArr = new List<ushort>();

        private bool _bLoadingDisp;
        private double _dProgressValue;
        private formReadDisp readDispDlg;
        /*-------------------------------------------------------------------*/
        public bool SIFReadFlg;

        /*-------------------------------------------------------------------*/

        public event EventHandler OnComplete;

        /*-------------------------------------------------------------------*/
        public bool Abort { get { return _bAbort; } }

        public bool LoadingDisp { set { _bLoadingDisp = value; } }

        public double ProgressValue { get { return _dProgressValue; } }

        public ThreadRead(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            _thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadMethod));
            _thread.IsBackground = true;
            _thread.Priority = System.Threading.ThreadPriority.Highest;
        }

        public void SetParameter(List<ushort> RunEqNoArr, List<ComRWInf> lstItems)
        {
            _RunnEqNoArr = RunEqNoArr;
            _lstReadItems = lstItems;
        }

        public void ReadStart()
        {
            _thread.Start();
        }

        /// <summary>
        /// Blocks the caller until the worker notices the flag between reads and leaves its loops.
        /// </summary>
        public void ReadAbort()
        {
            _bAbort = true;

            _thread.Join();
        }

        private void ThreadMethod()
        {
            List<ComRWInf> lstReadItems = _lstReadItems;
            // With fewer than 5 items no dialog is shown, whatever LoadingDisp was set to; the
            // same flag later decides whether the dialog is closed.
            if (lstReadItems.Count < 5) //Itemlist件数が少ない場合には進捗ダイアログを出さないように変更
            {
                _bLoadingDisp = false;
            }
            try
            {
                // The dialog is created in every run, even when hidden, because the cancel check
                // reads its CancelFlag.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    readDispDlg = new formReadDisp();
                    readDispDlg.Message = Resources.msg017;
                    if (_bLoadingDisp)
                    {
                        readDispDlg.ShowScreen();
                    }
                }));

                for (int i = 0; i < lstReadItems.Count; i++)
                {
                    // Iterates over a copy so the device list can change while reads are in
                    // progress without breaking the loop.
                    foreach (var ch in _RunnEqNoArr.ToList<ushort>())
                    {
                        // CancelFlag is read asynchronously on the UI thread, so a cancel may stop
                        // only a later read, not the one about to start.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (readDispDlg.CancelFlag)
                            {
                                _bAbort = true;
                            }
                        }));

                        // This break leaves only the device loop; later items still post their
                        // progress step, but each of their device loops stops at once.
                        if (_bAbort)
                        {
                            break;
                        }
                        string strAddress = lstReadItems[i].address;
                        ushort nDataNo = lstReadItems[i].DataNo;

                        // The wait for this read is the item's own timeout plus the device-wide
                        // timeout, e.g. 1000 plus 500 gives 1500.
                        _task.ACSCom.TimeOut = lstReadItems[i].TimeOut + _task.DeviceTimeout;
                        var result = _task.Sendcomm.OneItemRead(ch, strAddress, nDataNo, SIFReadFlg);
                        System.Threading.Thread.Sleep(10);
                    }

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Percentage of items started, e.g. index 4 of 10 items gives 40.
                        _dProgressValue = (i / (double)lstReadItems.Count) * 100.0;
                        readDispDlg.ProgressValue = _dProgressValue;
                        _task._dProgressValue = _dProgressValue;
                    }));
                }
                System.Threading.Thread.Sleep(100);
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (_bLoadingDisp)
                    {
                        readDispDlg.CloseScreen();
                    }
                }));

                // A read error flagged on the TaskMgr is reported once after all items, then
                // cleared for the next run.
                if (_task.ReadError == true)
                {
                    MessageBox.Show(string.Format(Resources.msg143), Resources.msg000, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _task.ReadError = false;
                }
            }
            catch (Exception e)
            {
                // On failure the flags are put in the aborted state and the dialog is closed, but
                // completion is still signalled below.
                SIFReadFlg = false;
                _bAbort = true;
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (_bLoadingDisp && readDispDlg != null)
                    {
                        readDispDlg.CloseScreen();
                    }
                }));
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }

            SendComplete();
        }

        /// <summary>
        /// Refreshes the running items only when a handler is attached, so without subscribers the
        /// items are not updated.
        /// </summary>
        private void SendComplete()
        {
            if (OnComplete != null)
            {
                EventArgs args = new EventArgs();
                OnComplete.Invoke(this, args);

                foreach (var item in _task.RunItemArr.ToList<ushort>())
                {
                    _task.UpdateItemCommon(item, "readall");  //完成表示ダイアログのOKボタンを押したと同じ動作
                }
            }
        }

    }
}
