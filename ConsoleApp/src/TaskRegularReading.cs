/*
 * Runs a continuous polling loop on a worker task. ProcStart launches ReadingLoopAsync unless one
 * is still running. Each pass reads one device from RunItemArr, using the read entry chosen by
 * _nReadIndex, and then moves on to the next device. After a full sweep of devices, _nReadIndex
 * advances through 0 to 3 and then wraps. ProcEnd cancels the loop, awaits it, disposes the token
 * source and closes the COM port if it is open. The two indexes keep their values across restarts,
 * because only the constructor resets them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ConsoleApp
{
    /// <summary>
    /// Regular読み込みクラス
    /// 通信中処理を別スレッドで呼び出し、画面を保持する
    /// </summary>
    internal class TaskRegularReading
    {
        private CancellationTokenSource? _cts;

        private Task? _readingTask; // 通信スレッドのタスク
        private TaskMgr _task;

        private ushort _nEqIndex;
        private short _nReadIndex;
        private short _nMaxReadIndex;

        /// <summary>
        /// This is false when no token source exists, for example after ProcEnd has set it to null.
        /// </summary>
        public bool IsRunning => _cts?.IsCancellationRequested == false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="task"></param>
        public TaskRegularReading(TaskMgr task)
        {
            _task = task;
            _nEqIndex = 0;
            _nReadIndex = 0;
            // The value 3 matches the last explicit case in RegularComRWInf, so one cycle has four
            // sweeps.
            _nMaxReadIndex = 3;

        }

        /// <summary>
        /// Regularスタート
        /// </summary>
        public void ProcStart()
        {
            if (_readingTask != null && !_readingTask.IsCompleted)
                return; // 二重起動防止

            _cts = new CancellationTokenSource();
            // The token is also passed to Task.Run, so a cancel issued before the task starts
            // keeps the loop from running at all.
            _readingTask = Task.Run(() => ReadingLoopAsync(_cts.Token), _cts.Token);
        }

        /// <summary>
        /// Regularを抜ける
        /// </summary>
        /// <returns></returns>
        public async Task ProcEnd()
        {
            // When no loop was ever started, or ProcEnd already ran, _cts is null and a second
            // call does nothing.
            if (_cts != null)
            {
                _cts.Cancel();
                try
                {
                    if (_readingTask != null)
                        await _readingTask;
                }
                catch (OperationCanceledException)
                {
                    // キャンセル中は無視
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "ProcEnd");
                }

                _cts.Dispose();
                _cts = null;
                _readingTask = null;

                //Comポート閉じてないときに閉じる
                if (_task.ACSCom != null && _task.ComPortOpen)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;
                }
            }
        }

        /// <summary>
        /// RegularReadingを行うメソッド 
        /// 未登録、書き込み中には尚早影響しない
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private async Task ReadingLoopAsync(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // 通信対象アイテムがあるのか
                    if (_task.RunItemArr.Count == 0)
                    {
                        // スレッドを一時退避し、ループ時間を調整
                        await Task.Delay(100, token);
                        continue;
                    }

                    // 対象機器数の限界なら、先頭部に戻る
                    if (_nEqIndex >= _task.RunItemArr.Count)
                        _nEqIndex = 0;

                    // D50 -> D19 
                    // 万が一書き込み中とすれ違って現在値が入ってきた場合に対応するため、1サイクルの内1回だけD50を読みに行く
                    if (_nReadIndex == _nMaxReadIndex)
                    {
                        // 自動モードの場合は現在値読み出しを行うが、書き込み中には読みに行かない
                        if (_task.OCK[_task.RunItemArr[_nEqIndex]].StatusMon.AutoManualControl && !_task.IsWritingNow)
                        {
                            await RegularReadingProcAsync(_task.RunItemArr[_nEqIndex], token);
                        }
                    }
                    else
                    {
                        // 次の機器番号で通信
                        await RegularReadingProcAsync(_task.RunItemArr[_nEqIndex], token);
                    }
                    // The device index advances even when the index-3 read was skipped, so a
                    // skipped device does not stall the cycle.
                    _nEqIndex++;
                    // 対象機器数の限界なら、先頭部に戻り、ReadIndexを進める
                    if (_nEqIndex >= _task.RunItemArr.Count)
                    {
                        _nEqIndex = 0;
                        _nReadIndex++;
                        if (_nReadIndex > _nMaxReadIndex)
                            _nReadIndex = 0;
                    }

                    // 次の通信まで少し待つ
                    await Task.Delay(50, token);
                    Application.DoEvents();
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // Any other exception ends the loop after the message. Because the task has
                    // then completed, ProcStart can start a new loop.
                    MessageBox.Show(ex.Message, "ReadingLoopAsync");
                    break;
                }
            }
        }

        /// <summary>
        /// ReadIndexから通信先を割り出し、実際に通信を行うメソッド
        /// </summary>
        /// <param name="neqNo"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private async Task RegularReadingProcAsync(ushort neqNo, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;

            // The entry is picked by the current _nReadIndex, which is shared with the loop.
            ComRWInf writework = RegularComRWInf(neqNo, _nReadIndex);
            // コンポートの設定
            _task.ACSCom.TimeOut = writework.TimeOut + _task.DeviceTimeout;
            // 通信により現在値などを取ってくる
            _task.Sendcomm.OneItemRead(neqNo, writework.address, writework.DataNo, false);

            if (token.IsCancellationRequested)
                return;

            // 次の機器アイテムへ移るまで時間調整
            await Task.Delay(5, token);
            Application.DoEvents();
        }

        /// <summary>
        ///  通信時の情報を返す
        /// </summary>
        /// <param name="nReadIndex"></param>
        /// <returns></returns>
        public ComRWInf RegularComRWInf(int neqNo, short nReadIndex)
        {
            ComRWInf work;

            switch (nReadIndex)
            {
                case 0:
                    work = new ComRWInf { address = "03E8H", DataNo = 13, TimeOut = 1000 };
                    break;
                case 1:
                    work = new ComRWInf { address = "F110H", DataNo = 17, TimeOut = 1000 };
                    break;
                case 2:
                    work = new ComRWInf { address = "0400H", DataNo = 19, TimeOut = 1000 };
                    break;
                case 3:
                    // This entry's base timeout is 200 rather than 1000; DeviceTimeout is added to
                    // it in RegularReadingProcAsync.
                    work = new ComRWInf { address = "00D2H", DataNo = 0, TimeOut = 200 };
                    break;
                default:
                    work = new ComRWInf { address = "03E8H", DataNo = 13, TimeOut = 1000 };
                    break;
            }
            return work;
        }
    }

}
