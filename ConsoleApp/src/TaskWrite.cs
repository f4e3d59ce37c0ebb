/*
 * Writes a list of items to a set of devices on a worker task. SetParameter resolves the item list
 * from the address through TaskMgr, and WriteStart runs WriteMethodAsync. For each item and
 * device, WriteMethodAsync builds one hex block from cached values and sends it in a single write.
 * If that write fails, it retries address by address and reports each failing address to the error
 * window. SIFWriteFlg switches both the value tables and the key scheme to the SIF module tables.
 */
using ConsoleApp.Form;
using ConsoleApp.Properties;
using ConsoleApp.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace ConsoleApp
{
    internal class TaskWrite
    {
        private CancellationTokenSource? _cts;

        private TaskMgr _task;

        private List<ComRWInf> _lstWritenComs;
        private string _address; // アドレス

        private bool _bLoadingDisp = false;
        private double _dProgressValue = 0.0;
        private formReadDisp? readDispDlg;

        private List<ushort> _nWriteEqNoArr = new();

        public event EventHandler? OnComplete;

        /// <summary>
        /// Abort reports the token state, which both WriteAbort and the dialog's cancel button set.
        /// </summary>
        public bool Abort => _cts?.IsCancellationRequested ?? false;
        public bool LoadingDisp { set => _bLoadingDisp = value; }
        public double ProgressValue => _dProgressValue;

        public bool SIFWriteFlg = false;

        public TaskWrite(TaskMgr task)
        {
            _task = task;
            // The token source is created only here, so every run of this instance shares it.
            _cts = new CancellationTokenSource();
        }

        public void SetParameter(List<ushort> RunEqNoArr, string address)
        {
            _nWriteEqNoArr = RunEqNoArr;
            _address = address;

            // The address only selects the list type; the items written come from GetItemList.
            EListType listtype = _task.GetEListType(_address);
            _lstWritenComs = _task.GetItemList(listtype);
        }

        public void WriteStart()
        {
            // The task is not stored, so OnComplete is the only signal that the write has ended.
            Task.Run(() => WriteMethodAsync(_cts.Token));
        }

        public void WriteAbort()
        {
            _cts.Cancel();
        }

        private async Task WriteMethodAsync(CancellationToken token)
        {

            try
            {
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    readDispDlg = new formReadDisp();
                    readDispDlg.Message = Resources.msg018; ;

                    if (_bLoadingDisp)
                        readDispDlg.ShowScreen();
                });

                int totalSteps = _lstWritenComs.Count * _nWriteEqNoArr.Count;
                int step = 0;

                foreach (ComRWInf work in _lstWritenComs)
                {

                    // ToList walks a copy of the device list.
                    foreach (ushort nWriteEqNo in _nWriteEqNoArr.ToList())
                    {
                        // These breaks leave only the device loop. After a cancel, each remaining
                        // item's device loop breaks at once, and the Task.Delay(100, token) below
                        // then throws into the cancel handler.
                        if (token.IsCancellationRequested) break;

                        // キャンセルボタン検出
                        await Application.Current.Dispatcher.InvokeAsync(() =>
                        {
                            if (readDispDlg.CancelFlag)
                            {
                                _cts.Cancel();
                            }
                        });

                        if (token.IsCancellationRequested) break;

                        string address = work.address;
                        int dataNo = work.DataNo;

                        _task.ACSCom.TimeOut = work.TimeOut + _task.DeviceTimeout;

                        string writeData = BuildWriteData(nWriteEqNo, address, dataNo);

                        // 一括書き込み
                        Ecst result = _task.Sendcomm.OneItemWrite(nWriteEqNo, address, dataNo, writeData, false, SIFWriteFlg);
                        // A failed block write is retried one address at a time, so only the
                        // addresses that fail are reported.
                        if (result != Ecst._OK)
                        {
                            await RetryWritePerAddressAsync(nWriteEqNo, address, dataNo, token);
                        }

                        // 待ち時間
                        await Task.Delay(10, token);

                        // ProgressBar更新
                        step++;
                        // For example, 3 items and 2 devices give 6 steps, and step 4 shows 66.67
                        // percent.
                        await UpdateProgressAsync(step, totalSteps);
                    }

                }
                // 終了処理
                await Task.Delay(100, token);
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (_bLoadingDisp)
                        readDispDlg.CloseScreen();
                });

                // エラー通知
                if (_task.WriteError)
                {
                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, Resources.msg144, Resources.msg000, MessageBoxButton.OK, MessageBoxImage.Warning);
                    });
                }

            }
            catch (OperationCanceledException)
            {
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (_bLoadingDisp)
                        readDispDlg?.CloseScreen();
                });
            }
            catch (Exception ex)
            {
                // The dialog is closed first, so the error message is not hidden behind it.
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (_bLoadingDisp)
                        readDispDlg?.CloseScreen();
                });
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name);
            }

            SendComplete();
        }

        /// <summary>
        /// The method writes dataNo + 1 consecutive words. For example, "1000H" with dataNo 2 reads
        /// the cached values for 1000H, 1001H and 1002H and joins three four-character chunks into
        /// 12 characters. Substring(0, 4) drops the trailing "H" before the hex parse.
        /// </summary>
        private string BuildWriteData(ushort eqNo, string address, int dataNo)
        {
            string writeData = "";
            int baseHex = Convert.ToInt32(address.Substring(0, 4), 16);

            for (ushort j = 0; j <= dataNo; j++)
            {
                string addr = $"{baseHex + j:X4}H";
                string dicKey = SIFWriteFlg ? Common.GetDicKeySIF(_task.SelectingModuleNo, addr) : Common.GetDicKey(eqNo, addr);

                long val = SIFWriteFlg ? _task.ItemCommon_SIFAllModule[dicKey].Value : _task.ItemCommon[dicKey].Value;

                // Each value's hex text is prefixed with "0000" and cut by API.Right to four
                // characters, so every word adds a fixed-width chunk.
                writeData += API.Right("0000" + API.ConvLongToHex(val), 4);
            }
            return writeData;
        }

        private async Task RetryWritePerAddressAsync(ushort eqNo, string address, int dataNo, CancellationToken token)
        {
            // 下４桁
            string ads = address.Substring(0, 4);
            int baseHex = Convert.ToInt32(ads, 16);

            for (ushort j = 0; j <= dataNo; j++)
            {
                string tmpAds = $"{baseHex + j:X4}H";
                string dicKey = SIFWriteFlg ? Common.GetDicKeySIF(_task.SelectingModuleNo, tmpAds) : Common.GetDicKey(eqNo, tmpAds);
                long nItemVal = SIFWriteFlg ? _task.ItemCommon_SIFAllModule[dicKey].Value : _task.ItemCommon[dicKey].Value;
                string writeData = API.Right("0000" + API.ConvLongToHex(nItemVal), 4);
                // Single-address retries use a fixed timeout of 100 instead of the item's timeout
                // plus DeviceTimeout.
                _task.ACSCom.TimeOut = 100;

                Ecst result = _task.Sendcomm.OneItemWrite(eqNo, tmpAds, 0, writeData, false, SIFWriteFlg);
                if (result != Ecst._OK)
                {
                    // Each failure takes the current ComErrorNo as its index, and the counter then
                    // increments, so reported errors are numbered in order. Under SIF the
                    // instrument shown is the selected module, not the device number.
                    WriteErrorItem error = new WriteErrorItem
                    {
                        Index = _task.ComErrorNo,
                        InstrumentNo = SIFWriteFlg ? _task.SelectingModuleNo : eqNo,
                        ErrorIndex = result,
                        Name = SIFWriteFlg ? _task.ItemCommon_SIFAllModule[dicKey].Name : _task.ItemCommon[dicKey].Name,
                        ErrorText = ErrorTextFromEcst(result),
                        MemoStrIndex = 0
                    };

                    await Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        // The error window is created on the UI thread on first use and reused for
                        // later errors.
                        _task._formWriteItemError ??= new formWriteItemError(_task);
                        _task._formWriteItemError.ViewModel.AddErrorCommand.Execute(error);
                    });

                    _task.ComErrorNo++;
                }
            }
        }

        private string ErrorTextFromEcst(Ecst result)
        {
            // _NG and _NonRespon share one message; any other result maps to an empty string.
            return result switch
            {
                Ecst._NonCmd => Resources.formError_ComError_00,
                Ecst._NonItem => Resources.formError_ComError_01,
                Ecst._OutRange => Resources.formError_ComError_02,
                Ecst._ATStat => Resources.formError_ComError_03,
                Ecst._KeyStat => Resources.formError_ComError_04,
                Ecst._NG => Resources.formError_ComError_05,
                Ecst._NonRespon => Resources.formError_ComError_05,
                _ => ""
            };
        }

        private async Task UpdateProgressAsync(int step, int totalSteps)
        {
            // The cast avoids integer division; without it, 4 / 6 would give 0.
            _dProgressValue = ((double)step / totalSteps) * 100.0;
            await Application.Current.Dispatcher.InvokeAsync(() =>
            {
                readDispDlg.ProgressValue = _dProgressValue;
            });
        }

        private void SendComplete()
        {
            // OnComplete is raised directly from the worker, not through the dispatcher.
            OnComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}
