/*
 * Writes item values from the TaskMgr's item tables to instruments on a background thread, one hex
 * word string per item and instrument. SetParameter chooses the target instruments and picks the
 * item list from the address's list type. WriteStart runs ThreadMethod, which shows a progress
 * dialog through the dispatcher, sends each block, and retries failed blocks one address at a
 * time, sending any that still fail to an error window. SIFWriteFlg, read for every address,
 * decides which item table supplies the values and how keys are built. Whether the loop finishes
 * or throws, SendComplete then raises OnComplete on the worker thread.
 */
using ConsoleApp.Class;
using ConsoleApp.Properties;
using ConsoleApp.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace ConsoleApp
{
    /// <summary>
    /// Worker that writes one list of items to each selected instrument, retrying a failed block
    /// one address at a time.
    /// </summary>
    internal class ThreadWrite
    {
        /// <summary>
        /// Created once in the constructor, and a Thread can only be started once, so each
        /// ThreadWrite instance supports a single WriteStart.
        /// </summary>
        private System.Threading.Thread _thread;
        /// <summary>
        /// Set by WriteAbort or by the dialog's Cancel through the queued check. After it is set,
        /// the inner loop breaks and each later item breaks on its first instrument, so the
        /// remaining items pass with no writes and no progress updates.
        /// </summary>
        private bool _bAbort;
        private TaskMgr _task;
        private ushort _nWriteEqNo;
        private List<ComRWInf> _lstWritenComs;
        /// <summary>
        /// Used only to choose the list type in SetParameter; the written addresses come from the
        /// item list itself.
        /// </summary>
        private string _address;

        /// <summary>
        /// Target instruments, replaced by SetParameter; the worker walks a copy of this list for
        /// each item.
        /// </summary>
        internal List<ushort> _nWriteEqNoArr = new List<ushort>();
        /// <summary>
        /// Controls only showing and closing the dialog; the dialog object is created either way.
        /// Unlike the read thread, the item count does not turn it off.
        /// </summary>
        private bool _bLoadingDisp;
        /// <summary>
        /// Progress from 0 to 100, written on the UI thread inside the progress update.
        /// </summary>
        private double _dProgressValue;
        /// <summary>
        /// Created on the UI thread at the start of ThreadMethod. It is still null if an exception
        /// occurs first, which is why the catch block checks it.
        /// </summary>
        private formReadDisp readDispDlg;
        /*------------------------------------------------------------------*/
        public event EventHandler OnComplete;

        /// <summary>
        /// When true, value keys use _task.SelectingModuleNo instead of the instrument number, but
        /// the write still goes to each instrument in the list.
        /// </summary>
        public bool SIFWriteFlg;

        public bool Abort { get { return _bAbort; } }

        /// <summary>
        /// Must be set before WriteStart, since the worker reads it when it creates the dialog.
        /// </summary>
        public bool LoadingDisp { set { _bLoadingDisp = value; } }

        public double ProgressValue { get { return _dProgressValue; } }

        public ThreadWrite(TaskMgr task)
        {
            _task = task;
            _bAbort = false;

            _thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadMethod));
            // A background thread does not keep the process alive if the application exits during
            // a write.
            _thread.IsBackground = true;
            _thread.Priority = System.Threading.ThreadPriority.Highest;
        }

        /*------------------------------------------------------------------*/
        public void SetParameter(List<ushort> RunEqNoArr, string address)
        {
            // The item list comes from the address's list type, so this must be called before
            // WriteStart.
            _nWriteEqNoArr = RunEqNoArr;
            _address = address;

            // The list type is derived from the address, and that type selects which item list
            // gets written.
            EListType type = _task.GetEListType(_address);
            _lstWritenComs = _task.GetItemList(type);
        }

        /*------------------------------------------------------------------*/
        public void WriteStart()
        {
            // Calling this a second time throws, because the thread has already been started.
            _thread.Start();
        }

        public void WriteAbort()
        {
            // The worker sees the flag only at its checks before and after each block write, so a
            // write in progress still completes.
            _bAbort = true;

            // Blocks the caller until ThreadMethod, including SendComplete and its handlers, has
            // returned.
            _thread.Join();
        }

        /*------------------------------------------------------------------*/
        private void ThreadMethod()
        {
            // Key of the current address in whichever item table SIFWriteFlg selects.
            string strKeyY;
            // Holds the concatenated words for a block write, then a single word during each
            // retry.
            string strKeyP = "";//for GetDicKey
            List<ComRWInf> lstWriteItems = _lstWritenComs;
            try
            {
                // Invoke blocks until the dialog exists, unlike the queued cancel check that
                // follows.
                Application.Current.Dispatcher.Invoke(new Action(() =>          //Loading dialog
                {
                    readDispDlg = new formReadDisp();
                    readDispDlg.Message = Resources.msg018;//message
                    if (_bLoadingDisp)
                    {
                        readDispDlg.ShowScreen();      //Start dialog
                    }
                }));

                // Outer loop over items, inner loop over instruments, so each item goes to every
                // selected instrument before the next item.
                for (int i = 0; i < lstWriteItems.Count; i++)
                {
                    foreach (var ch in _nWriteEqNoArr.ToList<ushort>())     //Write for all equipment numbers selected
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            if (readDispDlg.CancelFlag)
                            {
                                _bAbort = true;
                            }
                        }));

                        if (_bAbort)
                        {
                            break;
                        }
                        string strAddress = lstWriteItems[i].address;
                        ushort nDataNo = lstWriteItems[i].DataNo;
                        // Holds the last value read; each address overwrites it before use.
                        long nData = 0;

                        _task.ACSCom.TimeOut = lstWriteItems[i].TimeOut + _task.DeviceTimeout;
                        // Must be cleared for each instrument, because the word string is built by
                        // appending.
                        strKeyP = "";//Reset the strKeyP before calling GetDicKey

                        // Only the first four characters are parsed as hex; for example "03E8H"
                        // gives 0x03E8, which is 1000.
                        int nHexAddress = Convert.ToInt32(strAddress.Substring(0, 4), 16);
                        // The loop runs nDataNo+1 times, because the bound is inclusive; DataNo 13
                        // covers 14 consecutive addresses.
                        for (ushort i2 = 0; i2 <= nDataNo; ++i2)
                        {
                            // Example: base 0x03E8 with i2 = 2 gives 0x03EA, formatted as "03EAH".
                            int nHexAddress1 = nHexAddress + i2;
                            string strAddress2 = string.Format("{0:X4}H", nHexAddress1);

                            if (SIFWriteFlg == false)
                            {
                                strKeyY = Common.GetDicKey(ch, strAddress2);
                                nData = _task.ItemCommon[strKeyY].Value;
                            }
                            else
                            {
                                strKeyY = Common.GetDicKeySIF(_task.SelectingModuleNo, strAddress2);
                                nData = _task.ItemCommon_SIFAllModule[strKeyY].Value;
                            }

                            // Each value becomes exactly four hex digits: left-padded, and only
                            // the rightmost four kept.
                            strKeyP += (API.Right("0000" + API.ConvLongToHex(nData), 4));
                        }

                        // Placeholder value, overwritten by the block write on both branches.
                        Ecst nRet = Ecst._OK;
                        if (SIFWriteFlg == false)
                            nRet = _task.Sendcomm.OneItemWrite(ch, strAddress, nDataNo, strKeyP, false, false);
                        else
                            nRet = _task.Sendcomm.OneItemWrite(ch, strAddress, nDataNo, strKeyP, false, true);

                        // Checked after the write so a cancel seen during the write skips both the
                        // retry and this instrument's progress update.
                        if (_bAbort)
                        {
                            break;
                        }

                        // On failure every address in the block is rewritten singly with a 100
                        // timeout, and only addresses that still fail are listed.
                        if (nRet != Ecst._OK) //Send command status check
                        {
                            // Example: a failed block at 03E8H with DataNo 2 is retried as 03E8H,
                            // 03E9H and 03EAH, each sent with data number 0 and its own single
                            // word.
                            for (ushort j = 0; j <= nDataNo; ++j)
                            {
                                int nHexAddr = nHexAddress + j;
                                string strAddr = string.Format("{0:X4}H", nHexAddr);
                                // Retry values come from the same dictionary and key as the block
                                // write.
                                if (SIFWriteFlg == false)
                                {
                                    strKeyY = Common.GetDicKey(ch, strAddr);
                                    nData = _task.ItemCommon[strKeyY].Value;
                                }
                                else
                                {
                                    strKeyY = Common.GetDicKeySIF(_task.SelectingModuleNo, strAddr);
                                    nData = _task.ItemCommon_SIFAllModule[strKeyY].Value;
                                }
                                strKeyP = (API.Right("0000" + API.ConvLongToHex(nData), 4));
                                // Replaces the per-item timeout for retries; the next block sets
                                // it again from the item.
                                _task.ACSCom.TimeOut = 100;
                                Ecst nRetryRet;
                                if (SIFWriteFlg == false)
                                    nRetryRet = _task.Sendcomm.OneItemWrite(ch, strAddr, 0, strKeyP, false, false);
                                else
                                    nRetryRet = _task.Sendcomm.OneItemWrite(ch, strAddr, 0, strKeyP, false, true);
                                if (nRetryRet != Ecst._OK)
                                {
                                    WriteErrorItem errorItem = new WriteErrorItem();
                                    // Takes the counter before the increment below, so the first
                                    // listed error gets the counter's starting value.
                                    errorItem.Index = _task.ComErrorNo;
                                    if (SIFWriteFlg == false)
                                        strKeyY = Common.GetDicKey(ch, strAddr);
                                    else
                                        strKeyY = Common.GetDicKeySIF(_task.SelectingModuleNo, strAddr);
                                    if (SIFWriteFlg == false)
                                    {
                                        errorItem.Name = _task.ItemCommon[strKeyY].Name;
                                        errorItem.InstrumentNo = ch;
                                    }
                                    else
                                    {
                                        errorItem.Name = _task.ItemCommon_SIFAllModule[strKeyY].Name;
                                        errorItem.InstrumentNo = _task.SelectingModuleNo;
                                    }
                                    // The recorded error is the code from the block write, not
                                    // from the single retry.
                                    errorItem.ErrorIndex = nRet;
                                    // NG and NonRespon share one text; any other code leaves
                                    // ErrorText unset.
                                    switch (nRet)
                                    {
                                        case Ecst._NonCmd:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_00;
                                            break;
                                        case Ecst._NonItem:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_01;
                                            break;
                                        case Ecst._OutRange:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_02;
                                            break;
                                        case Ecst._ATStat:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_03;
                                            break;
                                        case Ecst._KeyStat:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_04;
                                            break;
                                        case Ecst._NG:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_05;
                                            break;
                                        case Ecst._NonRespon:
                                            errorItem.ErrorText = Properties.Resources.formError_ComError_05;
                                            break;
                                    }
                                    errorItem.MemoStrIndex = 0;
                                    // Checked on the worker thread, but the window is constructed
                                    // on the UI thread so it belongs to the application
                                    // dispatcher.
                                    if (_task._formWriteItemError == null)
                                    {
                                        // The error window is created lazily and reused while that
                                        // field stays set.
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            _task._formWriteItemError = new ConsoleApp.Form.formWriteItemError(_task);
                                        }));
                                    }
                                    // Synchronous, so the worker waits until the error row is
                                    // added before it retries the next address.
                                    _task._formWriteItemError.Dispatcher.Invoke(new Action(() =>
                                    {
                                        _task._formWriteItemError.ViewModel.AddErrorCommand.Execute(errorItem);
                                    }));
                                    // ComErrorNo numbers listed errors in order across
                                    // instruments.
                                    _task.ComErrorNo++;
                                }
                            }
                        }
                        // Short pause between instruments after each block and its retries.
                        System.Threading.Thread.Sleep(10);

                        // Invoke waits for this update, so i is still the current item here,
                        // unlike the queued update in the read thread. With 4 items the bar shows
                        // 0, 25, 50 and 75, never 100.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // Progress is updated once per instrument, so it stays at the same
                            // value for every instrument within an item.
                            _dProgressValue = (i / (double)lstWriteItems.Count) * 100.0;
                            readDispDlg.ProgressValue = _dProgressValue;
                        }));
                    }
                }
                // Pause before the dialog is closed.
                System.Threading.Thread.Sleep(100);
                // Closes the dialog only if it was shown; otherwise it stays created but hidden.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (_bLoadingDisp)
                    {
                        readDispDlg.CloseScreen();
                    }
                }));

                // Unlike the read thread, this flag is not reset here.
                if (_task.WriteError == true)
                {
                    // Shown on the UI thread with the main window as owner. The worker waits until
                    // it is dismissed.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, Resources.msg144, Resources.msg000, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }));
                }

            }
            catch (Exception e)
            {
                // Unlike the read thread, this path leaves _bAbort and SIFWriteFlg unchanged.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (_bLoadingDisp && readDispDlg != null)
                    {
                        readDispDlg.CloseScreen();
                    }
                }));
                // Called directly from the worker thread; the caption is this method's name, taken
                // through reflection.
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }

            // Reached after both the normal path and the exception path, so OnComplete fires
            // either way.
            SendComplete();
        }

        /*------------------------------------------------------------------*/
        private void SendComplete()
        {
            // With no subscriber nothing happens. Unlike the read thread, no item refresh follows
            // the event.
            if (OnComplete != null)
            {
                EventArgs args = new EventArgs();
                OnComplete.Invoke(this, args);
            }
        }



    }
}
