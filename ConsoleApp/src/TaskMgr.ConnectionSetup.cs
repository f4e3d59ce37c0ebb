/*
 * Keeps the connected station numbers in step across four lists after a selection change, and runs
 * a one-off communication check with fixed default serial settings.
 * UpdateDataAfterConnectSelectChange overwrites the working list and the saved instrument list
 * position by position. It also repairs the two display-order lists so entries name connected
 * stations, trims or extends all four lists to the new length, and sets the saved comm number to
 * the first station. DefaultComParaCheck backs up the protocol, speed, data bits and parity, then
 * switches to 9600 baud, 7 data bits and even parity on protocol 0. It reloads the port, probes it
 * through CheckCommunication, and then restores and reloads the saved settings.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using RJCP.IO.Ports;
using BrisaToDataBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using VelneRa;
using System.Windows.Controls.Primitives;
using ConsoleApp.ViewModel;

namespace ConsoleApp
{
    public partial class TaskMgr
    {
        #region 전산 데이타 업데이트

        /// <summary>
        /// 연결되는 국번 설정 바뀌면 데이타 갱신 양식 변경에서 사용
        /// </summary>
        public void UpdateDataAfterConnectSelectChange(List<ushort> NewConnectItems, bool ResetAllOrderFlg)
        {
            // All updates run inside a catch that discards every exception, so a throw midway
            // keeps whatever list changes were already made and the method still returns normally.
            try
            {
                // Reused as a found marker by the append branch and by the final repair pass; each
                // resets it before its own search.
                bool Flg = false;
                //배열의 갯수가 다를 경우
                if (ItemArr.ConnectItemArr.Count() != NewConnectItems.Count())
                {
                    // Positive when the old list is longer, and then that many trailing entries
                    // are dropped from all four lists after the loop. Example: old count 3, new
                    // count 2 gives 1.
                    int DelArrCount = ItemArr.ConnectItemArr.Count() - NewConnectItems.Count();
                    //1. NewConnectItems의 배열 갯수가 많을 경우 또는 내부 ID가 다를 경우 - 
                    for (ushort j = 0; j < NewConnectItems.Count(); j++)
                    {
                        // Positions past the old length are appended to every list; earlier
                        // positions are overwritten in place.
                        if (j >= ItemArr.ConnectItemArr.Count())
                        {
                            Flg = false;
                            // The working list and the saved instrument list always take the new
                            // item at this position, so both end as copies of NewConnectItems.
                            ItemArr.ConnectItemArr.Add(NewConnectItems[j]);
                            SystemXML.Paramater.InstrumentNoList.Add(NewConnectItems[j]);
                            // With ResetAllOrderFlg the display order follows the connection
                            // order. Otherwise the first new station not already shown is
                            // appended, or NewConnectItems[0] when every new station is already
                            // shown.
                            if (ResetAllOrderFlg == true)
                            {
                                DisplaySelectItemArr.ConnectItemArr.Add(NewConnectItems[j]);
                            }
                            else
                            {
                                foreach (ushort i in NewConnectItems)
                                {
                                    if (!DisplaySelectItemArr.ConnectItemArr.Contains(i))
                                    {
                                        DisplaySelectItemArr.ConnectItemArr.Add(i);
                                        Flg = true;
                                        break;
                                    }
                                }
                                if (Flg == false)
                                {
                                    DisplaySelectItemArr.ConnectItemArr.Add(NewConnectItems[0]);
                                }
                            }
                            // The saved display list takes the slot just added, so all four lists stay in step.
                            SystemXML.Paramater.InstrumentDisplayNoList.Add(DisplaySelectItemArr.ConnectItemArr[^1]);
                        }
                        else
                        {
                            if (ResetAllOrderFlg == true)
                            {
                                ItemArr.ConnectItemArr[j] = NewConnectItems[j];
                                SystemXML.Paramater.InstrumentNoList[j] = NewConnectItems[j];
                                SystemXML.Paramater.InstrumentDisplayNoList[j] = NewConnectItems[j];
                                DisplaySelectItemArr.ConnectItemArr[j] = NewConnectItems[j];
                            }
                            else
                            {
                                ItemArr.ConnectItemArr[j] = NewConnectItems[j];
                                SystemXML.Paramater.InstrumentNoList[j] = NewConnectItems[j];
                                // The display entry is kept if it still names a connected station.
                                // Otherwise it is swapped for the first new station not yet in the
                                // display list, and it is left as is when there is none. Example:
                                // new [1,4] and display [3,1,2] at j=0: 3 is gone and 1 is already
                                // shown, so 4 replaces 3.
                                if (NewConnectItems.Contains(DisplaySelectItemArr.ConnectItemArr[j]) == false)
                                {
                                    foreach (ushort i in NewConnectItems)
                                    {
                                        if (!DisplaySelectItemArr.ConnectItemArr.Contains(i))
                                        {
                                            SystemXML.Paramater.InstrumentDisplayNoList[j] = i;
                                            DisplaySelectItemArr.ConnectItemArr[j] = i;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //2. ConnectItemArr의 배열 갯수가 많을 경우
                    if (DelArrCount > 0)
                    {
                        // Removes from the end of each list, so the dropped display entries are
                        // the last ones, whatever stations they hold.
                        for (; DelArrCount > 0; DelArrCount--)
                        {
                            ItemArr.ConnectItemArr.RemoveAt(ItemArr.ConnectItemArr.Count() - 1);
                            SystemXML.Paramater.InstrumentNoList.RemoveAt(SystemXML.Paramater.InstrumentNoList.Count() - 1);
                            SystemXML.Paramater.InstrumentDisplayNoList.RemoveAt(SystemXML.Paramater.InstrumentDisplayNoList.Count() - 1);
                            DisplaySelectItemArr.ConnectItemArr.RemoveAt(DisplaySelectItemArr.ConnectItemArr.Count() - 1);
                        }
                    }
                }
                else
                {
                    // Same length: only overwrites, using the same keep-or-swap rule for the
                    // display order as the branch above.
                    for (ushort j = 0; j < NewConnectItems.Count(); j++)
                    {
                        ItemArr.ConnectItemArr[j] = NewConnectItems[j];
                        SystemXML.Paramater.InstrumentNoList[j] = NewConnectItems[j];
                        if (ResetAllOrderFlg == true)
                        {
                            SystemXML.Paramater.InstrumentDisplayNoList[j] = NewConnectItems[j];
                            DisplaySelectItemArr.ConnectItemArr[j] = NewConnectItems[j];
                        }
                        else
                        {
                            if (NewConnectItems.Contains(DisplaySelectItemArr.ConnectItemArr[j]) == false)
                            {
                                foreach (ushort i in NewConnectItems)
                                {
                                    if (!DisplaySelectItemArr.ConnectItemArr.Contains(i))
                                    {
                                        SystemXML.Paramater.InstrumentDisplayNoList[j] = i;
                                        DisplaySelectItemArr.ConnectItemArr[j] = i;
                                        break;
                                    }
                                }
                            }
                        }



                    }
                }
                /************************************************************************
                 * 기기순서에 없는 국번이 있는 경우 처리
                 *****************************************************************/
                for (int i = 0; i < DisplaySelectItemArr.ConnectItemArr.Count; i++)
                {
                    // Final repair over the whole display list, including entries the loops above
                    // left unchanged because no free station was found. Any replacement also sets
                    // DGStartDeviceIndex to 0.
                    ushort itemData = DisplaySelectItemArr.ConnectItemArr[i];
                    Flg = false;
                    if (!NewConnectItems.Contains(itemData))
                    {
                        foreach (ushort j in NewConnectItems)
                        {
                            if (!DisplaySelectItemArr.ConnectItemArr.Contains(j))
                            {
                                SystemXML.Paramater.InstrumentDisplayNoList[i] = j;
                                DGStartDeviceIndex = 0;
                                DisplaySelectItemArr.ConnectItemArr[i] = j;
                                Flg = true;
                                break;
                            }
                        }
                        // No unshown station is left, so the first connected station is repeated,
                        // and the display list can then hold duplicates.
                        if (Flg == false)
                        {
                            SystemXML.Paramater.InstrumentDisplayNoList[i] = NewConnectItems[0];
                            DGStartDeviceIndex = 0;
                            DisplaySelectItemArr.ConnectItemArr[i] = NewConnectItems[0];
                        }
                    }
                }
                // With an empty NewConnectItems all four lists end empty and this index throws, so
                // the catch leaves CommNo unchanged.
                SystemXML.Paramater.CommNo = ItemArr.ConnectItemArr[0];
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region 초기통신 가능여부 확인 전 통신속도 임시 확인 및 백업

        /// <summary>
        /// Must run before BackToSavedComPara, which restores from the _bk fields filled here. A
        /// second call before restoring would back up the defaults themselves. Port, stop bits,
        /// timeout and send wait are not touched.
        /// </summary>
        public void SaveComPara_SetDefault()
        {
            _bkProtocol = Com.Protocol;
            _bkSpeed = Com.Speed;
            _bkDatabit = Com.Databit;
            _bkParity = Com.Parity;
            Com.Protocol = 0;
            Com.Speed = "9600"; 
            Com.Databit = "7";
            Com.Parity = RJCP.IO.Ports.Parity.Even;
        }

        /// <summary>
        /// 설정값 원상복귀
        /// </summary>
        public void BackToSavedComPara()
        {
            // Restores only the four values SaveComPara_SetDefault changed. The port is not
            // reloaded here, so callers run Protocol_Update and LoadComSet afterwards, as
            // DefaultComParaCheck does.
            Com.Protocol = _bkProtocol;
            Com.Speed = _bkSpeed;
            Com.Databit = _bkDatabit;
            Com.Parity = _bkParity;
        }

        /// <summary>
        /// 기본 프로토콜, 속도, 비트인지 확인
        /// </summary>
        public bool DefaultComPara()
        {
            bool Flg = false;
            // True only when all four values equal the defaults that SaveComPara_SetDefault
            // writes.
            if ((Com.Protocol == 0) && (Com.Speed == "9600") && (Com.Databit == "7") && (Com.Parity == RJCP.IO.Ports.Parity.Even))
            {
                Flg = true;
            }
            return Flg;
        }

        #endregion

        /// <summary>
        /// 접점수량 확인
        /// </summary>
        public bool CheckCommunication(bool MultiTimeCheckFlg, bool PRSCheckFlg)
        {
            bool Flg = false;
            try
            {
                // Number of reads in multi-check mode. The test below compares against the literal
                // 4, so both must change together.
                ushort TimeCount = 4;
                ushort SuccessNum = 0;
                string StartID = "0000H";
                string ArrID;
                string WriteValue;
                string TransferData;
                // ArrID takes the first four characters of StartID, "0000", the address read in
                // both modes; id01 is the key whose DefaultValue the read value must match.
                ArrID = StartID.Substring(0, 4);
                ComPortOpen = false;
                WriteValue = Sendcomm.GetEqAddr(0);
                WriteValue = WriteValue.ToUpper();

                string CCSB;
                string id01;
                id01 = Common.GetDicKey(0, StartID);

                if (MultiTimeCheckFlg == true)
                {
                    #region 접섬수 4회확인

                    // Each of the four reads counts only when the reply has no communication error
                    // and its hex value, cast to short, equals the expected default.
                    for (; TimeCount > 0; TimeCount--)
                    {
                        TransferData = Sendcomm.ReadDT(WriteValue, ArrID, 1);
                        if (Sendcomm.ComErrMk(0, TransferData) == Ecst._OK)
                        {
                            CCSB = ACSCom.GetNData(null, 1);

                            if ((short)API.ConvHexToInt(CCSB) == ItemCommon[id01].DefaultValue)
                            {
                                SuccessNum++;
                            }
                        }
                    }
                    // In this mode true means failure: any read that errs or mismatches leaves
                    // SuccessNum below 4. Example: 3 matches out of 4 returns true.
                    if (SuccessNum != 4)
                    {
                        Flg = true;
                    }

                    #endregion
                }
                else
                {
                    // In this mode true means success: one error-free reply is needed, and when
                    // PRSCheckFlg is set its value must also match the default.
                    TransferData = Sendcomm.ReadDT(WriteValue, ArrID, 1);
                    if (Sendcomm.ComErrMk(0, TransferData) == Ecst._OK)
                    {
   
                        if (PRSCheckFlg == true)
                        {
                            CCSB = ACSCom.GetNData(null, 1);

                            if ((short)API.ConvHexToInt(CCSB) == ItemCommon[id01].DefaultValue)
                            {
                                Flg = true;
                            }
                        }
                        else
                        {
                            Flg = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception reports a failure in either mode: true in multi-check mode, false in
                // single-check mode.
                Flg = MultiTimeCheckFlg;
                return Flg;
            }

            return Flg;
        }

        #region 단일 설정값 연속확인
        /// <summary>
        /// 기본값으로 연결 요청
        /// </summary>
        public bool DefaultComParaCheck(bool MuttiCheckFlg, bool PRScheckFlg)
        {
            bool Flg = false;
            try
            {
                // Backs up the current settings before overwriting them with the defaults; the
                // finally block depends on these backups.
                SaveComPara_SetDefault();

                // Reloads the port with the default values, so the check talks at 9600 baud, 7
                // data bits and even parity.
                Protocol_Update();
                LoadComSet(Com.Protocol, Com.Port, Com.Speed, Com.Parity, Com.Databit, Com.Stopbit, Com.TimeOut, Com.Sendwait);

                // The result is passed through unchanged, so its meaning flips with MuttiCheckFlg
                // just as CheckCommunication's does.
                if (CheckCommunication(MuttiCheckFlg, PRScheckFlg) == true)
                {
                    Flg = true;
                }
                else
                {
                    Flg = false;
                }
            }
            catch (Exception)
            {
                // An exception reports a failed check, as CheckCommunication does in each mode.
                Flg = MuttiCheckFlg;
            }
            finally
            {
                // The saved settings are restored even when the check or the first load throws.
                BackToSavedComPara();
                Protocol_Update();
                LoadComSet(Com.Protocol, Com.Port, Com.Speed, Com.Parity, Com.Databit, Com.Stopbit, Com.TimeOut, Com.Sendwait);
            }
            return Flg;
        }

        #endregion

        #region 통신설정 시분할
        /// <summary>
        /// Bundles one full set of serial settings, the same eight values LoadComSet takes, and is
        /// marked Serializable.
        /// </summary>
        [Serializable]
        public struct COMSET
        {
            public short Protocol;
            public string Port;
            public string Speed;
            public string Databit;
            public StopBits Stopbit;
            public Parity Parity;
            public short TimeOut;
            public short Sendwait;
        }

        #endregion

        #region 프로토콜 파라메터

        /// <summary>
        /// Groups seven string fields into one value type with no behaviour of its own.
        /// </summary>
        public struct ProtocolParameter
        {
            public string SubCode;
            public string ReadCode;
            public string WriteCode;
            public string BlkReadCode;
            public string BlkWriteCode;
            public string Datanum;
            public string Bytenum;
        }

        #endregion



    }

}
