/*
 * Keeps a per-unit item table, ItemCommon, keyed by unit number and address, in step with
 * connected devices and with what the user edits. On an edit, a value is either written to the
 * device, after the auto-tuning and manual checks allow it, or stored locally when offline;
 * limits, decimals, units and display text are then recomputed. Status polling watches flag words
 * and run states and, when auto-tuning or a run ends or a key operation is seen, starts a
 * background read of the affected item list. Only one background reader and one periodic reader
 * are held at a time, and completion handlers reset the shared display and key-operation fields.
 * The remaining code switches to offline, saves and loads .dat files, classifies reply status
 * codes and applies a search result to the connected-unit lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using ConsoleApp.Form;
using ConsoleApp.Properties;
using ConsoleApp.ViewModel;
using RJCP.IO.Ports;
using BrisaToDataBase;

namespace ConsoleApp
{
    public partial class TaskMgr
    {
        #region Get
        /// <summary>
        /// Returns false only when the list type is one of those listed, the address is one checked
        /// for that type, and the unit's transmission-type item equals 0x02; every other case gives
        /// true. For example, _SetRD with "00AAH" and a value of 2 gives false, but _SclHRD with
        /// "00AAH" gives true, because that case checks only "00A9H". The ushort cast keeps just
        /// the low 16 bits of Value before the comparison.
        /// </summary>
        public bool CheckGetDefaultValue(EListType eListT, ushort instrument, string address)
        {
            switch (eListT)
            {
                case EListType._SclHRD:
                    if (address == "00A9H")
                    {
                        if ((ushort)ItemCommon[Common.GetDicKey(instrument, add_TransmissionType)].Value == 0x02)
                        {
                            return false;
                        }
                    }
                    break;
                case EListType._SclLRD:
                    if(address == "00AAH")
                    {
                        if ((ushort)ItemCommon[Common.GetDicKey(instrument, add_TransmissionType)].Value == 0x02)
                        {
                            return false;
                        }
                    }
                    break;
                case EListType._SetRD:
                case EListType._SetToRatio:
                    if(address == "00A9H" || address == "00AAH")
                    {
                        if ((ushort)ItemCommon[Common.GetDicKey(instrument, add_TransmissionType)].Value == 0x02)
                        {
                            return false;
                        }
                    }
                    break;
            }

            return true;
        }
        /// <summary>
        /// Recomputes the derived fields of every item in the list that the address selects. The
        /// setup calls run first, in order: address layout from the product of item "0000H", then
        /// options, ParaCheck, enable state and the item list. The loop below depends on the state
        /// they set.
        /// </summary>
        public void UpdateItemCommon(ushort instrument, string address)
        {
            // Any exception ends the update silently, so items handled before the failure keep
            // their new fields and the rest keep their old ones.
            try
            {
                string _Key = Common.GetDicKey(instrument, "0000H");
                GetAddress(ItemCommon[_Key].Product);
                GetOption(instrument);
                ParaCheck(instrument);
                GetEnable(instrument);
                GetItemlist(instrument);

                string _szAdress;
                int _address;
                EListType _itemlist = GetEListType(address);

                foreach (ComRWInf _val in GetItemList(_itemlist))
                {
                    // Only the first four characters are parsed, as hex, so the trailing "H" is
                    // ignored; "0100H" gives 256.
                    _address = Convert.ToInt32(_val.address.Substring(0, 4), 16);
                    // The bound is inclusive, so DataNo + 1 consecutive addresses are covered;
                    // "0100H" with DataNo 2 gives 0100H, 0101H and 0102H.
                    for (ushort i = 0; i <= _val.DataNo; i++)
                    {
                        int num = _address + i;
                        // X4 formats the number as four upper-case hex digits, so 257 becomes
                        // "0101H", matching the key form used for ItemCommon.
                        _szAdress = $"{num:X4}H";
                        _Key = Common.GetDicKey(instrument, _szAdress);

                        ItemCommon[_Key].MinValue = GetRange(instrument, _szAdress).Lower;
                        ItemCommon[_Key].MaxValue = GetRange(instrument, _szAdress).Upper;
                        ItemCommon[_Key].DecimalPoint = GetDigit(instrument, _szAdress);
                        ItemCommon[_Key].Unit = GetUnit(instrument, _szAdress);
                        // The display text is built after DecimalPoint is set, so the text uses
                        // the decimal point just computed.
                        ItemCommon[_Key].DisplayValue = MakeText(ItemCommon[_Key].Instrument, ItemCommon[_Key].Address, ItemCommon[_Key].Value, ItemCommon[_Key].ValueType, ItemCommon[_Key].DecimalPoint, ItemCommon[_Key].ReadWriteProperty);

                    }
                }

                GetItemlist(instrument);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clears the run-related items and the three flag words to zero. These include 0098H,
        /// 00D1H and 00D3H, which the prohibition checks write and the end checks read. GetStatus
        /// then runs on the zeroed values, so the offline view shows no running state.
        /// </summary>
        public void UpdateItemCommonOnlineToOffline(ushort instrument)
        {
            ItemCommon[Common.GetDicKey(instrument, "00D1H")].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, "00D2H")].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, "00D3H")].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, "00D4H")].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, "00D5H")].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, "0098H")].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, add_Flag1)].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, add_Flag2)].Value = 0;
            ItemCommon[Common.GetDicKey(instrument, add_Flag3)].Value = 0;

            GetStatus(instrument);
        }
        public void UpdateItemCommonWhenChangeOption(ushort instrument)
        {
            // Event output 2 is reset when its value is 20 or more and the Ev3 option is set. A
            // value of 21 with Ev3 becomes 0, while 19 is left unchanged.
            if (ItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value >= 20 && OCK[instrument].Opchk.Ev3)
            {
                ItemCommon[Common.GetDicKey(instrument, add_EventOutput2)].Value = 0;
            }
        }
        #endregion

        #region Set
        /// <summary>
        /// IsWritingNow stays true for the whole write and is reset in finally, even when
        /// OneItemWrite throws. The blocking serial write runs on a pool thread, so the caller's
        /// thread is free while it waits.
        /// </summary>
        public async Task WriteOneItemAsync(ushort instrument, string address, int szDataNo, string szData, bool bReadChk)
        {
            try
            {
                IsWritingNow = true;
                await Task.Run(() =>
                {
                    Sendcomm.OneItemWrite(instrument, address, szDataNo, szData, bReadChk, false);
                });
            }
            finally
            {
                IsWritingNow = false;
            }
        }
        #endregion

        #region Set/Get
        /// <summary>
        /// Online, the value is written to the device, unless a check blocks it. Offline, it is
        /// stored in ItemCommon and the offline dependants are recomputed. Both paths then refresh
        /// every item through UpdateItemCommon, but a blocked write returns first and skips that
        /// refresh.
        /// </summary>
        public async Task OneItemCommonChange(ushort instrument, string address, long value)
        {
            string _Key;
            if(ControlDisplay.OnlineStat == OnlineStatus._Online)
            {
                // These two addresses skip the auto-tuning check, so they can be written while
                // auto-tuning runs.
                HashSet<string> onlyReadAddress = new HashSet<string> { "00D0H", "0098H" };
                if (!onlyReadAddress.Contains(address))
                {
                    // With its default argument, ATProhibition shows its message and returns true
                    // when the unit is auto-tuning, and it writes nothing to the device.
                    if (ATProhibition(new List<ushort> { instrument }))
                    {
                        ItemCommonInfo _val = new ItemCommonInfo();
                        _val = ItemCommon[Common.GetDicKey(instrument,address)];
                        // Rebuilding DisplayValue from the stored Value puts back the old text in
                        // place of the user's rejected edit.
                        _val.DisplayValue = MakeText( _val.Instrument,  _val.Address,  _val.Value, _val.ValueType, _val.DecimalPoint, _val.ReadWriteProperty);
                        return;
                    }
                }
                // Writes to 00D0H, 00D1H and 00D2H bypass the manual-control check.
                if (address != "00D1H" && address != "00D2H" && address != "00D0H")
                {
                    // Manual control blocks the write the same way, and the edited text goes back too.
                    if (ManualProhibition(new List<ushort> { instrument }))
                    {
                        ItemCommonInfo _val = ItemCommon[Common.GetDicKey(instrument, address)];
                        _val.DisplayValue = MakeText(_val.Instrument, _val.Address, _val.Value, _val.ValueType, _val.DecimalPoint, _val.ReadWriteProperty);
                        return;
                    }
                }

                // The hex text of value gets "0000" in front and goes through API.Right with width
                // 4, giving the data field OneItemWrite sends. The 0 and true passed next are the
                // data number and the read-back flag.
                string szValue = "0000" + API.ConvLongToHex(value);
                szValue = API.Right(szValue,4);
                await WriteOneItemAsync(instrument,address, 0, szValue, true);
            }
            else
            {
                _Key = Common.GetDicKey(instrument, address);
                ItemCommon[_Key].Value = value;
                // ParaCheck runs before GetDataOffline, so the offline derivation sees parameter
                // checks that already include the new value.
                ParaCheck(instrument);
                GetDataOffline(instrument, address);
            }
            UpdateItemCommon(instrument, "readall");
        }
        #endregion
        #region Flag Check
        public void UpdateStatusFlag(List<ushort> runEqNoArr)
        {
            // Units with a communication error are skipped entirely. For the others, GetStatus
            // runs before the key, auto-tuning and run checks, which then read OCK[eqno].StatusMon
            // and the flag items.
            foreach (ushort eqno in runEqNoArr)
            {
                if (OCK[eqno].ComunicationError == false)
                {
                    //Program
                    GetStatus(eqno);
                    //Key
                    KeyOperationCheck(eqno);
                    //AT
                    ATEndCheck(eqno);
                    //Run
                    RunEndCheck(eqno);
                }
            }
        }
        /// <summary>
        /// Reads flag word 1 from the device, then runs GetStatus on it. The prohibition checks
        /// call this first, so they decide on current device state and not on the last poll.
        /// </summary>
        public void UpdateProgramStateFlag(ushort instrument)
        {
            Sendcomm.OneItemRead(instrument, add_Flag1, 1, false);
            GetStatus(instrument);
        }
        /// <summary>
        /// Detects the end of auto-tuning across calls. While it runs, _bATFlag is set. On the
        /// first call after it stops, the flag is cleared and the PID list is read once. For
        /// example, true, true, false starts one read on the third call. A 0098H value of 1 also
        /// triggers the read, even without the flag.
        /// </summary>
        public void ATEndCheck(ushort instrument)
        {
            if (OCK[instrument].StatusMon.AtStatus)
            {
                _bATFlag[instrument] = true;
            }
            else
            {
                if (_bATFlag[instrument] || ItemCommon[Common.GetDicKey(instrument, "0098H")].Value == 1)
                {
                    _bATFlag[instrument] = false;
                    ThreadReadStart(new List<ushort> { instrument }, GetItemList(EListType._PIDRD));
                }
            }
        }
        /// <summary>
        /// Works the same way as ATEndCheck, for program runs. _bRunFlag marks a run seen, and when
        /// Run drops, or 00D3H still reads 1, the program-run-end list is read.
        /// </summary>
        public void RunEndCheck(ushort instrument)
        {
            if (OCK[instrument].StatusMon.Run)
            {
                _bRunFlag[instrument] = true;
            }
            else
            {
                if (_bRunFlag[instrument] || ItemCommon[Common.GetDicKey(instrument, "00D3H")].Value == 1)
                {
                    _bRunFlag[instrument] = false;
                    ThreadReadStart(new List<ushort> { instrument }, GetItemList(EListType._ProgramRunEnd));
                }
            }
        }
        /// <summary>
        /// Program mode 0 follows the step at 03F1H; any other mode follows 03F2H. AT enable is
        /// recomputed only when the step differs from _oldStep. Both modes share one _oldStep per
        /// unit, so a mode switch to a different step value also triggers one recompute.
        /// </summary>
        public void StepCheck(ushort instrument)
        {
            if (ItemCommon[Common.GetDicKey(instrument, add_programMode)].Value == 0)
            {
                if (_oldStep[instrument] != ItemCommon[(Common.GetDicKey(instrument, "03F1H"))].Value)
                {
                    _oldStep[instrument] = ItemCommon[(Common.GetDicKey(instrument, "03F1H"))].Value;
                    GetATEnableSub(instrument, ItemCommon);
                }
            }
            else
            {
                if (_oldStep[instrument] != ItemCommon[(Common.GetDicKey(instrument, "03F2H"))].Value)
                {
                    _oldStep[instrument] = ItemCommon[(Common.GetDicKey(instrument, "03F2H"))].Value;
                    GetATEnableSub(instrument, ItemCommon);
                }
            }
        }
        /// <summary>
        /// Reacts to bit 0x8000 of flag word 1. The key-operation item holds the address of the
        /// item changed at the device. That address is read, and, unless its list type is _OneKmk,
        /// its whole list is read in the background.
        /// </summary>
        public void KeyOperationCheck(ushort instrument)
        {
            StateMgr _Check = new StateMgr();
            string key = Common.GetDicKey(instrument, add_Flag1);
            _Check.IntData = (int)(ItemCommon[key].Value);
            if (_Check.BitONCheck((ushort)0x8000))
            {
                // A new event is handled when this unit has not handled one yet, or when no unit
                // holds _nKeyOpeClearEqNo (it is -1). Otherwise the flag is cleared, so the next
                // poll with the bit still set handles it again.
                if (!_bKeyOperationFlag[instrument] || _nKeyOpeClearEqNo < 0)
                {
                    Sendcomm.OneItemRead(instrument, add_keyOperration, 0, false);
                    key = Common.GetDicKey(instrument, add_keyOperration);
                    long _value = ItemCommon[key].Value;
                    // x4 gives lower-case hex, so 0x01ab becomes "01abH", and ToUpper turns it
                    // into "01ABH" to match the item keys.
                    string _szValue = string.Format($"{_value:x4}H");
                    _szValue = _szValue.ToUpper();
                    Sendcomm.OneItemRead(instrument, _szValue, 0, false);
                    if (GetEListType(_szValue) != EListType._OneKmk)
                    {
                        ThreadReadStart(new List<ushort> { instrument}, GetItemList(GetEListType(_szValue)));
                    }
                    _bKeyOperationFlag[instrument] = true;
                    // Holding the unit number here blocks re-handling until ThreadReadEnd or the
                    // read-completion handler sets it back to -1.
                    _nKeyOpeClearEqNo = instrument;
                }
                else
                {
                    _bKeyOperationFlag[instrument] = false;
                }
            }
        }
        #endregion
        #region Prohibition
        /// <summary>
        /// Without bDownloadMsg, the first auto-tuning unit shows msg136 and returns true, meaning
        /// blocked, and nothing is written. With bDownloadMsg, the user is asked once for all
        /// units. No returns true before any write; Yes writes 0 to 0098H on every auto-tuning
        /// unit, and the method returns false so the caller can continue. _Return only records that
        /// the question was asked.
        /// </summary>
        public bool ATProhibition(List<ushort> ItemArr, bool bDownloadMsg = false)
        {
            bool _Return = false;
            foreach (ushort _val in ItemArr)
            {
                UpdateProgramStateFlag(_val);

                if (OCK[_val].StatusMon.AtStatus)
                {
                    if (!bDownloadMsg)
                    {
                        System.Windows.MessageBox.Show(Resources.msg136,Resources.msg000);
                        return true;
                    }

                    if (!_Return)
                    {
                        if (System.Windows.MessageBox.Show(Resources.msg137,Resources.msg000, MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                        {
                            return true;
                        }
                        _Return = true;
                    }

                    string _Data = "0000" + API.ConvLongToHex(0);
                    _Data = API.Right(_Data, 4);

                    Sendcomm.OneItemWrite(_val, "0098H", 0, _Data, false, false);
                }
            }
            return false;
        }
        /// <summary>
        /// Follows the same ask-once pattern as ATProhibition, but always asks. A unit counts only
        /// when program mode is 1 and Run is set, and after Yes each such unit gets 0 written to
        /// 00D3H. The method returns false unless the user answers No.
        /// </summary>
        public bool ProgramRunProhibition(List<ushort> ItemArr, bool bMenu = true)
        {
            bool _Return = false;
            foreach (ushort _val in ItemArr)
            {
                UpdateProgramStateFlag(_val);

                if (ItemCommon[Common.GetDicKey(_val, add_programMode)].Value == 1 && OCK[_val].StatusMon.Run)
                {
                    if (!_Return)
                    {
                        if (System.Windows.MessageBox.Show(Resources.msg138, Resources.msg000, MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                        {
                            return true;
                        }
                        _Return = true;
                    }

                    string _Data = "0000" + API.ConvLongToHex(0);
                    _Data = API.Right(_Data, 4);

                    Sendcomm.OneItemWrite(_val, "00D3H", 0, _Data, false, false);
                }
            }
            return false;
        }
        /// <summary>
        /// Mirrors ATProhibition for manual control. It uses msg140 for the plain block and msg139
        /// for the question, and after Yes it writes 0 to 00D1H on each unit under manual control.
        /// </summary>
        public bool ManualProhibition(List<ushort> ItemArr, bool bDownloadMsg = false)
        {
            bool _Return = false;
            foreach (ushort _val in ItemArr)
            {
                UpdateProgramStateFlag(_val);

                if (OCK[_val].StatusMon.AutoManualControl)
                {
                    if (!bDownloadMsg)
                    {
                        System.Windows.MessageBox.Show(Resources.msg140, Resources.msg000);
                        return true;
                    }

                    if (!_Return)
                    {
                        if (System.Windows.MessageBox.Show(Resources.msg139, Resources.msg000, MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
                        {
                            return true;
                        }
                        _Return = true;
                    }

                    string _Data = "0000" + API.ConvLongToHex(0);
                    _Data = API.Right(_Data, 4);

                    Sendcomm.OneItemWrite(_val, "00D1H", 0, _Data, false, false);
                }
            }
            return false;
        }
        /// <summary>
        /// Only units not under manual control are checked. The first unit whose KeyErrorCheck is
        /// true shows msg141 for a download or msg142 otherwise, then returns true; nothing is
        /// written.
        /// </summary>
        public bool KeyOperationProhibition(List<ushort> ItemArr, bool bDownloadMsg = false)
        {
            foreach (ushort _val in ItemArr)
            {
                UpdateProgramStateFlag(_val);

                if(OCK[_val].StatusMon.AutoManualControl == false)
                {
                    if (Sendcomm.KeyErrorCheck(_val))
                    {
                        if (bDownloadMsg)
                        {
                            System.Windows.MessageBox.Show(Resources.msg141, Resources.msg000);
                            return true;
                        }
                        else
                        {
                            System.Windows.MessageBox.Show(Resources.msg142, Resources.msg000);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region TaskRegularReading
        /// <summary>
        /// Status flags are refreshed before polling starts. An existing periodic reader has
        /// ProcEnd called without being awaited here, and the new reader starts at once.
        /// </summary>
        public void TaskRegularReadingStart()
        {
            UpdateStatusFlag(RunItemArr);
            if (_taskRegularReading != null)
            {
                _taskRegularReading.ProcEnd();
                _taskRegularReading = null;
            }
            _taskRegularReading = new(this);
            _taskRegularReading.ProcStart();
        }
        /// <summary>
        /// Awaits ProcEnd before clearing the field, so callers such as ChangeOnlineToOffline
        /// continue only after the periodic reader has stopped.
        /// </summary>
        public async Task TaskRegularReadingEnd()
        {
            if (_taskRegularReading != null)
            {
                await _taskRegularReading.ProcEnd();
                _taskRegularReading = null;
            }
        }
        #endregion

        #region ReadTask
        /// <summary>
        /// Clears the read-error mark of each unit being read, then replaces _threadRead with a
        /// fresh reader. Any earlier reader keeps running with its own subscription. bReadDisp
        /// false, as ReadDeviceInfor passes, starts the read without the loading display.
        /// </summary>
        public void ThreadReadStart(List<ushort> RunnEqNoArr, List<ComRWInf> lstReadItems, bool bReadDisp = true)
        {
            List<ushort> eqnos = RunnEqNoArr.ToList();

            foreach (ushort _val in eqnos)
            {
                ReadError[_val] = false;
            }

            _threadRead = new(this);

            _bReadAbort = false;
            _threadRead.LoadingDisp = bReadDisp;
            _threadRead.SetParameter(RunnEqNoArr, lstReadItems);
            // Subscribing before ReadStart means that a read finishing at once still reaches the
            // completion handler.
            _threadRead.OnComplete += new EventHandler(_threadRead_OnComplete);
            _threadRead.ReadStart();
        }
        public void ThreadReadEnd()
        {
            if (_threadRead != null)
            {
                // Unsubscribing first keeps the completion handler from also running for this
                // abort. A new delegate on the same method and target removes the earlier one,
                // because delegates compare by target and method.
                _threadRead.OnComplete -= new EventHandler(_threadRead_OnComplete);
                _threadRead.ReadAbort();
                // Blocks the calling thread until the reader has stopped, so the field is cleared
                // only after the read is over.
                _threadRead.WaitToFinish().Wait();
                _threadRead = null;

                SubDispUpdateReq = true;
                MainDispEnable = true;

                if (_nKeyOpeClearEqNo >= 0)
                {
                    _nKeyOpeClearEqNo = -1;
                }
            }
        }
        private void _threadRead_OnComplete(object? sender, EventArgs? e)
        {
            // A read replaced by a newer one leaves the newer reader and its abort flag alone.
            if(_threadRead == null || sender != _threadRead)
            {
                return;
            }
            // Keeps the reader's abort state after the reader is dropped. The clean-up below
            // matches ThreadReadEnd: both display flags are set and the key-operation hold is
            // released.
            _bReadAbort = _threadRead.Abort;
            _threadRead.OnComplete -= _threadRead_OnComplete;
            _threadRead = null;


            SubDispUpdateReq = true;
            MainDispEnable = true;
            if (_nKeyOpeClearEqNo >= 0)
            {
                _nKeyOpeClearEqNo = -1;
            }
        }
        #endregion
        #region DeviceInfo
        /// <summary>
        /// Starts the device-information read without the loading display, then waits on this
        /// thread. ThreadReadState is polled every 10 ms, and ProcessUIEvents is pumped so the
        /// window keeps responding. The wait ends after 10000 ms even if the state is still
        /// Processing.
        /// </summary>
        public void ReadDeviceInfor(List<ushort> ItemArr, EListType itemlist = EListType._ReadDeviceInfor)
        {
            ThreadReadStart(ItemArr, GetItemList(itemlist), false);

            int timeoutMs = 10000; 
            Stopwatch sw = Stopwatch.StartNew();

            while (ThreadReadState == EThreadState.Processing)
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    Console.WriteLine("Timeout waiting for device read thread.");
                    break;
                }
                Thread.Sleep(10);
                ProcessUIEvents?.Invoke();
            }
            sw.Stop(); 

            // Failure means an aborted read or an upload communication error: the port is closed
            // and the state is set offline. Any other final state, including a timed-out read,
            // goes online and starts periodic reading.
            if (ThreadReadState == EThreadState.Abort || UploadComunicationError)
            {
                ACSCom.PortClose();
                ComPortOpen = false;
                ControlDisplay.OnlineStat = OnlineStatus._Offline;
                Console.WriteLine("Warning: Device read failed, port closed.");
                return;
            }

            ControlDisplay.OnlineStat = OnlineStatus._Online;
            TaskRegularReadingStart();
        }
        /// <summary>
        /// Same steps as ReadDeviceInfor, but each 10 ms pause is awaited instead of blocking the
        /// thread. On success, periodic reading starts before the state is set online, the reverse
        /// of the blocking version.
        /// </summary>
        public async Task ReadDeviceInforAsync(List<ushort> ItemArr, EListType itemlist = EListType._ReadDeviceInfor)
        {
            ThreadReadStart(ItemArr, GetItemList(itemlist), false);

            int timeoutMs = 10000; 
            Stopwatch sw = Stopwatch.StartNew();

            while (ThreadReadState == EThreadState.Processing)
            {
                if (sw.ElapsedMilliseconds > timeoutMs)
                {
                    Console.WriteLine("Timeout waiting for device read thread.");
                    break; 
                }
                await Task.Delay(10);
                ProcessUIEvents?.Invoke();
            }
            sw.Stop();

            if (ThreadReadState == EThreadState.Abort || UploadComunicationError)
            {
                ACSCom.PortClose();
                ComPortOpen = false;
                ControlDisplay.OnlineStat = OnlineStatus._Offline;
                Console.WriteLine("Warning: Device read failed, port closed.");
            }
            else
            {
                TaskRegularReadingStart();
                ControlDisplay.OnlineStat = OnlineStatus._Online;
            }
        }

        #endregion
        #region ComPort
        /// <summary>
        /// Compares the port name exactly, case included, with each name that SerialPortStream
        /// reports. A match returns true and leaves ComPortHandle as it was; no match sets
        /// ComPortHandle false and returns false.
        /// </summary>
        public bool ComHandleChk(string szSetPort)
        {
            List<string> lstPort = new SerialPortStream().GetPortNames().ToList();
            foreach(string port in lstPort)
            {
                if(szSetPort == port)
                {
                    return true;
                }
            }
            ComPortHandle = false;
            return false;
        }
        #endregion
        #region OnlineOff
        /// <summary>
        /// Being async void, this cannot be awaited. Everything after the first await runs once the
        /// periodic reader has ended, so a caller like ConfirmOffline may continue before these
        /// steps finish.
        /// </summary>
        public async void ChangeOnlineToOffline()
        {
            await TaskRegularReadingEnd();
            ControlDisplay.OnlineStat = OnlineStatus._Offline;

            // Covers unit numbers 0 to 95; connected units show the offline state once
            // they go offline.
            for (int eqno = 0; eqno < 96; eqno++)
            {
                // Units in the connected list get the offline display; every other unit number
                // gets none.
                CommunicationErrors[eqno].CommErrStat = ItemArr.ConnectItemArr.Contains((ushort)eqno) ? CommunicationStatus._OfflineDisplay : CommunicationStatus._NoDisplay;
            }
            var vis = this._formStatusFlag.Visibility;
            PrepareConnectedItems();
        }

        /// <summary>
        /// Each connected device's items as offline: run state cleared, layout, limits and text from its values.
        /// The start and the search prepare them the same way.
        /// </summary>
        public void PrepareConnectedItems()
        {
            // The list is copied first, so the loop does not enumerate the live collection while
            // it runs. Each unit is reset to offline values before UpdateItemCommon rebuilds its
            // text from them.
            foreach (ushort eqno in ItemArr.ConnectItemArr.ToList())
            {
                UpdateItemCommonOnlineToOffline(eqno);
                UpdateItemCommon(eqno, "readall");
            }
        }
        /// <summary>
        /// After the user confirms, every address in ItemCommonBase has its Value copied from the
        /// source unit's key to the destination unit's key. Only values are copied; the
        /// destination's limits and text are then recomputed, and the copy notice is shown.
        /// </summary>
        public void CopyItemCommonProperties(ushort sourceIns,ushort destinationIns)
        {
            string message = string.Format(Resources.SubDisp_Copy_012_msg, sourceIns, destinationIns);
            MessageBoxResult result = System.Windows.MessageBox.Show(message, Resources.msg000, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                foreach (var entry in ItemCommonBase)
                {
                    string Sourcekey = Common.GetDicKey(sourceIns, entry.Value.Address);
                    string DestinatioKey = Common.GetDicKey(destinationIns, entry.Value.Address);
                    ItemCommon[DestinatioKey].Value = ItemCommon[Sourcekey].Value;
                }
                UpdateItemCommon(destinationIns, "readall");
                AlarmFormShow();
            }
        }
        /// <summary>
        /// Returns at once when CopyAlarmFormHidden is set. Otherwise the modal form is centred on
        /// the primary screen; a 1920×1080 screen and a 400×300 form give Left 760 and Top 390.
        /// </summary>
        private void AlarmFormShow()
        {
            if (CopyAlarmFormHidden)
            {
                return;
            }
            formCopyAlarm _FromObj = new formCopyAlarm(this);
            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;
            double formWidth = _FromObj.Width;
            double formHeight = _FromObj.Height;
            double left = (screenWidth - formWidth) / 2;
            double top = (screenHeight - formHeight) / 2;

            _FromObj.WindowStartupLocation = WindowStartupLocation.Manual;
            _FromObj.Left = left;
            _FromObj.Top = top;
            _FromObj.ShowDialog();
        }
        #endregion
        #region SumiF
        public void SaveFile()
        {
            SaveFileDialog _Dialog = new SaveFileDialog();
            _Dialog.InitialDirectory = SetDataDir;
            _Dialog.Filter = "*.dat(Data file)|*.dat";
            _Dialog.DefaultExt = "dat";
            // The default name joins the current date and time parts with underscores and no zero
            // padding, so a time of 9:05:03 ends in "_9_5_3.dat".
            _Dialog.FileName = string.Format("{0}_{1}_{2}_{3}_{4}_{5}.dat", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            _Dialog.RestoreDirectory = true;
            // Cancelling the dialog saves nothing.
            if (_Dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DatFileSaveProc(_Dialog.FileName);
        }
        public void DatFileSaveProc(string szFileName)
        {
            try
            {
                 List<ushort> _lstUsedEqNo = new List<ushort>();      
                 List<string> _lstWrite = new List<string>();         
                 StringBuilder _sb = new StringBuilder();             

                _sb.Clear();
                _sb.Append(MonitorVer);
                _lstWrite.Add(_sb.ToString());

                _sb.Clear();
                _lstUsedEqNo.Clear();
                foreach (ushort eqno in ItemArr.ConnectItemArr.ToList())
                {
                    _lstUsedEqNo.Add(eqno);
                    _sb.Append($"{eqno},");
                }
                _lstWrite.Add(_sb.ToString());

                GetItemList(EListType._OnlineRD);

                // Items are grouped by unit in connected-list order; within a unit they follow
                // ItemCommon's enumeration order. DatFileLoadProc splits each line at commas and
                // uses the first two fields, so keys must contain no comma.
                foreach (ushort eqno in _lstUsedEqNo.ToList())
                {
                    foreach (var entry in ItemCommon)
                    {
                        string key = entry.Key;          
                        var val = entry.Value;           

                        if (val.Instrument == eqno)       
                        {
                            _sb.Clear();
                            _sb.Append($"{key},{ItemCommon[key].Value}");
                            _lstWrite.Add(_sb.ToString());
                        }
                    }
                }

                File.WriteAllLines(szFileName, _lstWrite.ToArray(), Encoding.UTF8);

            }
            catch (Exception _ex)
            {
                string ErrMessage = _ex.Message;

                // Any failure, including an unwritable path, shows only the generic msg055 error.
                System.Windows.MessageBox.Show(Resources.msg055, Resources.msg000, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// For jobs done offline only: when online, asks to go offline first, as the SIF window
        /// does. False when the user declines.
        /// </summary>
        public bool ConfirmOffline()
        {
            // Offline returns true at once. Online, answering No returns false and nothing
            // changes.
            if (ControlDisplay.OnlineStat == OnlineStatus._Online)
            {
                if (System.Windows.MessageBox.Show(Resources.msg185, Resources.msg000, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    return false;
                }
                ChangeOnlineToOffline();
            }
            return true;
        }
        public void LoadFile()
        {
            // The file is read back offline only.
            if (!ConfirmOffline())
            {
                return;
            }
            // Uses the same folder and filter as SaveFile, and cancelling loads nothing.
            OpenFileDialog _Dialog = new OpenFileDialog();
            _Dialog.InitialDirectory = SetDataDir;
            _Dialog.Filter = "*.dat(Data file)|*.dat";
            _Dialog.DefaultExt = "dat";
            _Dialog.RestoreDirectory = true;
            if (_Dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DatFileLoadProc(_Dialog.FileName);
        }
        public void DatFileLoadProc(string szFileName)
        {
            try
            {
                // The reverse of DatFileSaveProc: line 1 (the monitor version) is skipped, line 2
                // lists the saved units ("1,2,"), then each "key,value" line sets that item's value.
                string[] _lstRead = File.ReadAllLines(szFileName, Encoding.UTF8);
                // A file with fewer than two lines, or a unit entry that is not a number, throws
                // here before any value changes.
                List<ushort> _lstUsedEqNo = _lstRead[1].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(ushort.Parse).ToList();

                foreach (string _line in _lstRead.Skip(2))
                {
                    string[] _kv = _line.Split(',');
                    // Only the stored values change; nothing is written to a device. A key missing
                    // from ItemCommon or a value that is not a number throws at that line.
                    ItemCommon[_kv[0]].Value = long.Parse(_kv[1]);
                }

                // Limits and text are then recomputed for each saved unit.
                foreach (ushort eqno in _lstUsedEqNo)
                {
                    UpdateItemCommon(eqno, "readall");
                }
            }
            catch (Exception _ex)
            {
                // As on saving, only the generic message is shown; values set before the failure
                // stay changed.
                string ErrMessage = _ex.Message;

                System.Windows.MessageBox.Show(Resources.msg055, Resources.msg000, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Null or empty input gives _NonRespon. For a longer reply, the status pair picks the
        /// result: "00" is _OK, "0F" is _ReSendRequest, "F0" is _ErrorEnd, and any other pair, such
        /// as "FF", is _NonRespon.
        /// </summary>
        public Ecst DataUpdate_ComErrMk(string szRecv)
        {
            Ecst enRtn = Ecst._OK;
            if (szRecv == "" || szRecv == null)
            {
                enRtn = Ecst._NonRespon;
            }
            else if (szRecv.Length >= 4)
            {
                // The status code is read from the two characters at index 4 and 5; a 4- or
                // 5-character reply gives "" or one character, which count as no response.
                string _Substr = szRecv.Substring(4, Math.Min(2, szRecv.Length - 4));
                switch (_Substr)
                {
                    case "":
                    case " ":
                        enRtn = Ecst._NonRespon;
                        break;
                    case "00":
                        enRtn = Ecst._OK;
                        break;
                    case "0F":
                        enRtn = Ecst._ReSendRequest;
                        break;
                    case "F0":
                        enRtn = Ecst._ErrorEnd;
                        break;
                    default:
                        enRtn = Ecst._NonRespon;
                        break;
                }
            }
            return enRtn;
        }
        /// <summary>
        /// Makes ConnectItemArr, InstrumentNoList and InstrumentDisplayNoList equal SearchItems
        /// position by position. For example, connected [1,2,3] with search [4,5] drops the last
        /// entry and then overwrites, giving [4,5]. Connected [1] with search [2,3,4] overwrites
        /// the first entry and appends 3 and 4.
        /// </summary>
        public void UpdateDataAfterComSearch(ObservableCollection<ushort> SearchItems)
        {
            if (ItemArr.ConnectItemArr.ToList().Count != SearchItems.ToList().Count)
            {
                int _Value = ItemArr.ConnectItemArr.ToList().Count - SearchItems.ToList().Count;
                if (_Value > 0)
                {
                    for (; _Value > 0; _Value--)
                    {
                        // Each of the three lists is trimmed at its own last index, so this relies
                        // on all three having the same length as ConnectItemArr.
                        ItemArr.ConnectItemArr.RemoveAt(ItemArr.ConnectItemArr.ToList().Count - 1);
                        SystemXML.Paramater.InstrumentNoList.RemoveAt(SystemXML.Paramater.InstrumentNoList.ToList().Count - 1);
                        SystemXML.Paramater.InstrumentDisplayNoList.RemoveAt(SystemXML.Paramater.InstrumentDisplayNoList.ToList().Count - 1);
                    }
                }
                for (ushort i = 0; i < SearchItems.ToList().Count; i++)
                {
                    if (i + 1 > ItemArr.ConnectItemArr.ToList().Count)
                    {
                        ItemArr.ConnectItemArr.Add(SearchItems[i]);
                        SystemXML.Paramater.InstrumentNoList.Add(SearchItems[i]);
                        SystemXML.Paramater.InstrumentDisplayNoList.Add(SearchItems[i]);
                    }
                    else
                    {
                        ItemArr.ConnectItemArr[i] = SearchItems[i];
                        SystemXML.Paramater.InstrumentNoList[i] = SearchItems[i];
                        SystemXML.Paramater.InstrumentDisplayNoList[i] = SearchItems[i];
                    }
                }
            }
            else
            {
                for (ushort i = 0; i < SearchItems.ToList().Count; i++)
                {
                    ItemArr.ConnectItemArr[i] = SearchItems[i];
                    SystemXML.Paramater.InstrumentNoList[i] = SearchItems[i];
                    SystemXML.Paramater.InstrumentDisplayNoList[i] = SearchItems[i];
                }
            }
            // MaxConnect follows the new connected count, so it is 0 after an empty search.
            SystemXML.Paramater.MaxConnect = (ushort)ItemArr.ConnectItemArr.ToList().Count;
            // Takes the first connected unit as CommNo; an empty search result leaves CommNo unchanged.
            if (ItemArr.ConnectItemArr.Count > 0)
                SystemXML.Paramater.CommNo = ItemArr.ConnectItemArr[0];
        }
        #endregion
    }
}
