/*
 * Polls the running devices on a background thread in a fixed rotation of four read kinds until
 * ProcEnd sets the abort flag. One device is read per pass of the loop, and once every device in
 * the TaskMgr's RunItemArr has had the current kind, the kind index advances and wraps after 3.
 * Each read sets the communication timeout and reads one item. After kind 0 reads, the TaskMgr's
 * status checks run for that device. Callers call ProcStart once, then ProcEnd.
 */
using System.Windows.Forms;

namespace ConsoleApp
{
    internal class ThreadRegularReading
    {
        private System.Threading.Thread _thread;
        private bool _bAbort;
        private TaskMgr _task;
        private ushort _nEqIndex;
        private short _nReadIndex;
        private short _nMaxReadIndex;

        public bool Abort
        {
            get { return _bAbort; }
        }

        /*----------------------------------------------------------------------------*/
        public ThreadRegularReading(TaskMgr task)
        {
            _task = task;
            _bAbort = false;
            _nEqIndex = 0;
            _nReadIndex = 0;

            _thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadMethod));
            _thread.IsBackground = true;
            _thread.Priority = System.Threading.ThreadPriority.AboveNormal;
        }

        /*----------------------------------------------------------------------------*/
        public void ProcStart()
        {
            _nEqIndex = 0;
            _nMaxReadIndex = 3; //3:Communication monitorReading
            _thread.Start();
        }

        /*----------------------------------------------------------------------------*/
        public void ProcEnd()
        {
            // Waits at most 2 seconds; if the worker is still inside a read, it keeps running in
            // the background after this returns.
            _bAbort = true;

            _thread.Join(2000);
        }

        private void ThreadMethod()
        {
            while (true)
            {
                if (_bAbort)
                {
                    break;
                }

                // Kind 3 is read only for devices whose AutoManualControl is set; the others are
                // skipped but still count toward the pass.
                if (_nReadIndex == 3)
                {
                    if (_task.OCK[_task.RunItemArr[_nEqIndex]].StatusMon.AutoManualControl)
                    {
                        RegularReadingProc(_task.RunItemArr[_nEqIndex]);
                    }
                }
                else
                {
                    RegularReadingProc(_task.RunItemArr[_nEqIndex]);
                }
                // With two devices the order is device 0 kind 0, device 1 kind 0, device 0 kind 1,
                // and so on to kind 3 before kind 0 again; RunItemArr must hold at least one
                // entry.
                _nEqIndex++;
                if (_nEqIndex > (_task.RunItemArr.Count - 1))
                {
                    _nEqIndex = 0;
                }
                if (_nEqIndex == 0)
                {
                    _nReadIndex++;
                    if (_nReadIndex > _nMaxReadIndex)
                    {
                        _nReadIndex = 0;
                    }
                }

                if (_bAbort)
                {
                    break;
                }
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="neqNo">Per device numbers</param>
        private void RegularReadingProc(ushort neqNo)
        {
            if (_bAbort)
            {
                return;
            }
            string strAddress = RegularComRWInf(neqNo, _nReadIndex).address;
            ushort nDataNo = RegularComRWInf(neqNo, _nReadIndex).DataNo;

            // The timeout is the kind's own value plus the device timeout, e.g. 200 plus
            // DeviceTimeout for kind 3.
            _task.ACSCom.TimeOut = RegularComRWInf(neqNo, _nReadIndex).TimeOut + _task.DeviceTimeout;
            _task.Sendcomm.OneItemRead(neqNo, strAddress, nDataNo, false);

            if (_bAbort)
            {
                return;
            }

            System.Threading.Thread.Sleep(5);
            Application.DoEvents();

            //Monitor code

            if (_nReadIndex == 0 && _task.OCK[neqNo].ComunicationError == false)
            {
                // The status checks run only after kind 0 reads, and only when the device shows no
                // communication error.
                _task.GetStatus(neqNo);     //MV/Heat Status

                _task.KeyOperationCheck(neqNo);

                _task.ATEndCheck(neqNo);

                _task.RunEndCheck(neqNo);
            }
        }
        /// <summary>
        /// Chooses by the _nReadIndex field, not by its parameters; the callers pass that same
        /// index. Any index beyond 3 falls back to the kind 0 entry, and each call builds a new
        /// object.
        /// </summary>
        public ComRWInf RegularComRWInf(int neqNo, short nReadIndex)
        {
            switch (_nReadIndex)
            {
                case 0:
                    return new ComRWInf { address = "03E8H", DataNo = 13, TimeOut = 1000 };
                case 1:
                    return new ComRWInf { address = "03F6H", DataNo = 7, TimeOut = 1000 };
                case 2:
                    return new ComRWInf { address = "0400H", DataNo = 19, TimeOut = 1000 };
                case 3:
                    return new ComRWInf { address = "00D2H", DataNo = 0, TimeOut = 200 }; //service_mon
                default:
                    return new ComRWInf { address = "03E8H", DataNo = 13, TimeOut = 1000 };
            }
        }
    }
}
