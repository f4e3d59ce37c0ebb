/*
 * Runs a batch read on a worker task. SetParameter supplies the device numbers and read items, and
 * ReadStart launches TaskMethod. TaskMethod reads every item from every device through the
 * TaskMgr's Sendcomm and updates a progress dialog on the UI dispatcher. ReadAbort or the dialog's
 * cancel flag stops the run by setting _bAbort and cancelling the token. SendComplete then raises
 * OnComplete and refreshes every running item with "readall".
 */
using ConsoleApp.Form;
using ConsoleApp.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ConsoleApp
{
    internal class TaskRead
    {
        private Task _runningTask;
        private bool _bAbort = false;
        private TaskMgr _task;

        private List<ComRWInf> _lstReadItems;
        internal List<ushort> _RunnEqNoArr = new();
        private bool _bLoadingDisp = false;
        private double _dProgressValue = 0.0;
        private formReadDisp? readDispDlg;
        private CancellationTokenSource? _cts;

        public event EventHandler? OnComplete;

        public bool Abort => _bAbort;

        public bool SIFReadFlg = false;

        public bool LoadingDisp { set { _bLoadingDisp = value; } }

        public double ProgressValue
        {
            get { return _dProgressValue; }
        }

        public TaskRead(TaskMgr task)
        {
            _task = task;
            _bAbort = false;
        }

        public void SetParameter(List<ushort> runEqNoArr, List<ComRWInf> lstItems)
        {
            _RunnEqNoArr = runEqNoArr;
            _lstReadItems = lstItems;
        }

        public void ReadStart()
        {
            _bAbort = false;
            _cts = new CancellationTokenSource();

            // The task is kept so that WaitToFinish can await it, and each start creates a fresh
            // token source.
            _runningTask = Task.Run(() => TaskMethod(_cts.Token));
        }

        public void ReadAbort()
        {
            _bAbort = true;
            _cts?.Cancel();
        }

        public async Task WaitToFinish()
        {
            if (_runningTask != null)
            {
                await _runningTask;
            }
        }

        private async Task TaskMethod(CancellationToken token)
        {
            // The list references are taken once, so a SetParameter call during the run does not
            // change which lists the loops walk.
            var lstReadItems = _lstReadItems;
            var runEqNoArr = _RunnEqNoArr;

			//読み込みアイテム＜５だとダイアログ非表示にする
            if (lstReadItems.Count < 5)
            {
                _bLoadingDisp = false;
            }

			try
            {
                //Read中ダイアログ
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (readDispDlg == null)
                        readDispDlg = new formReadDisp();

                    readDispDlg.Message = Resources.msg017; ;
                    if (_bLoadingDisp)
                        readDispDlg.ShowScreen();
                });

                // One step is one item read from one device. For example, 4 items and 2 devices
                // give 8 steps, and after the third read the progress is 3 / 8 * 100 = 37.5.
                double totalSteps = lstReadItems.Count * runEqNoArr.Count;
                double step = 0.0;
                foreach (ComRWInf work in lstReadItems)
                {

                    foreach (ushort nReadEqNo in runEqNoArr)
                    {

                        token.ThrowIfCancellationRequested();

                        // キャンセルボタン検出
                        await Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            if (readDispDlg.CancelFlag)
                            {
                                _bAbort = true;
                                _cts.Cancel();
                            }
                        });

                        // This break leaves only the device loop; the check after the loop stops
                        // the item loop.
                        if (_bAbort)
                            break;

                        string strAddress = work.address;
                        ushort nDataNo = work.DataNo;
                        // The per-item timeout is lengthened by the shared device timeout before
                        // each read.
                        _task.ACSCom.TimeOut = work.TimeOut + _task.DeviceTimeout;

                        _task.Sendcomm.OneItemRead(nReadEqNo, strAddress, nDataNo, SIFReadFlg);

                        await Task.Delay(10, token);
                        token.ThrowIfCancellationRequested();

                        //ProgressBarを表示。
                        double nPos = step;
                        step = nPos + 1;

                        await Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            _dProgressValue = step / totalSteps * 100.0;
                            readDispDlg.ProgressValue = _dProgressValue;
							_task._dProgressValue = _dProgressValue;
                        });
                    }
                    if (_bAbort)
                        break;
                }
                await Task.Delay(100, token);
                //ここまで到達していればすべて正常に読み終わったということ。Read中ダイアログ消す
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (_bLoadingDisp)
                        readDispDlg.CloseScreen();

                });

                //１回のみのエラー表示
                if (runEqNoArr.Any(eq => _task.ReadError[eq]))
                {
                    MessageBox.Show(Resources.msg143, Resources.msg000, MessageBoxButton.OK, MessageBoxImage.Warning);
                    foreach (ushort i in runEqNoArr)
                    {
                        _task.ReadError[i] = false;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // A cancelled run closes the dialog only if it was shown, then falls through to
                // SendComplete like a normal finish.
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
					// 中断時はダイアログを閉じる
					if (_bLoadingDisp)
						readDispDlg?.CloseScreen();
                });
            }
            catch (Exception ex)
            {
                // Any other failure clears SIFReadFlg and marks the run as aborted before
                // reporting the message.
                SIFReadFlg = false;
                _bAbort = true;
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

			SendComplete();
		}

        private void SendComplete()
        {
			// This path closes the dialog whether or not it was shown. It also drops the instance,
			// so the next run builds a new one.
			Application.Current.Dispatcher.Invoke(() =>
			{
				// キャンセルされた場合もダイアログを閉じる
				if (readDispDlg != null)
				{
					readDispDlg.CloseScreen();
					readDispDlg = null;
				}
			});

			// The "readall" refresh runs only when OnComplete has subscribers. ToList iterates a
			// copy, so changes to RunItemArr during UpdateItemCommon do not disturb the loop.
			if (OnComplete != null)
            {
                OnComplete(this, EventArgs.Empty);

                //ここで更新して元画面にする。
                foreach (ushort eq in _task.RunItemArr.ToList())
                    _task.UpdateItemCommon(eq, "readall");
            }
        }
    }
}
