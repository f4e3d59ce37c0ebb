/*
 * Reads and writes device items over the serial link held by the shared TaskMgr, using one of
 * three protocols: the operator protocol, Modbus ASCII, or the data protocol. ReadDT and WriteDT
 * choose single-word or block command codes and pass the exchange to SendDT, which locks, reopens
 * the port when needed, clears the buffers and calls RWcomm. OneItemRead and OneItemWrite build
 * addresses and counts, classify each reply with ComErrMk, then copy the words returned by
 * ACSCom.GetNData into ItemCommon or ItemCommon_SIFAllModule and update the per-device error
 * flags. The ConnectChk, VersionChk, PRSChk and OptionChk families probe devices and gather the
 * results for the list-based callers. DataUpdateSendDT drives a second port, DataUpdateCom, under
 * the same lock.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.VisualBasic;
using BrisaToDataBase;
using System.Reflection;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Linq;
using ConsoleApp.Properties;
using System.Collections.ObjectModel;


namespace ConsoleApp
{
    /// <summary>
    /// Holds no device state of its own. It reads and changes TaskMgr members, including the
    /// ComPortOpen flag, the ACSCom port, the item dictionaries, OCK and CommunicationErrors, so
    /// any other code that uses the same TaskMgr sees every flag these methods set.
    /// </summary>
    public  class ComCheck
    {
        /// <summary>
        /// Shared TaskMgr that supplies the port objects, the protocol codes and timeouts, and the
        /// dictionaries that reads write into.
        /// </summary>
        private TaskMgr _task;
        /// <summary>
        /// Single monitor object used by both SendDT and DataUpdateSendDT. On one instance, a
        /// normal exchange and an update-port exchange therefore never overlap, even when probes
        /// run on thread-pool tasks.
        /// </summary>
        private object _lock;

        public ComCheck(TaskMgr task)
        {
            _task = task;
            _lock = new object();
        }

        /// <summary>
        /// エラーポップアップ
        /// </summary>
        /// <returns>true(エラーが出ている)、false(エラーなし)</returns>
        public bool CommErrorShow()
        {
            bool bRet = false;
            // Error number 0 is part of the accepted set. When no VB error number is recorded, the
            // method still beeps, closes an open port and returns true. Any number outside 0,
            // 8018, 8021 and 5 returns false and does nothing.
            if ((Information.Err().Number == 0) || (Information.Err().Number == 8018) ||
                (Information.Err().Number == 8021) || (Information.Err().Number == 5))   // 無通信エラー or タイムエラー or 切断or 送信処理エラー
            {
                // The beep plays for every matching number, including when the port was already
                // closed and no message box follows.
                System.Media.SystemSounds.Beep.Play();

                // Closing the port clears ComPortOpen, so only the first failure after a
                // successful open shows the warning box. Later calls skip it until SendDT opens
                // the port again.
                if (_task.ComPortOpen == true)
                {
                    _task.ACSCom.PortClose();
                    _task.ComPortOpen = false;

                    string exareaMessage = string.Format("{0}\n{1}", Resources.msg005, Resources.msg007);// 通信エラー

                    string captionMessage = Resources.msg000;// "ACSメッセージ";
                    MessageBox.Show(exareaMessage, captionMessage, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                // The result is true for any matching number, whether or not a port was closed or
                // a box was shown.
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// データを読み出し DT形式(SUB Cod_ESET)
        /// </summary>
        /// <param name="szAddr">EQアドレス(01～1F)</param>
        /// <param name="szItem">ｱｲﾃﾑｱﾄﾞﾚｽ(0000～FFFF)</param>
        /// <returns>読出データ(1W分4ﾊﾞｲﾄ) エラー発生時は、戻り値無し（文字列長＝０）</returns>
        public string ReadDT(string szAddr, string szItem, short sRetry = 2)
        {
            // Single-word read. The count is always the protocol's default Datanum and the byte
            // count is empty.
            return SendDT(szAddr, _task.Protocol.SubCode, _task.Protocol.ReadCode, szItem, string.Empty, sRetry, _task.Protocol.Datanum, "");
        }

        /// <summary>
        /// データを読み出し DT形式(BSUB Cod_ESET)
        /// </summary>
        /// <param name="szAddr">EQアドレス(01～1F)</param>
        /// <param name="szItem">ｱｲﾃﾑｱﾄﾞﾚｽ(0000～FFFF)</param>
        /// <param name="szDataNo">データ数(0001～0020)(1～32 一般(1A仕様))(1～3 CT)</param>
        public string ReadDT(string szAddr, string szItem, string szDataNo, short sRetry = 2)
        {
            // The string is compared exactly. OneItemRead formats a zero-based count of 0 as
            // "0001", which takes this plain ReadCode path with the default Datanum. Any other
            // count string, such as "0003", uses BlkReadCode and passes the count through.
            if (szDataNo == "0001")
            {
                return SendDT(szAddr, _task.Protocol.SubCode, _task.Protocol.ReadCode, szItem, string.Empty, sRetry, _task.Protocol.Datanum, "");
            }
            else
            {
                return SendDT(szAddr, _task.Protocol.SubCode, _task.Protocol.BlkReadCode, szItem, string.Empty, sRetry, szDataNo, "");
            }

        }

        /// <summary>
        /// データを書き込み DT形式
        /// </summary>
        /// <param name="szAddr">EQアドレス(01～1F)</param>
        /// <param name="szItem">ｱｲﾃﾑｱﾄﾞﾚｽ(0000～FFFF)</param>
        /// <param name="szData">書込みデータ(1W分4ﾊﾞｲﾄ) (最大16ｻｲｸﾙ：64ﾊﾞｲﾄ)</param>
        /// <param name="szDataNo">データ数(0001～0020) (1～32 一般(1A仕様))(1～3 CT)</param>
        /// <param name="szByteNo">データのバイト数(0002～0040偶数ﾊﾞｲﾄのみ)</param>
        /// <returns>データ無し</returns>
        public string WriteDT(string szAddr, string szItem, string szData, string szDataNo, string szByteNo, short sRetry = 1)
        {
            // Writes split the same way. A one-word write uses WriteCode with the default Datanum
            // and drops szByteNo. Block writes pass both the word count and the byte count.
            if (szDataNo == "0001")
            {
                return SendDT(szAddr, _task.Protocol.SubCode, _task.Protocol.WriteCode, szItem, szData, sRetry, _task.Protocol.Datanum, "");
            }
            else
            {
                return SendDT(szAddr, _task.Protocol.SubCode, _task.Protocol.BlkWriteCode, szItem, szData, sRetry, szDataNo, szByteNo);
            }
        }

        /// <summary>
        /// ７２形式／ｄｔ形式でﾃﾞｰﾀの読み出し、書込みを行います。
        /// </summary>
        /// <param name="szAddr">相手機器局番アドレス</param>
        /// <param name="szSub">サブコード</param>
        /// <param name="szCmd">ｺﾏﾝﾄﾞｺｰﾄﾞ</param>
        /// <param name="szItem">読み書きアイテム</param>
        /// <param name="szData">送信データ</param>
        /// <param name="sRtry">強制的にモードをかえたいとき指定。</param>
        /// <param name="szDtnum">強制的に自機局番アドレスを（７２形式の場合）かえたいとき指定。</param>
        /// <returns>ＳＣを戻します。（１文字目の値で正常終了、異常終了の確認を行う）</returns>
        private string SendDT(string szAddr, string szSub, string szCmd, string szItem, string szData = "", short sRtry = 1, string szDtnum = "", string szBnum = "")
        {
            // Stays empty if the port cannot be opened or RWcomm throws. For Modbus ASCII and the
            // data protocol, ComErrMk turns an empty reply into _NonRespon.
            string sRetStrings = string.Empty;
            // Data and counts are sent uppercase regardless of how callers format them; so are Modbus
            // addresses. The own protocol's address is one character (32 + station) and keeps its case.
            if (_task.Com.Protocol != ProtocolType._OperatorProtocol) szAddr = szAddr.ToUpper();
            szData = szData.ToUpper();
            szItem = szItem.ToUpper();
            szDtnum = szDtnum.ToUpper();
            szBnum = szBnum.ToUpper();
            //  通信が行われていなかったらエラープロシージャを通る前に行われている通信に影響を与えてしまう事を考慮して指してある。

            lock (_lock)
            {
                // A false flag means the port must be re-established. It is closed first so a
                // half-open port is reset, then opened again. If the open fails, the flag stays
                // false and the call returns empty without sending anything.
                if (_task.ComPortOpen == false)
                {
                    _task.ACSCom.PortClose();

                    if (_task.ACSCom.PortOpen())
                    {
                        _task.ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComPortOpen = false;
                        return string.Empty;
                    }
                }

                // Both buffers are cleared so bytes left from an earlier exchange are not parsed
                // as this reply.
                _task.ACSCom.RecvBufClear();
                _task.ACSCom.SendBufClear();
                _task.ACSCom.EventsCheck = false;

                try
                {
                    // RWcomm returns the reply text. Callers then read the data words through
                    // ACSCom.GetNData, so those words come from the most recent exchange on
                    // ACSCom.
                    sRetStrings = _task.ACSCom.RWcomm(szAddr, szSub, szCmd, szItem, szData, sRtry, szDtnum, szBnum);
                }
                catch (Exception ex)
                {
                    string exstr = ex.Message;
                    CommErrorShow();
                    return string.Empty;
                }
            }
            return sRetStrings;
        }


        /// <summary>
        /// 局番の1～31→16進数に変換
        /// </summary>
        /// <param name="nNo">局番</param>
        /// <returns></returns>
        public string GetEqAddr(int nNo)
        {
            // Operator protocol: the address is a single character with code 32 plus the station
            // number, so station 1 gives code 33. Other protocols: two lowercase hex digits, so 31
            // gives "1f". SendDT and the probe methods uppercase that form.
            if (_task.Com.Protocol == ProtocolType._OperatorProtocol)
            {
                return API.ConvByteToString((byte)(32 + nNo));
            }
            else
            {
                return string.Format("{0:x2}", nNo);
            }
        }

        /// <summary>
        /// 1アイテム読み出し
        /// </summary>
        /// <param name="neqNo">機器番号</param>
        /// <param name="address">アドレス</param>
        /// <param name="szDataNo">データ数(Integer)※1オリジン</param>
        /// <param name="SIFReadFlg">SIF立ち上げ時用</param>
        /// <returns>通信結果</returns>
        public Ecst OneItemRead(UInt16 neqNo, string address, UInt16 szDataNo, bool SIFReadFlg)
        {
            string szUnitNo = GetEqAddr(neqNo);
            string szRecvData = string.Empty;
            // Takes the four hex digits of an address written like "00CDH". This runs outside the
            // try, so an address shorter than four characters throws to the caller.
            string sfAddress = address.Substring(0, 4);
            string sKey;

            // The parsed start address is needed to compute the address of each following word in
            // a block read.
            int nAddress = Convert.ToInt32(sfAddress, 16);

            sfAddress = sfAddress.ToUpper();
            // szDataNo is the word count minus one. 0 gives "0001", a single read; 2 gives "0003",
            // a three-word block read.
            string sDataNo = string.Format("{0:x4}", szDataNo + 1);

            try
            {
                // Goes through _task.Sendcomm with one retry, rather than the two retries of the
                // ReadDT default.
                szRecvData = _task.Sendcomm.ReadDT(szUnitNo, sfAddress, sDataNo, (short)1);
            }
            catch (Exception ex)
            {
                string exstr = ex.Message;
                CommErrorShow();
            }

            // The classification alone decides which device flags and dictionary entries are
            // updated below.
            Ecst errorValue = ComErrMk(neqNo, szRecvData);
            
            //通信エラー
            if(errorValue == Ecst._OK)
            {
                // A good reply marks the device online and clears its communication error before
                // any word is stored.
                _task.OCK[neqNo].ComunicationError = false;
                _task.CommunicationErrors[neqNo].CommErrStat = CommunicationStatus._OnlineCommunicationOK;

                // Runs szDataNo + 1 times. Reply word i + 1 (GetNData is one-based) belongs to
                // address nAddress + i. Example: start "00D0H" with szDataNo 2 stores words 1 to 3
                // under 00D0H, 00D1H and 00D2H.
                for (UInt16 i = 0; i <= szDataNo; i++)
                {
                    // The short cast keeps only the low 16 bits, so a word of FFFF is stored as -1
                    // if ConvHexToInt yields 65535.
                    short sReadData = (short)API.ConvHexToInt(_task.ACSCom.GetNData(null, i + 1));
                    int nAdd = nAddress + i;

                    // Rebuilds the key in the dictionary's format: four uppercase hex digits plus
                    // "H", so 208 becomes "00D0H".
                    string address2 = string.Format("{0:X4}H", nAdd);
                    // Main items are keyed by device number and stored as signed values. SIF items
                    // are keyed by the currently selected module, not by neqNo, and stored as
                    // unsigned without the short cast.
                    if (!SIFReadFlg)
                    {
                        sKey = Common.GetDicKey(neqNo, address2);//アイテム辞書のキー作成

                        _task.ItemCommon[sKey].Value = (long)sReadData;//Item毎に保存
                    }
                    else
                    {
                        sKey = Common.GetDicKeySIF(_task.SelectingModuleNo, address2);
                        uint data = (uint)API.ConvHexToInt(_task.ACSCom.GetNData(null, i + 1));
                        _task.ItemCommon_SIFAllModule[sKey].Value = data;
                    }
                }
            }
            //通信エラーだが受信ストリングが取得できた場合
            else if ((int)errorValue >= 1)
            {
                if (errorValue == Ecst._NonRespon)
                {
                    _task.CommunicationErrors[neqNo].CommErrStat = CommunicationStatus._OnlineCommunicationError;
                    _task.OCK[neqNo].ComunicationError = true;
                }
                _task.ReadError[neqNo] = true;
                _task.ComPortOpen = false;
            }

            return errorValue;
        }

        /// <summary>
        /// 1アイテム書き込み
        /// </summary>
        /// <param name="neqNo">機器番号</param>
        /// <param name="address">アドレス</param>
        /// <param name="szDataNo">データ数(Integer)※1オリジン</param>
        /// <param name="szData">データ</param>
        /// <param name="SIFFlg">SIF画面を開いているか？</param>
        /// <returns>通信結果</returns>
        public Ecst OneItemWrite(UInt16 neqNo, string address, int szDataNo, string szData, bool bReadChk = true, bool SIFFlg = false)
        {
            // A refused write returns _OK without sending anything, so callers cannot tell a
            // skipped write from a successful one.
            if (!CheckWriteEnable(neqNo, address, szData))
            {
                return Ecst._OK;
            }

            // Item 0020H gets a longer timeout of 1000 plus DeviceTimeout. The finally block below
            // resets it.
            if (address == "0020H")
            {
                _task.ACSCom.TimeOut = 1000 + _task.DeviceTimeout;
            }

            // A three-word write to 00D0H is cut to one word when the stored 00D0H value is 0. The
            // single-word path then applies and the byte count is ignored. szData itself is not
            // shortened.
            if (address == "00D0H" && szDataNo == 2) //PRS時１Wのみ送信
            {
                if (_task.ItemCommon[Common.GetDicKey(neqNo, "00D0H")].Value == 0)
                {
                    szDataNo = 0;
                }
            }

            string szUnitNo = GetEqAddr(neqNo);
            string szRecvData = string.Empty;
            string sfAddress = address.Substring(0, 4);
            string sKey;

            int nAddress = Convert.ToInt32(sfAddress, 16);
            sfAddress = sfAddress.ToUpper();

            // Word count and byte count are both derived from szDataNo, at two bytes per word.
            // szDataNo 2 gives "0003" words and "06" bytes.
            string sDataNo = string.Format("{0:x4}", szDataNo + 1);
            string sDataByteNo = string.Format("{0:x2}", 2 * (szDataNo + 1));


            try
            {
                szData = szData.ToUpper();
                // Uses the WriteDT default of one retry.
                szRecvData = _task.Sendcomm.WriteDT(szUnitNo, sfAddress, szData, sDataNo, sDataByteNo);
            }
            catch (Exception ex)
            {
                string exstr = ex.Message;
                CommErrorShow();
            }
            finally
            {
                // Runs after every write, not only after 0020H, so the port always ends on
                // Com.TimeOut plus DeviceTimeout.
                _task.ACSCom.TimeOut = _task.Com.TimeOut + _task.DeviceTimeout;
            }

            Ecst errVal = ComErrMk(neqNo, szRecvData);
            if (errVal == Ecst._OK)     // 通信正常終了
            {
                _task.OCK[neqNo].ComunicationError = false;
                // After a good write, reading the same range back with two retries stores what the
                // device actually holds, which may differ from the data sent.
                if (bReadChk)
                {
                    try
                    {
                        szRecvData = _task.Sendcomm.ReadDT(szUnitNo, sfAddress, sDataNo, 2);
                    }
                    catch (Exception ex)
                    {
                        string exstr = ex.Message;
                        CommErrorShow();
                    }

                    Ecst errorValue = ComErrMk(neqNo, szRecvData);
                    if (errorValue == Ecst._OK)
                    {
                        // Same word-to-address loop as OneItemRead, including the signed store for
                        // main items and the unsigned store for SIF items.
                        for (UInt16 i = 0; i <= szDataNo; i++)
                        {
                            short sWriteData = (short)API.ConvHexToInt(_task.ACSCom.GetNData(null, i + 1));
                            int nAdd = nAddress + i;

                            string address2 = string.Format("{0:X4}H", nAdd); ;
                            if (!SIFFlg)
                            {
                                sKey = Common.GetDicKey(neqNo, address2);//アイテム辞書のキー作成

                                _task.ItemCommon[sKey].Value = (long)sWriteData;//Item毎に保存
                            }
                            else
                            {
                                sKey = Common.GetDicKeySIF(_task.SelectingModuleNo, address2);
                                uint data = (uint)API.ConvHexToInt(_task.ACSCom.GetNData(null, i + 1));
                                _task.ItemCommon_SIFAllModule[sKey].Value = data;
                            }
                        }

                        // For items whose list type is not _OneKmk, a threaded read of the whole
                        // item list of that type is started for this device only.
                        if(_task.GetEListType(address) != EListType._OneKmk)
                        {
                            Console.WriteLine("cos");
                            _task.ThreadReadStart(new List<ushort>() { (ushort)neqNo }, _task.GetItemList(_task.GetEListType(address)), true);
                        }
                    }
                    else if ((int)errorValue >= 1)
                    {
                        _task.ReadError[neqNo] = true;
                    }
                }
            }

            // On write failure the stored Value is left untouched and, for the main program's items,
            // only DisplayValue is rebuilt from it, so the UI reverts to the last confirmed value. With bReadChk false the
            // message box is suppressed.
            if((int)errVal >= 1)
            {
                // Only a no-response failure flags the device's communication error. Other write
                // errors leave that flag unchanged.
                if(errVal == Ecst._NonRespon)
                {
                    _task.OCK[neqNo].ComunicationError = true;
                }

                // WriteError and the cleared ComPortOpen persist until other code resets them. The
                // cleared port flag forces a reopen on the next SendDT.
                _task.WriteError = true;  // 書込みエラー
                _task.ComPortOpen = false;

                //エラーなら変えた値を元に戻す
                // SIF words are in ItemCommon_SIFAllModule, whose Value a write does not change.
                if (!SIFFlg)
                {
                    // Only the entry at the starting address, as passed in, gets its DisplayValue
                    // rebuilt, even when the write covered several words.
                    ItemCommonInfo data = new BrisaToDataBase.ItemCommonInfo();
                    data = _task.ItemCommon[Common.GetDicKey(neqNo, address)];//アイテム辞書のキー作成
                    data.DisplayValue = _task.MakeText(data.Instrument, data.Address, data.Value, data.ValueType,
                                                        data.DecimalPoint, data.ReadWriteProperty);
                }

                if (bReadChk)
                {


                    // A key-operation state (_KeyStat) gets msg039 with no icon; every other
                    // failure gets the msg121 warning. ComErrMk has already beeped for _KeyStat.
                    if (errVal == Ecst._KeyStat)
                    {
                        MessageBox.Show(Resources.msg039,
                                    Resources.msg000, //"ACSメッセージ",
                                    MessageBoxButton.OK);
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Resources.msg121), Resources.msg000, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }

            return errVal;
        }

        /// <summary>
        /// 通信エラー内容の判定
        /// </summary>
        /// <param name="neqNo">機器番号</param>
        /// <param name="szRecv">受信したデータ</param>
        /// <returns>エラー内容</returns>
        public Ecst ComErrMk(int neqNo, string szRecv)
        {
            // Result defaults to _OK. A SelectProtocol value that matches none of the three cases
            // below returns _OK.
            Ecst iRet = Ecst._OK;
            // Five two-character error codes joined together. (IndexOf + 2) / 2 gives their
            // one-based position: "01"→1, "02"→2, "03"→3, "11"→4, "12"→5. A code not found gives
            // (-1 + 2) / 2 = 0, which falls to _NG.
            string szErrdata = "0102031112";
            string szRtn = null;
            string szErrNo = null;

            iRet = Ecst._OK;       // 戻り値初期化

            //通信プロトコル(ASC11,ASC00,ACS61,ACS72)
            switch (_task.ACSCom.SelectProtocol)
            {
                //ASC11
                case (int)ProtocolType._OperatorProtocol:   // ASCii11

                    // １文字目のアスキー値を数値に変換して比較する。
                    szRtn = API.Left(szRecv, 1);
                    // Operator protocol: the first character decides the result. No character, or
                    // ESC (27), means no response; ACK (6) means success; NAK (21) carries an
                    // error digit.
                    if (szRtn == "" || szRtn == API.ConvByteToString(27))
                    {
                        iRet = Ecst._NonRespon; // 通信不能（割り込みも含む） 
                    }
                    else if (szRtn == API.ConvByteToString(6)) // 命令正常実行完了(ACK)
                    {
                        iRet = Ecst._OK;
                    }
                    else if (szRtn == API.ConvByteToString(21)) // 命令異常実行エラー(NAK)
                    {
                        //szRecvの（3文字目の値 - 48）=== エラーコード
                        //１＝命令ｺｰﾄﾞ異常 - 無効ｺｰﾄﾞ
                        //２＝アドレスデータエラー - 指定されたアイテムは無効
                        //３＝設定下限上限範囲外
                        //４＝通信不可状態 - 自動チューニング実行中等

                        szErrNo = szRecv.Substring(2, 1);
                        // The third character is read as a digit from 1 to 5. A reply shorter than
                        // three characters, or a non-digit there, throws out of this method.
                        int iErrNo = Convert.ToInt16(szErrNo);

                        switch (iErrNo)
                        {
                            case 1:
                                iRet = Ecst._NonCmd;      // 命令ｺｰﾄﾞ異常
                                break;

                            case 2:
                                iRet = Ecst._NonItem;     // アドレスデータエラー
                                break;

                            case 3:
                                iRet = Ecst._OutRange;    // 設定下限上限範囲外
                                break;
                            case 4:
                                iRet = Ecst._ATStat;      // 通信不可状態
                                break;

                            case 5:
                                iRet = Ecst._KeyStat;      // 設定要求中
                                break;
                            default:
                                iRet = Ecst._NG;
                                break;
                        }
                    }
                    else
                    {
                        // これ以外の値が返ってきたらエラー
                        iRet = Ecst._NG;
                    }
                    break;

                //ASC00
                case (int)ProtocolType._ModbusA_Code:       // ModbusASCii

                    #region ModbusASCii[RTU_HX:2][ASC_HX:312]
                    // 受信バッファが空の場合通信不能
                    if (szRecv == null || szRecv == "")
                    {
                        iRet = Ecst._NonRespon; // 通信不能（割り込みも含む） 
                    }
                    //（３文字目＆４文字目の値） == ７２ﾀｲﾌﾟﾌｧﾝｸｼｮﾝｺｰﾄﾞ
                    else if (szRecv.Length < 5)
                    {
                        iRet = Ecst._NG; // エラー
                    }
                    else
                    {
                        // In Modbus ASCII, a leading colon and two address characters come first,
                        // so the two-character function code starts at index 3.
                        szRtn = szRecv.Substring(3, 2);
                        switch (szRtn)
                        {
                            case "":
                            case " ":
                                iRet = Ecst._NonRespon; // 通信不能（割り込みも含む） 
                                break;
                            // 03, 06 and 10 are the standard Modbus functions for read holding
                            // registers, write single register and write multiple registers.
                            // Normal echoes of them count as success.
                            case "03":
                            case "06":
                            case "10":
                                iRet = Ecst._OK;
                                break;
                            // 83 and 86 are exception replies to functions 03 and 06. The
                            // exception code follows at index 5. Codes 01 to 03 are the standard
                            // Modbus illegal function, illegal data address and illegal data
                            // value.
                            case "83":
                            case "86":
                                //５文字目＆６文字目の値に該当するｴﾗｰｺｰﾄﾞの判定
                                szErrNo = szRecv.Substring(5, 2);
                                int iErrNo = (szErrdata.IndexOf(szErrNo) + 2) / 2;
                                switch (iErrNo)
                                {
                                    case 1:
                                        iRet = Ecst._NonCmd;      // 命令ｺｰﾄﾞ異常
                                        break;
                                    case 2:
                                        iRet = Ecst._NonItem;     // アドレスデータエラー
                                        break;
                                    case 3:
                                        iRet = Ecst._OutRange;    // 設定下限上限範囲外
                                        break;
                                    case 4:
                                        iRet = Ecst._ATStat;      // 通信不可状態
                                        break;
                                    case 5:
                                        iRet = Ecst._KeyStat;      // 設定要求中
                                        break;
                                    default:
                                        iRet = Ecst._NG;
                                        break;
                                }
                                break;
                            default:
                                // これ以外の値が返ってきたらエラー
                                iRet = Ecst._NG;
                                break;
                        }
                    }
                    break;
                #endregion
                //ACS61
                case (int)ProtocolType._DataProtocol:
                    // 受信バッファが空の場合通信不能
                    if (szRecv == null || szRecv == "")
                    {
                        iRet = Ecst._NonRespon; // 通信不能（割り込みも含む） 
                    }
                    // （３文字目＆４文字目の値） == ７２ﾀｲﾌﾟﾌｧﾝｸｼｮﾝｺｰﾄﾞ
                    else if (szRecv.Length < 5)
                    {
                        iRet = Ecst._NG; // エラー
                    }
                    else
                    {
                        //受信バッファを16進数に変換
                        string szRecv16 = "";
                        // Each character is rewritten as two uppercase hex digits of its code, so
                        // a binary reply of bytes 01 03 … becomes "0103…". The slices below then
                        // count hex digits, not characters.
                        foreach (char ch in szRecv.ToCharArray().ToList())
                        {
                            int ich = Convert.ToInt32(ch);
                            szRecv16 += string.Format("{0:X2}", ich);
                        }


                        // Hex digits 2 and 3 are the second byte, the function code after the
                        // address byte. Example: "0103…" yields "03", which is success.
                        szRtn = szRecv16.Substring(2, 2);
                        switch (szRtn)
                        {
                            case "":
                            case " ":
                                iRet = Ecst._NonRespon; // 通信不能（割り込みも含む） 
                                break;
                            case "03":
                                iRet = Ecst._OK;
                                break;
                            case "06":
                            case "10":
                                iRet = Ecst._OK;
                                break;
                            case "83":
                            case "86":
                            // 90 is also treated as an exception reply here, alongside 83 and 86.
                            // The exception code is the third byte, at hex index 4.
                            case "90":
                                //５文字目＆６文字目の値に該当するｴﾗｰｺｰﾄﾞの判定
                                szErrNo = szRecv16.Substring(4, 2);
                                int iErrNo = (szErrdata.IndexOf(szErrNo) + 2) / 2;
                                switch (iErrNo)
                                {
                                    case 1:
                                        iRet = Ecst._NonCmd;      // 命令ｺｰﾄﾞ異常
                                        break;
                                    case 2:
                                        iRet = Ecst._NonItem;     // アドレスデータエラー
                                        break;
                                    case 3:
                                        iRet = Ecst._OutRange;    // 設定下限上限範囲外
                                        break;
                                    case 4:
                                        iRet = Ecst._ATStat;      // 通信不可状態
                                        break;
                                    case 5:
                                        iRet = Ecst._KeyStat;      // 設定要求中
                                        break;
                                    default:
                                        iRet = Ecst._NG;
                                        break;
                                }
                                break;
                            default:
                                // これ以外の値が返ってきたらエラー
                                iRet = Ecst._NG;
                                break;
                        }
                    }
                    break;
            }
            // 機器キー操作のエラー確認
            if (iRet == Ecst._KeyStat)
                System.Media.SystemSounds.Beep.Play();

            return iRet;
        }

        /// <summary>
        /// Gates two sets of writes. 00D3H is refused while the stored, not re-read, 0090H value is
        /// 0. 00D4H and 00D5H refresh the program state first and are refused unless the device
        /// reports Run. Every other address is allowed.
        /// </summary>
        private bool CheckWriteEnable(UInt16 neqNo, string address, string szData)
        {
            string key;

            switch (address)
            {
                case "00D3H":   //パレット番号
                    key = Common.GetDicKey(neqNo, "0090H");
                    if (_task.ItemCommon[key].Value == 0)
                    {
                        return false;
                    }
                    break;
                case "00D4H":   //実行スタート
                case "00D5H":   //実行リセット
                    _task.UpdateProgramStateFlag(neqNo);
                    if (_task.OCK[neqNo].StatusMon.Run == false)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// 通信タイムアウト202215
        /// </summary>
        /// <param name="neqNo">機器番号(指定なしは999)</param>
        /// <returns>タイムアウト値</returns>
        internal long DeviceTimeout(UInt16 neqNo = 999)
        {
            // Returns 100 only if an exception escapes. A no-response read returns 0 and clears
            // the device's error flag again. Other read failures leave the flag false, so the
            // 00CDH value already stored in the dictionary is returned.
            long ret = 100;
            try
            {
                //通信タイムアウト 00CD 
                _task.Sendcomm.OneItemRead(neqNo, "00CDH", 0, false);

                if (_task.OCK[neqNo].ComunicationError == false)
                {
                    ret = _task.ItemCommon[Common.GetDicKey(neqNo, "00CDH")].Value;
                }
                else
                {
                    ret = 0;
                    _task.OCK[neqNo].ComunicationError = false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }

        /// <summary>
        /// 接続チェック
        /// </summary>
        /// <param name="neqNo">機器番号(指定なしは999)</param>
        /// <returns>
        /// 0:通信不能
        /// 1:通信可能（異なる通信方式）
        /// 2:通信可能
        /// </returns>
        internal short ConnectChk(UInt16 neqNo = 999)
        {
            // Returns 0 for no usable reply, 1 when item 0000H differs from its default value, and
            // 2 when it matches.
            short sRet = 0;
            try
            {
                string szUnitNo, szAddress, szRecv, sKey;
                string sAdd = "0000H";

                szAddress = sAdd.Substring(0, 4);
                // Clearing the flag forces SendDT to close and reopen the port before this probe.
                _task.ComPortOpen = false;

                szUnitNo = GetEqAddr(neqNo);
                if (_task.Com.Protocol != ProtocolType._OperatorProtocol) szUnitNo = szUnitNo.ToUpper();

                sKey = Common.GetDicKey(neqNo, sAdd); // アイテム辞書のキー作成(ex. "0000H" + 000)

                // Pumps the Windows Forms message queue before the blocking exchange.
                System.Windows.Forms.Application.DoEvents();

                try
                {
                    // Reads item 0000H as a single word with one retry.
                    szRecv = _task.Sendcomm.ReadDT(szUnitNo, szAddress, (short)1);
                }
                catch (Exception ex)
                {
                    string exstr = ex.Message;
                    CommErrorShow();
                    return sRet;
                }
                if (ComErrMk(neqNo, szRecv) == Ecst._OK)
                {
                    // The reply word is stored first and then compared with the dictionary's
                    // DefaultValue. Only an exact match sets DataConnect true. A mismatch returns
                    // 1 and leaves DataConnect as it was.
                    _task.ItemCommon[sKey].Value = (short)API.ConvHexToInt(_task.ACSCom.GetNData(null, 1));//Item毎に保存
                    if (_task.ItemCommon[sKey].Value == _task.ItemCommon[sKey].DefaultValue)
                    {
                        sRet = 2;
                        _task.DataConnect = true;
                    }
                    else
                    {
                        sRet = 1;
                    }
                }
                else
                {
                    // Any classified failure returns 0 and clears DataConnect.
                    _task.DataConnect = false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }

            return sRet;
        }

        /// <summary>
        /// FreezeSleepを回避するメソッド
        /// </summary>
        private void DoEvents()
        {
            //Dispatcherフレーム再取得
            var frame = new DispatcherFrame();

            //DispatcherPriorityをRenderに設定して遅延させる
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render,
                                                        new DispatcherOperationCallback((parameter) =>
                                                        {
                                                            frame.Continue = false;
                                                            return null;
                                                        }
                                                    ),
                                                        null);

            //この時点でContinue=Falseならフレームから抜ける
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// 接続チェック
        /// </summary>
        internal bool ConnectChk(List<UInt16> ItemArr)
        {
            //最終的な戻り値
            bool bRet = false;
            // Probes each device in order. msg160 appears at most once. Devices answering 2 are
            // appended to RunItemArr with no duplicate check, then their firmware version is read.
            bool bdisplay = false; //メッセージが表示されたかどうか「通信設定/Com ports settings dialog」

            //機器機種が設定されているArrを走らせる
            foreach(var nInstrumentNo in ItemArr)
            {
                switch (_task.Sendcomm.ConnectChk(nInstrumentNo))
                {
                    case 0:
                        System.Windows.Forms.Application.DoEvents();
                        break;
                    case 1:
                        System.Windows.Forms.Application.DoEvents();
                        if (!bdisplay) //1回しか表示しない
                        {
                            MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButton.OK);
                            bdisplay = true; //表示したからメッセージ出さなくていいよ
                        }
                        break;
                    case 2:
                        System.Windows.Forms.Application.DoEvents();
                        bRet = true; //いずれかが成功していればOK
                        _task.RunItemArr.Add(nInstrumentNo);
                        //機器バージョンの判定
                        if (_task.Sendcomm.VersionChk(nInstrumentNo) == 2)
                        {
                            // RD_VER_number_text is four hex digits written by VersionChk. "0012"
                            // gives 18 ≥ 7, so the device is marked FromV007; "0006" marks it
                            // BeforeV007.
                            if (API.ConvHexToInt("0007") <= API.ConvHexToInt(_task.RD_VER_number_text))
                            {
                                _task.CheckDevVersions[nInstrumentNo].DevVer = ACS2DeviceVer.FromV007;
                            }
                            else
                            {
                                _task.CheckDevVersions[nInstrumentNo].DevVer = ACS2DeviceVer.BeforeV007;
                            }
                        }
                        break;
                }
                // A short pump and a 10 ms pause run between devices, whatever the result was.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }

            //メッセージ表示
            if (!bdisplay && !bRet)
            {
                MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButton.OK);
            }

            //失敗した時に念のためPortClose
            if ((!bRet) && (_task.ACSCom != null) && (_task.ComPortOpen == true))
            {
                _task.ACSCom.PortClose();
                _task.ComPortOpen = false;
            }

            return bRet;
        }

        /// <summary>
        /// 接続チェック
        /// </summary>
        internal async Task<bool> ConnectChkAsync(ObservableCollection<UInt16> ItemArr, IProgress<int> progress = null)
        {
            //最終的な戻り値
            bool bRet = false;
            bool bdisplay = false; //メッセージが表示されたかどうか「通信設定/Com ports settings dialog」

            //パラレル通信中フラグを上げる
            if(ItemArr.Count >2)//条件 3 台以上
            {
                // The parallel-communication flag is raised only for three or more devices, and it
                // is lowered after the loop in every normal exit.
                _task.ControlDisplay.ConnectCkDuringFlg = true;
            }

            //機器機種が設定されているArrを走らせる
            foreach (UInt16 nInstrumentNo in ItemArr)
            {
                // Each probe runs on the thread pool but is awaited before the next starts, so
                // probes run one at a time. The lock in SendDT still serializes the port.
                Task<short> task = Task.Run(() =>
                {
                    return _task.Sendcomm.ConnectChk(nInstrumentNo);
                });

                switch(await task)
                {
                    case 0:
                        // Results 0 and 1 both leave the device shown as not communicating.
                        _task.CommunicationErrors[nInstrumentNo].CommErrStat = CommunicationStatus._OnlineNoCommunication; //最初からオフラインだった場合
                        break;
                    case 1:
                        if (!bdisplay) //1回しか表示しない
                        {
                            MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButton.OK);
                            bdisplay = true; //表示したからメッセージ出さなくていいよ
                        }
                        //以前オンラインだった場合
                        _task.CommunicationErrors[nInstrumentNo].CommErrStat = CommunicationStatus._OnlineNoCommunication;

                        break;
                    case 2:
                        bRet = true; //いずれかが成功していればOK
                        _task.CommunicationErrors[nInstrumentNo].CommErrStat = CommunicationStatus._OnlineCommunicationOK; //オンライン表示の機器
                        // Unlike the synchronous version, a device already in RunItemArr is not
                        // added twice, and no version check runs.
                        if(!_task.RunItemArr.Contains(nInstrumentNo))
                        {
                            _task.RunItemArr.Add(nInstrumentNo);
                        }
                        break;
                }
                // Non-blocking 10 ms pause between probes.
                await Task.Delay(10);
            }

            //ポーリング完了　パラレル通信中フラグを下げる
            _task.ControlDisplay.ConnectCkDuringFlg = false;
            //メッセージ表示
            if (!bdisplay && !bRet)
            {
                MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButton.OK);
            }

            //失敗した時に念のためPortClose
            if ((!bRet) && (_task.ACSCom != null) && (_task.ComPortOpen == true))
            {
                _task.ACSCom.PortClose();
                _task.ComPortOpen = false;
            }

            return bRet;
        }

        /// <summary>
        /// 新仕様用バージョンチェック202219
        /// </summary>
        internal short VersionChk(UInt16 neqNo = 999)
        {
            // Returns 2 on a good reply and 0 otherwise; there is no 1 case. On success it also
            // stores the version word and its four-digit text.
            short sRet = 0;
            
            try
            {
                string szUnitNo, szAddress, szRecv, sKey;
                string szDefault = _task.add_SoftVer;//バージョン

                szAddress = szDefault.Substring(0, 4);
                // Forces a port reopen before reading the software-version item with two retries.
                _task.ComPortOpen = false;

                szUnitNo = GetEqAddr(neqNo);
                if (_task.Com.Protocol != ProtocolType._OperatorProtocol) szUnitNo = szUnitNo.ToUpper();

                sKey = Common.GetDicKey(neqNo, szDefault); // アイテム辞書のキー作成(ex. "0000H" + 000)

                try
                {
                    szRecv = _task.Sendcomm.ReadDT(szUnitNo, szAddress, (short)2);
                }
                catch (Exception ex)
                {
                    string exstr = ex.Message;
                    CommErrorShow();
                    return sRet;
                }
                if (ComErrMk(neqNo, szRecv) == Ecst._OK)
                {
                    _task.ItemCommon[sKey].Value = (short)API.ConvHexToInt(_task.ACSCom.GetNData(null, 1));//Item毎に保存
                    sRet = 2;

                    //使いやすいように0埋めした文字列で保存
                    _task.RD_VER_number_text = API.Right("0000" + API.ConvShortToHex((short)_task.ItemCommon[sKey].Value), 4);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }

            return sRet;
        }



        /// <summary>
        /// 接続チェック
        /// </summary>
        /// <param name="neqNo">機器番号(指定なしは999)</param>
        /// <returns>
        /// 0:通信不能
        /// 1:通信可能（異なる機器）
        /// 2:通信可能
        /// </returns>
        internal short PRSChk(UInt16 neqNo = 999)
        {
            // Same probe as ConnectChk, but with three retries and without touching DataConnect.
            short sRet = 0;
            try
            {
                string szUnitNo, szAddress, szRecv, sKey;
                string sAdd = "0000H";

                szAddress = sAdd.Substring(0, 4);
                _task.ComPortOpen = false;

                szUnitNo = GetEqAddr(neqNo);
                if (_task.Com.Protocol != ProtocolType._OperatorProtocol) szUnitNo = szUnitNo.ToUpper();

                sKey = Common.GetDicKey(neqNo, sAdd); // アイテム辞書のキー作成(ex. "0000H" + 000)

                try
                {
                    szRecv = _task.Sendcomm.ReadDT(szUnitNo, szAddress, (short)3);
                }
                catch (Exception ex)
                {
                    string exstr = ex.Message;
                    CommErrorShow();
                    return sRet;
                }
                if (ComErrMk(neqNo, szRecv) == Ecst._OK)
                {
                    _task.ItemCommon[sKey].Value = (short)API.ConvHexToInt(_task.ACSCom.GetNData(null, 1));//Item毎に保存
                    if (_task.ItemCommon[sKey].Value == _task.ItemCommon[sKey].DefaultValue)
                    {
                        sRet = 2;
                    }
                    else
                    {
                        sRet = 1;
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }
            return sRet;
        }

        /// <summary>
        /// オプションチェック
        /// </summary>
        internal async Task<bool> OptionChkAsync(List<UInt16> ItemArr)
        {
            // Returns true if any device's options match. A device that fails communication stops
            // the scan at once.
            bool bRet = false;
            bool bdisplay = false; //メッセージが表示されたかどうか「通信設定/Com ports settings dialog」

            //RunItemには通信可能な機器のみが登録されているので、走らせる必要は無いが、念のため走らせておく
            for (int i = ItemArr.Count - 1; i >= 0; i--)
            {
                // The index is copied per iteration so the lambda reads this iteration's device.
                int index = i;
                if (index >= 0)
                {
                    Task<short> task = Task.Run(() =>
                    {
                        return _task.Sendcomm.OptionChk(ItemArr[index]);
                    });

                    switch (await task)
                    {
                        case 0:
                            // The message is shown through the application dispatcher, and false
                            // is returned without checking the remaining devices.
                            await Application.Current.Dispatcher.InvokeAsync(() =>
                            {
                                MessageBox.Show(Resources.msg043, Resources.msg000, MessageBoxButton.OK);
                            });
                            return false;//そもそも起動してこない

                        case 1:
                            // A mismatched device is dropped from RunItemArr, and msg160 is shown
                            // only once.
                            _task.RunItemArr.Remove(ItemArr[index]);
                            if (!bdisplay)
                            {
                                await Application.Current.Dispatcher.InvokeAsync(() =>
                                {
                                    MessageBox.Show(Resources.msg160, Resources.msg000, MessageBoxButton.OK);
                                });
                                bdisplay = true;//一度のみ
                            }
                            break;
                        case 2:
                            bRet = true; //いずれかが成功していればOK
                            break;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// 接続チェック
        /// </summary>
        /// <param name="neqNo">機器番号(指定なしは999)</param>
        /// <returns>
        /// 0:通信エラー
        /// 1:オプション不一致
        /// 2:オプション一致
        /// </returns>
        internal short OptionChk(UInt16 neqNo = 999)
        {
            // Returns 0 for a communication failure, 1 for an option mismatch, and 2 for a match.
            short sRet = 0;
            try
            {
                // Snapshots the four stored option items and the current option types, so the
                // device's fresh values can be compared and the old ones restored.
                long eopuse = _task.ItemCommon[Common.GetDicKey(neqNo, _task.add_EOPUSE)].Value; //温度 or 温度+電力
                long esettype = _task.ItemCommon[Common.GetDicKey(neqNo, _task.add_ESETTYPE)].Value; //対象CT変流器タイプ
                long vTAtype = _task.ItemCommon[Common.GetDicKey(neqNo, "0030H")].Value; //ヒーター断線：変流器タイプ
                long TAAlarmSetMode = _task.ItemCommon[Common.GetDicKey(neqNo, "0036H")].Value; //ヒーター断線警報動作モード

                HEATERTYPE2 tmpHeater1Type = _task.OCK[neqNo].Optype.Heater1Type;
                OUTTYPE tmpOutput1Type = _task.OCK[neqNo].Optype.Output1Type;
                bool IsOutput2 = !(_task.OCK[neqNo].Optype.Output2Type == OUTTYPE._No);
                OUTTYPE tmpOutput2Type = _task.OCK[neqNo].Optype.Output2Type;

                _task.ComPortOpen = false;

                // Re-reads the four option items from the device into the dictionary.
                _task.Sendcomm.OneItemRead(neqNo, _task.add_EOPUSE, 0, false);
                _task.Sendcomm.OneItemRead(neqNo, _task.add_ESETTYPE, 0, false);
                _task.Sendcomm.OneItemRead(neqNo, "0030H", 0, false);
                _task.Sendcomm.OneItemRead(neqNo, "0036H", 0, false);
               
                //Opearte(OptionInfoの要素の値を変えるため)
                _task.GetOption(neqNo);

                HashSet<OUTTYPE> relayAndSSRAndOpenCollectorType = new HashSet<OUTTYPE>()
                {
                    OUTTYPE._Relay, OUTTYPE._SSR, OUTTYPE._OpenCollector
                };
                HashSet<OUTTYPE> DCAndmAType = new HashSet<OUTTYPE>()
                {
                    OUTTYPE._DC01V, OUTTYPE._DC05V, OUTTYPE._DC15V, OUTTYPE._DC010V, OUTTYPE._mA420, OUTTYPE._mA020A
                };


                // Output 1 matches when the old and new types fall in the same family: relay, SSR
                // or open collector, or the DC voltage and mA group. A type in neither set never
                // matches.
                bool IsValidOutput = (relayAndSSRAndOpenCollectorType.Contains(tmpOutput1Type) && relayAndSSRAndOpenCollectorType.Contains(_task.OCK[neqNo].Optype.Output1Type)) //リレー
                                  || (DCAndmAType.Contains(tmpOutput1Type) && DCAndmAType.Contains(_task.OCK[neqNo].Optype.Output1Type));//DCorA
                bool IsValidOutput2 = (relayAndSSRAndOpenCollectorType.Contains(tmpOutput2Type) && relayAndSSRAndOpenCollectorType.Contains(_task.OCK[neqNo].Optype.Output2Type)) //リレー
                                    || (DCAndmAType.Contains(tmpOutput2Type) && DCAndmAType.Contains(_task.OCK[neqNo].Optype.Output2Type));                               //DCorA
                // Output 2 matches when both old and new are absent, or when both are present and
                // in the same family.
                bool IsValidAllOut2 = (IsOutput2 && (_task.OCK[neqNo].Optype.Output2Type != OUTTYPE._No) && IsValidOutput2) || (!IsOutput2 && _task.OCK[neqNo].Optype.Output2Type == OUTTYPE._No);

                //操作する前に保存してあった値(主にコンボボックス)と比較
                if (!_task.OCK[neqNo].ComunicationError)
                {
                    // A match returns 2 at once and skips the restore, so the freshly read values
                    // and options stay in place.
                    if (tmpHeater1Type == _task.OCK[neqNo].Optype.Heater1Type && IsValidOutput && IsValidAllOut2)
                    {
                        return sRet = 2;
                    }
                    else
                    {
                        sRet = 1;
                    }
                }
                else
                {
                    // The error flag here is set only by a no-response read. It is cleared again
                    // after the result is recorded.
                    sRet = 0;
                    _task.OCK[neqNo].ComunicationError = false;
                }

                //操作した値を元に戻す
                _task.ItemCommon[Common.GetDicKey(neqNo, _task.add_EOPUSE)].Value = eopuse;
                _task.ItemCommon[Common.GetDicKey(neqNo, _task.add_ESETTYPE)].Value = esettype;
                _task.ItemCommon[Common.GetDicKey(neqNo, "0030H")].Value = vTAtype;
                _task.ItemCommon[Common.GetDicKey(neqNo, "0036H")].Value = TAAlarmSetMode;

                _task.GetOption(neqNo);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name);
            }
            return sRet;
        }

        /// <summary>
        /// 要求中チェック
        /// </summary>
        /// <param name="neqNo">機器番号(指定なしは999)</param>
        /// <returns>
        /// true: 要求中エラー
        /// false: エラーなし
        /// </returns>
        public bool KeyErrorCheck(UInt16 neqNo)
        {
            try
            {
                // Writes 0000 to item 03E8 as one word. It returns true only when the reply
                // classifies as _KeyStat. Other errors and exceptions return false.
                string szUnitNo = GetEqAddr(neqNo);
                string szRecv = string.Empty;
                string sfAddress = "03E8";//WRITE CRLF1
                sfAddress = sfAddress.ToUpper();

                // A count of "0001" takes the single-word write path, so the byte count "02" is
                // not sent.
                string sDataNo = string.Format("{0:x4}", 1);
                string sDataByteNo = string.Format("{0:x2}", 2);
                string szData = "0000";
                szData = szData.ToUpper();

                try
                {
                    szRecv = _task.Sendcomm.WriteDT(szUnitNo, sfAddress, szData, sDataNo, sDataByteNo);
                }
                catch (Exception ex)
                {
                    string exstr = ex.Message;
                    CommErrorShow();
                }

                if (ComErrMk(neqNo, szRecv) == Ecst._KeyStat)     // 何かエラーなので動作終了
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Drives the second port, DataUpdateCom, with its own open flag but the same lock. Header,
        /// byte count, address, data, other and checksum fields go straight to RWComm.
        /// </summary>
        public string DataUpdateSendDT(string Header, string ByteNo, string szAddr, string szData = "", string szOther = "", string szSum = "", short sRtry = 1, string szDtnum = "", string szBnum = "")
        {
            string sRetStrings = string.Empty;
            //  通信が行われていなかったらエラープロシージャを通る前に行われている通信に影響を与えてしまう事を考慮して指してある。

            lock (_lock)
            {
                // When Live is false, returns empty before touching the port.
                if (_task.Live == false)
                {
                    return sRetStrings;
                }
                // Same reopen rule as SendDT, but using the update-port flag.
                if (_task.ComUpdate_ComPortOpen == false)
                {
                    _task.DataUpdateCom.PortClose();

                    if (_task.DataUpdateCom.PortOpen())
                    {
                        _task.ComUpdate_ComPortOpen = true;
                    }
                    else
                    {
                        _task.ComUpdate_ComPortOpen = false;
                        return string.Empty;
                    }
                }
                _task.DataUpdateCom.RecvBufClear();
                _task.DataUpdateCom.SendBufClear();

                // Every update exchange uses a fixed 500 timeout, whatever the port's earlier
                // setting was.
                _task.DataUpdateCom.TimeOut = 500;

                try
                {
                    sRetStrings = _task.DataUpdateCom.RWComm(Header, ByteNo, szAddr, szData, szOther, szSum, sRtry);
                }
                catch (Exception ex)
                {
                    string exstr = ex.Message;
                    // A thrown exchange only clears the update-port flag, so the next call reopens
                    // the port. No message is shown.
                    _task.ComUpdate_ComPortOpen = false;
                    return string.Empty;
                }
            }
            return sRetStrings;
        }
    }
}
