/*
 * Runs a serial request and reply exchange for several frame formats: MEWTOCOL '%' frames, Modbus
 * ASCII, Modbus RTU, and STX/ETX frames answered with ACK or NAK. RWcomm stores the request fields
 * in Header.STD.SendDT. Mkcomm turns those fields into a framed string with a checksum. Sendcomm
 * writes the frame, collects the reply in chunks until the protocol's end condition or TimeOut,
 * and checks the reply checksum; RWcomm repeats this up to Retry times. GetNData and isDataNum
 * then parse the reply text kept in OutBuffer. All settings, the ComStat and BuffStat flag words
 * and the send and receive buffers are static Header members, so every instance shares them, and
 * PortOpen must succeed before RWcomm sends anything.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using RJCP.IO.Ports;
using AltaNix.My;
using AltaNix.My.Resources;

namespace AltaNix
{
    public class STDComm
    {
        /// <summary>
        /// The two lowest bits belong to Header.BuffStat, not ComStat. They record that the start
        /// and then the end of a reply frame have been seen. Sendcomm clears both before each
        /// write, and the checksum step runs only when both are set.
        /// </summary>
        private const int BUFF_END_1ST_CHK = 1;
        private const int BUFF_END_2ND_CHK = 2;
        /// <summary>
        /// MY_EVENT is a ComStat bit, read and written through EventsCheck. When it is set,
        /// Sendcomm's wait loops stop calling ProcessUIEvents.
        /// </summary>
        private const int MY_EVENT = 4;
        /// <summary>
        /// The CHK_ bits are set by a property setter whose check fails and cleared when a later
        /// value passes. PortOpen tests them in order: port, baud rate, parity, data bits, stop
        /// bits, handshake.
        /// </summary>
        private const int CHK_PORT = 8;
        private const int CHK_BAUDRATE = 16;
        private const int CHK_PARITY = 32;
        private const int CHK_DATABIT = 64;
        private const int CHK_STOPBITS = 128;
        private const int CHK_HANDSHAKE = 256;
        /// <summary>
        /// PortClose clears this bit, and so does any exception in PortOpen, so RWcomm will not
        /// send on a stream whose open failed.
        /// </summary>
        private const int PORT_OPEN = 1024;
        /// <summary>
        /// COM_MES is set through ComMsgCheck. It decides whether PortOpen raises ComEvent and
        /// whether a failed setting check stops the open.
        /// </summary>
        private const int COM_MES = 4096;

        public STDComm()
        {
            // The stream created here gets none of the settings below. PortOpen disposes it and
            // builds a new stream from Header.STD.Comm.
            mcomm = new SerialPortStream();
            // Default settings are COM1, 9600 baud, 7E1, no flow control and a 100 ms timeout.
            Header.STD.Comm.Port = "COM1";                                 // ポート
            // These values are written straight into Header rather than through the properties, so
            // no CHK_ bit is updated and FncBaudCheck does not run. SendDT.chrlen therefore gets a
            // value only when BaudRate is assigned through its property.
            Header.STD.Comm.Speed = "9600";                                // 速度
            Header.STD.Comm.Databit = "7";                                 // データビット
            Header.STD.Comm.Parity = Parity.Even;                          // パリティ
            Header.STD.Comm.Stopbit = StopBits.One;                        // ストップビット
            Header.STD.Comm.Handshake = Handshake.None;                    // フロー制御
            Header.STD.Comm.InputBufSize = 1024;                           // 受信バッファ
            Header.STD.Comm.OutputBufSize = 512;                           // 送信バッファ
            Header.STD.Comm.TimeOut = 100;                                 // タイムアウト
            Header.STD.Comm.RThreshold = 1;                                // 受信スレッショルド
            Header.ComStat &= ~MY_EVENT;                                   // チェックステータス
            // Sendcomm passes bytes to the stream and does its own text conversion with
            // Header.encSjis and Header.encUni.
            mcomm.Encoding = Encoding.GetEncoding("Shift_JIS");            // 規格
        }

        /// <summary>
        /// Holds the current port stream. PortClose sets it to null, and the next PortOpen replaces
        /// it.
        /// </summary>
        private SerialPortStream _mcomm;
        private SerialPortStream mcomm
        {
            get
            {
                return _mcomm;
            }
            // Synchronized takes a lock on this instance only while the stream reference is
            // replaced. The getter reads without a lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _mcomm = value;
            }
        }

        public event OnCommEventHandler OnComm;

        // 外部からのイベント参照の入力リンク
        public delegate void OnCommEventHandler(object ComEvent);

        /// <summary>
        /// PortOpen raises this only when COM_MES is set. ErrCode 1 carries an exception message
        /// and 2 a fixed text for an exception without one. Codes 3 to 8 mark failed port, baud,
        /// parity, data-bit, stop-bit and handshake checks.
        /// </summary>
        public event ComEventEventHandler ComEvent;

        public delegate void ComEventEventHandler(object sender, ComEventArgs e);

        /// <summary>
        /// Holds the reply text from the latest RWcomm attempt. For RTU each byte appears as two
        /// hex digits, so an ESC result shows as "1B" and a null result stays null. Other protocols
        /// keep the frame as received.
        /// </summary>
        public string OutputBuffer
        {
            get
            {
                return Header.STD.SendDT.OutBuffer;
            }
        }

        /// <summary>
        /// Holds the raw frame collected by Sendcomm, start and end characters included. It is kept
        /// even when the checksum test fails, and the next send clears it.
        /// </summary>
        public string ReciBuffer
        {
            get
            {
                return Header.STD.SendDT.rxbff;
            }
        }

        /// <summary>
        /// Holds the last frame built by Mkcomm. For RTU this is the hex text with the CRC
        /// appended, not the bytes written.
        /// </summary>
        public string InputBuffer
        {
            get
            {
                return Header.STD.SendDT.InBuffer;
            }
        }

        /// <summary>
        /// Copied to WriteBufferSize only when PortOpen creates the stream, so a change reaches the
        /// port at the next open.
        /// </summary>
        public int OutputBufSize
        {
            get
            {
                return Header.STD.Comm.OutputBufSize;
            }

            set
            {
                Header.STD.Comm.OutputBufSize = value;
            }
        }

        /// <summary>
        /// Copied to ReadBufferSize only when PortOpen creates the stream.
        /// </summary>
        public int InputBufSize
        {
            get
            {
                return Header.STD.Comm.InputBufSize;
            }

            set
            {
                Header.STD.Comm.InputBufSize = value;
            }
        }

        /// <summary>
        /// The value is stored before the check because FncPortCheck reads Header.STD.Comm.Port. A
        /// bad name sets CHK_PORT and a good one clears it, so the latest assignment decides.
        /// </summary>
        public string Port
        {
            get
            {
                return Header.STD.Comm.Port;
            }

            set
            {
                Header.STD.Comm.Port = value;
                if (FncPortCheck() == false)
                    Header.ComStat |= CHK_PORT;
                else
                    Header.ComStat &= ~CHK_PORT;
            }
        }

        /// <summary>
        /// A listed rate makes FncBaudCheck also set SendDT.chrlen. Assigning BaudRate is therefore
        /// what supplies the RTU idle wait and the silence gap.
        /// </summary>
        public string BaudRate
        {
            get
            {
                return Header.STD.Comm.Speed;
            }

            set
            {
                Header.STD.Comm.Speed = value;
                if (FncBaudCheck() == false)
                    Header.ComStat |= CHK_BAUDRATE;
                else
                    Header.ComStat &= ~CHK_BAUDRATE;
            }
        }

        /// <summary>
        /// Only None, Odd and Even clear CHK_PARITY.
        /// </summary>
        public Parity Parity
        {
            get
            {
                return Header.STD.Comm.Parity;
            }

            set
            {
                Header.STD.Comm.Parity = value;
                if (FncParityCheck() == false)
                    Header.ComStat |= CHK_PARITY;
                else
                    Header.ComStat &= ~CHK_PARITY;
            }
        }

        /// <summary>
        /// Data bits are kept as text. Only exactly "7" or "8" passes, and PortOpen converts the
        /// text to an integer.
        /// </summary>
        public string DataBit
        {
            get
            {
                return Header.STD.Comm.Databit;
            }

            set
            {
                Header.STD.Comm.Databit = value;
                if (FncDataBitCheck() == false)
                    Header.ComStat |= CHK_DATABIT;
                else
                    Header.ComStat &= ~CHK_DATABIT;
            }
        }

        /// <summary>
        /// Only One and Two clear CHK_STOPBITS.
        /// </summary>
        public StopBits StopBit
        {
            get
            {
                return Header.STD.Comm.Stopbit;
            }

            set
            {
                Header.STD.Comm.Stopbit = value;
                if (FncStopBitCheck() == false)
                    Header.ComStat |= CHK_STOPBITS;
                else
                    Header.ComStat &= ~CHK_STOPBITS;
            }
        }

        /// <summary>
        /// Any defined Handshake value passes. A number cast to Handshake that names no member sets
        /// CHK_HANDSHAKE.
        /// </summary>
        public Handshake Flow
        {
            get
            {
                return Header.STD.Comm.Handshake;
            }

            set
            {
                Header.STD.Comm.Handshake = value;
                if (FncFlowCheck() == false)
                    Header.ComStat |= CHK_HANDSHAKE;
                else
                    Header.ComStat &= ~CHK_HANDSHAKE;
            }
        }

        /// <summary>
        /// The value is in milliseconds. It serves as the write timeout, as the limit for the whole
        /// reply counted from the write, and as the drain limit in PortClose.
        /// </summary>
        public int TimeOut
        {
            get
            {
                return Header.STD.Comm.TimeOut;
            }

            set
            {
                Header.STD.Comm.TimeOut = value;
            }
        }

        /// <summary>
        /// Copied to ReceivedBytesThreshold only when PortOpen creates the stream.
        /// </summary>
        public int RThreshold
        {
            get
            {
                return Header.STD.Comm.RThreshold;
            }
            set
            {
                Header.STD.Comm.RThreshold = value;
            }
        }

        /****** RWcomm(ポート通信送受信) ******/
        public string RWcomm(string StrAddr, string StrSubAddr, string StrCmdType, string StrItem, string StrData, int Retry, string StrDatanum = "", string StrBytenum = "")
        {
            // Each pass rebuilds the frame with Mkcomm from the SendDT fields stored below, sends
            // it through Sendcomm and stores the reply in OutBuffer. The first result that is not
            // null, empty or ESC is returned at once. For example, with Retry = 3, two checksum
            // failures and a good third reply give three sends and return the third reply. Three
            // failures return the last result, which is null or ESC.
            string functionReturnValue;
            functionReturnValue = default;
            // 送受信
            ComEventArgs ERet = new ComEventArgs();
            try
            {
                // Nothing is sent unless PortOpen has succeeded. The error set in ERet here is not
                // raised as an event.
                if ((Header.ComStat & PORT_OPEN) == 0)
                {
                    ERet.ErrMsg = Resources.msg009;
                    ERet.ErrCode = 9;
                    functionReturnValue = default;
                    return functionReturnValue;
                }

                // Mkcomm takes its input only from these SendDT fields, so they must be stored
                // before the loop starts.
                Header.STD.SendDT.strAdr = StrAddr;
                Header.STD.SendDT.strSub = StrSubAddr;
                Header.STD.SendDT.strCommand = StrCmdType;
                Header.STD.SendDT.strKoumoku = StrItem;
                Header.STD.SendDT.strData = StrData;
                // SendDT.Retry keeps the requested count, while the loop counts down the parameter
                // itself.
                Header.STD.SendDT.Retry = Retry;
                Header.STD.SendDT.strDatanum = StrDatanum;
                Header.STD.SendDT.strBytenum = StrBytenum;
                // A Retry of zero or less sends nothing and returns null.
                while (Retry > 0)
                {
                    Header.STD.SendDT.InBuffer = Mkcomm();
                    functionReturnValue = Sendcomm(Header.STD.SendDT.InBuffer);
                    // For RTU the return value keeps one character per byte, and only OutBuffer
                    // gets the hex form.
                    if (Header.STD.Comm.Protocol == Header.PRC._RTU)
                    {
                        string strF = default;
                        if (Information.IsNothing(functionReturnValue) == false)
                        {
                            // An RTU reply holds one character per byte. It is stored in OutBuffer
                            // as two hex digits per byte, so "01 03" becomes "0103", which
                            // GetNData and isDataNum then parse as text.
                            int loopTo = functionReturnValue.Length - 1;
                            for (int i = 0; i <= loopTo; i++)
                                strF = strF + Strings.Right("00" + Conversion.Hex(Strings.AscW(functionReturnValue.Substring(i, 1))), 2);
                        }

                        // A null reply leaves strF null, so OutBuffer becomes null.
                        Header.STD.SendDT.OutBuffer = strF;
                    }
                    else
                    {
                        Header.STD.SendDT.OutBuffer = functionReturnValue;
                    }

                    // A null result (timeout or error) and an ESC result (bad checksum) both use
                    // up one retry. Any other text is returned at once as the reply.
                    if (!string.IsNullOrEmpty(functionReturnValue) && Operators.CompareString(functionReturnValue, Conversions.ToString('\x1B'), false) != 0)
                    {
                        functionReturnValue = functionReturnValue;
                        return functionReturnValue;
                    }

                    Retry = checked(Retry - 1);
                }
            }
            catch (Exception ex)
            {
                // An exception from Mkcomm or elsewhere in the loop skips the remaining retries,
                // and RWcomm returns null.
                ProjectData.SetProjectError(ex);
                Exception Err = ex;
                functionReturnValue = null;
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }

        /****** Mkcomm(送受信データ作成) ******/
        private string Mkcomm()
        {
            // Picks the frame layout from the protocol and the command code. The tests run top to
            // bottom and at most one matches. A MEW command other than RD or WD, or an ASCII or
            // RTU command not listed, falls through to the STX … ETX layout in the last branch.
            // For MEW "RD" with address "01", the frame is "%01#RDD", then the item and data, the
            // Mkchecksum2 characters and CR.
            var temp = default(string);
            // データ格納用文字列
            if (Header.STD.Comm.Protocol == Header.PRC._MEW & (Header.STD.SendDT.strCommand == "RD" | Header.STD.SendDT.strCommand == "WD"))
            {
                // MEWTOCOLへの変換
                temp = "%" + Header.STD.SendDT.strAdr + "#" + Header.STD.SendDT.strCommand + "D" + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strData;
                // チェックデジット
                return temp + Header.Mkchecksum2(temp) + Conversions.ToString('\r');
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._ASCII & Header.STD.SendDT.strCommand == "03")
            {
                // The fields are concatenated as given, so the caller supplies their width and hex
                // form. For address "01", item "0000" and count "0002" the body is "010300000002".
                // Mkchecksum3 covers only this body, without ':' or CR LF.
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum;
                // Modbus ASCII frame: ':' + hex body + LRC + CR LF. Only 06, 08 and 2B use the
                // data field, and only 10 adds the count and byte-count fields.
                return ":" + temp + Header.Mkchecksum3(temp) + "\r\n";
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._ASCII & Header.STD.SendDT.strCommand == "04")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum;
                return ":" + temp + Header.Mkchecksum3(temp) + "\r\n";
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._ASCII & Header.STD.SendDT.strCommand == "06")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strData;
                return ":" + temp + Header.Mkchecksum3(temp) + "\r\n";
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._ASCII & Header.STD.SendDT.strCommand == "10")
            {
                // Function 10 concatenates address, function, start item, register count, byte
                // count and data, in that order.
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum + Header.STD.SendDT.strBytenum + Header.STD.SendDT.strData;
                return ":" + temp + Header.Mkchecksum3(temp) + "\r\n";
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._ASCII & Header.STD.SendDT.strCommand == "08")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strData;
                return ":" + temp + Header.Mkchecksum3(temp) + "\r\n";
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._ASCII & Header.STD.SendDT.strCommand == "2B")
            {
                // 2B has no item field, so everything after the function code comes from strData.
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strData;
                return ":" + temp + Header.Mkchecksum3(temp) + "\r\n";
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.STD.SendDT.strCommand == "03")
            {
                // The RTU branches take the same fields as the ASCII ones. Only the framing and
                // the check differ: there is no ':' or CR LF, and Mkchecksum4 replaces
                // Mkchecksum3.
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum;
                // The RTU frame stays as hex text with the CRC appended. Sendcomm converts it to
                // bytes.
                return temp + Header.Mkchecksum4(temp);
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.STD.SendDT.strCommand == "04")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum;
                return temp + Header.Mkchecksum4(temp);
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.STD.SendDT.strCommand == "06")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strData;
                return temp + Header.Mkchecksum4(temp);
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.STD.SendDT.strCommand == "10")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum + Header.STD.SendDT.strBytenum + Header.STD.SendDT.strData;
                return temp + Header.Mkchecksum4(temp);
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.STD.SendDT.strCommand == "08")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strData;
                return temp + Header.Mkchecksum4(temp);
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.STD.SendDT.strCommand == "2B")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strCommand + Header.STD.SendDT.strData;
                return temp + Header.Mkchecksum4(temp);
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._MEWL & Header.STD.SendDT.strCommand == "$")
            {
                // The "$" command carries strDatanum and no data. "0" carries the count followed
                // by the data. Every other command in the last branch carries strData without a
                // count.
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strSub + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum;
                // Other protocols wrap address, sub-address and body in STX … ETX, with the
                // checksum before ETX.
                return Conversions.ToString('\u0002') + temp + Header.Mkchecksum(temp) + Conversions.ToString('\u0003');
            }
            else if (Header.STD.Comm.Protocol == Header.PRC._MEWL & Header.STD.SendDT.strCommand == "0")
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strSub + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strDatanum + Header.STD.SendDT.strData;
                return Conversions.ToString('\u0002') + temp + Header.Mkchecksum(temp) + Conversions.ToString('\u0003');
            }
            else
            {
                temp = Header.STD.SendDT.strAdr + Header.STD.SendDT.strSub + Header.STD.SendDT.strCommand + Header.STD.SendDT.strKoumoku + Header.STD.SendDT.strData;
                return Conversions.ToString('\u0002') + temp + Header.Mkchecksum(temp) + Conversions.ToString('\u0003');
            }
        }

        /// <summary>
        /// This field is static, so one callback serves every instance. Every call site uses
        /// ?.Invoke, so leaving it null turns UI pumping off.
        /// </summary>
        private static Action _ProcessUIEvents;

        public static Action ProcessUIEvents
        {
            get
            {
                return _ProcessUIEvents;
            }
            set
            {
                _ProcessUIEvents = value;
            }
        }

        /****** Sendcomm(ポート送受信) ******/
        private string Sendcomm(string strData)
        {
            // Returns the reply frame when its checksum matches. Returns ESC when the frame is
            // complete but its checksum differs. Returns null on timeout, an incomplete frame, an
            // empty buffer or an exception.
            string functionReturnValue = default;
            try
            {
                functionReturnValue = null;

                // 前送信待ち
                var sw = Stopwatch.StartNew();
                // sw times the pre-send wait, then the RTU idle gap, then the whole reply. sw2
                // measures quiet time between received chunks.
                var sw2 = Stopwatch.StartNew();
                sw.Start();
                // Every call waits more than Sendwait milliseconds before sending, including the
                // first attempt of an exchange.
                do
                {
                    // While MY_EVENT is clear, ProcessUIEvents is called inside the wait loops so
                    // the UI keeps responding. The constructor clears it, so pumping is on by
                    // default.
                    if ((Header.ComStat & MY_EVENT) == 0) ProcessUIEvents?.Invoke();
                }
                while (!(sw.ElapsedMilliseconds > Header.STD.Comm.Sendwait));

                // Reset stops and zeroes sw, so the next phase is timed from zero.
                sw.Reset();

                // 前処理
                byte[] btmsg;
                if (Header.STD.Comm.Protocol == Header.PRC._RTU)
                {
                    sw.Start();
                    // RTU frames are built as hex text, so every two characters become one byte.
                    // For example, "0103000A0001C5CD" (16 characters) gives n = 7 and 8 bytes.
                    int n = (int)Math.Round((double)(strData.Length / 2d - 1d));
                    var tmpstrBuf = new byte[(int)(n + 1L)];
                    int loopTo = n;
                    for (int i = 0; i <= loopTo; i++)
                        tmpstrBuf[i] = (byte)Math.Round((double)Conversion.Val("&H" + strData.Substring(i * 2, 2)));
                    btmsg = (byte[])tmpstrBuf.Clone();
                    // Before an RTU write, this waits at least one chrlen so the line has been
                    // idle before the frame starts.
                    do
                    {
                        if ((Header.ComStat & MY_EVENT) == 0) ProcessUIEvents?.Invoke();
                    }
                    while (!(sw.ElapsedMilliseconds > Header.STD.SendDT.chrlen));
                    sw.Reset();
                }
                else
                {
                    // Non-RTU frames are text, and Header.encSjis turns them into the bytes
                    // written.
                    btmsg = Header.encSjis.GetBytes(strData);
                }

                // 初期化
                Header.BuffStat &= ~(BUFF_END_1ST_CHK | BUFF_END_2ND_CHK);
                // rxbff holds the reply text and rxpo its length in characters. Resetting them
                // keeps leftovers from an earlier exchange out of the start and checksum tests.
                Header.STD.SendDT.rxbff = "";
                Header.STD.SendDT.rxpo = 0;
                // Unread input is discarded before the write, so stray bytes cannot be taken as
                // the start of the reply.
                mcomm.DiscardInBuffer();   // 受信バッファのクリア
                mcomm.DiscardOutBuffer();  // 送信バッファのクリア

                // 送受信処理
                mcomm.WriteTimeout = Header.STD.Comm.TimeOut;   // time out
                mcomm.Write(btmsg, 0, btmsg.GetUpperBound(0) + 1);  // <-- ここで送信しています

                // sw is not reset again until the reply is complete, so the first-byte wait and
                // the chunk loop share one TimeOut budget counted from here. For example, with
                // TimeOut 100, a reply whose end arrives 120 ms after the write returns null.
                sw.Start();
                do
                {
                    if ((Header.ComStat & MY_EVENT) == 0) ProcessUIEvents?.Invoke();
                }
                while (!(mcomm.BytesToRead != 0 || sw.ElapsedMilliseconds > Header.STD.Comm.TimeOut));
                // sw2 starts counting silence once the first byte has arrived or the first-byte
                // wait has run out.
                sw2.Start();

                // Each pass pumps UI events and reads any waiting chunk. It then updates the start
                // and end flags and leaves on the end flag, or with null on TimeOut.
                while (true)
                {
                    try
                    {
                        if ((Header.ComStat & MY_EVENT) == 0) ProcessUIEvents?.Invoke();
                        if (mcomm.BytesToRead != 0) // <-- ここで受信している
                        {
                            // The short sleep lets more of the frame arrive, so each read takes a
                            // larger chunk.
                            Thread.Sleep(5);
                            // sw2 measures silence since the last chunk. It is reset while a chunk
                            // is handled and restarted afterwards.
                            sw2.Reset();
                            // All bytes waiting at this moment are read as one chunk. A frame may
                            // arrive across several chunks, and a single chunk may hold a whole
                            // frame.
                            int length = mcomm.BytesToRead;
                            var bytes = new byte[length - 1 + 1];
                            mcomm.Read(bytes, 0, length);
                            byte[] bytesUTF16 = Encoding.Convert(Header.encSjis, Header.encUni, bytes);
                            string str = null;
                            // For RTU each byte becomes the character with the same code, 0 to
                            // 255, so binary values pass through unchanged for RTUDelchk and the
                            // CRC test. Text protocols use the decoded string instead.
                            if (Header.STD.Comm.Protocol == Header.PRC._RTU)
                            {
                                int loopTo1 = bytes.GetUpperBound(0);
                                for (int i = 0; i <= loopTo1; i++)
                                    str += Conversions.ToString(Strings.ChrW((int)bytes[i]));
                            }
                            else
                            {
                                str = Header.encUni.GetString(bytesUTF16);
                            }

                            // The first chunk must start with the protocol's start character ('%',
                            // ':' or ACK/NAK). Otherwise it is dropped and the loop keeps waiting.
                            // RTU has no start character, so any first chunk is accepted.
                            if ((Header.BuffStat & BUFF_END_1ST_CHK) == 0)
                            {
                                switch (Header.STD.Comm.Protocol)
                                {
                                    case Header.PRC._MEW:
                                        {
                                            // A first chunk that does not begin with '%' is
                                            // dropped, and so is each later chunk until one begins
                                            // with '%'.
                                            if (Operators.CompareString(str.Substring(0, 1), "%", false) == 0)
                                            {
                                                Header.BuffStat |= BUFF_END_1ST_CHK;
                                                Header.STD.SendDT.rxbff = "";
                                                Header.STD.SendDT.rxbff = str;
                                                Header.STD.SendDT.rxpo = str.Length;
                                            }

                                            break;
                                        }

                                    case Header.PRC._ASCII:
                                        {
                                            if (Operators.CompareString(str.Substring(0, 1), ":", false) == 0)
                                            {
                                                Header.BuffStat |= BUFF_END_1ST_CHK;
                                                Header.STD.SendDT.rxbff = "";
                                                Header.STD.SendDT.rxbff = str;
                                                Header.STD.SendDT.rxpo = str.Length;
                                            }

                                            break;
                                        }

                                    case Header.PRC._RTU:
                                        {
                                            // The first chunk read after the write becomes the
                                            // beginning of the frame without any test.
                                            Header.BuffStat |= BUFF_END_1ST_CHK;
                                            Header.STD.SendDT.rxbff = "";
                                            Header.STD.SendDT.rxbff = str;
                                            Header.STD.SendDT.rxpo = str.Length;
                                            break;
                                        }

                                    default:
                                        {
                                            int stp = -1;
                                            // InStr is 1-based. A match at position 2 or later
                                            // means leading noise before ACK/NAK, so that noise is
                                            // cut off.
                                            stp = Strings.InStr(str, Conversions.ToString('\u0006'), CompareMethod.Binary);
                                            // If ACK is absent, or only at position 1, NAK is
                                            // searched instead. For a chunk of two noise
                                            // characters followed by NAK, stp is 3 and Mid keeps
                                            // the text from the NAK onward.
                                            if (!(stp > 1))
                                                stp = Strings.InStr(str, Conversions.ToString('\u0015'), CompareMethod.Binary);
                                            if (stp > 1)
                                                str = Strings.Mid(str, stp);

                                            // After trimming, the chunk counts as the start only
                                            // when it now begins with ACK or NAK.
                                            if (Operators.CompareString(str.Substring(0, 1), Conversions.ToString('\u0006'), false) == 0 || Operators.CompareString(str.Substring(0, 1), Conversions.ToString('\u0015'), false) == 0)
                                            {
                                                Header.BuffStat |= BUFF_END_1ST_CHK;
                                                Header.STD.SendDT.rxbff = "";
                                                Header.STD.SendDT.rxbff = str;
                                                Header.STD.SendDT.rxpo = str.Length;
                                            }

                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // Once the start has been seen, later chunks are appended and rxpo
                                // tracks the total length.
                                ref string argObj = ref Header.STD.SendDT.rxbff;
                                ref string argObj1 = ref argObj;
                                argObj = Conversions.ToString(Operators.ConcatenateObject(argObj1, str.Clone()));
                                ref int argObj2 = ref Header.STD.SendDT.rxpo;
                                ref int argObj3 = ref argObj2;
                                argObj2 = Conversions.ToInteger(Operators.AddObject(argObj3, NewLateBinding.LateGet(str.Clone(), null, "Length", new object[] { }, null, null, null)));
                            }

                            // The end test runs after every chunk, the first included, so a frame
                            // that arrives in one chunk ends on that pass.
                            switch (Header.STD.Comm.Protocol)
                            {
                                // A frame ends on CR for MEWTOCOL, CR LF for ASCII, the length
                                // rule in RTUDelchk for RTU, and ETX for the others.
                                case Header.PRC._MEW:
                                    {
                                        if ((Header.BuffStat & BUFF_END_1ST_CHK) != 0)
                                        {
                                            // Only the last character of the whole buffer is
                                            // tested, so a CR that is not at the end of a chunk
                                            // does not end the frame.
                                            if (Operators.CompareString(Strings.Right(Header.STD.SendDT.rxbff, 1), Conversions.ToString('\r'), false) == 0)
                                            {
                                                Header.BuffStat |= BUFF_END_2ND_CHK;
                                                break;
                                            }
                                        }

                                        break;
                                    }

                                case Header.PRC._ASCII:
                                    {
                                        if ((Header.BuffStat & BUFF_END_1ST_CHK) != 0)
                                        {
                                            if (Operators.CompareString(Strings.Right(Header.STD.SendDT.rxbff, 2), Conversions.ToString('\r') + Conversions.ToString('\n'), false) == 0)
                                            {
                                                Header.BuffStat |= BUFF_END_2ND_CHK;
                                                break;
                                            }
                                        }

                                        break;
                                    }

                                case Header.PRC._RTU:
                                    {
                                        if ((Header.BuffStat & BUFF_END_1ST_CHK) != 0)
                                        {
                                            // RTUDelchk reads the whole accumulated buffer each
                                            // time, so a frame split across chunks is judged on
                                            // its total length.
                                            if (RTUDelchk())
                                            {
                                                Header.BuffStat |= BUFF_END_2ND_CHK;
                                                break;
                                            }
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        if ((Header.BuffStat & BUFF_END_1ST_CHK) != 0)
                                        {
                                            if (Operators.CompareString(Strings.Right(Header.STD.SendDT.rxbff, 1), Conversions.ToString('\u0003'), false) == 0)
                                            {
                                                Header.BuffStat |= BUFF_END_2ND_CHK;
                                                break;
                                            }
                                        }

                                        break;
                                    }
                            }

                            // Restarting sw2 here measures silence from the end of this chunk.
                            sw2.Start();
                        }

                        // This test runs on every pass, also when no new data arrived, so silence
                        // alone can end an RTU frame.
                        if (Header.STD.Comm.Protocol == Header.PRC._RTU & Header.Nochecklen)
                        {
                            // With Nochecklen set, an RTU frame is taken as complete after 3.5
                            // character times plus 10 ms of quiet since the last chunk. For
                            // example, at 9600 baud chrlen is 4, so the gap is 3.5 × 4 + 10 = 24
                            // ms.
                            if (sw2.ElapsedMilliseconds > 3.5d * Header.STD.SendDT.chrlen + 10d)
                            {
                                Header.BuffStat |= BUFF_END_2ND_CHK;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error while reading or parsing a chunk abandons the exchange and
                        // returns null at once.
                        ProjectData.SetProjectError(ex);
                        Exception Err = ex;
                        functionReturnValue = null;
                        ProjectData.ClearProjectError();
                        return functionReturnValue;
                    }

                    if ((Header.BuffStat & BUFF_END_2ND_CHK) != 0)
                    {
                        break;
                    }

                    // Timing out after the start but before the end returns null, so any partial
                    // frame is discarded.
                    if (sw.ElapsedMilliseconds > Header.STD.Comm.TimeOut)
                    {
                        functionReturnValue = null;
                        return functionReturnValue;
                    }
                }

                sw.Reset();
                // Both the start and the end must have been seen before the checksum is checked.
                if (!((Header.BuffStat & (BUFF_END_1ST_CHK | BUFF_END_2ND_CHK)) == (BUFF_END_1ST_CHK | BUFF_END_2ND_CHK)))
                {
                    // When Nochecklen is already set, sw2 can pass the silence gap before any RTU
                    // byte arrives. That sets only the end bit, and this test then returns null.
                    functionReturnValue = null;
                    return functionReturnValue;
                }

                // 後処理
                if (Operators.CompareString(Header.STD.SendDT.rxbff, "", false) == 0)
                {
                    functionReturnValue = null;
                    return functionReturnValue;
                }

                switch (Header.STD.Comm.Protocol)
                {
                    case Header.PRC._MEW:
                        {
                            // A MEWTOCOL reply ends with two checksum characters and CR. Mid at
                            // rxpo-2 takes the checksum, and the sum covers the text after '%' up
                            // to it, which is rxpo-4 characters. For a 12-character reply, that
                            // means characters 10–11 against Substring(1, 8).
                            if (Operators.CompareString(Strings.Mid(Header.STD.SendDT.rxbff, checked(Header.STD.SendDT.rxpo - 2), 2), Header.Mkchecksum2(Header.STD.SendDT.rxbff.Substring(1, checked(Header.STD.SendDT.rxpo - 4))), false) == 0)
                                functionReturnValue = Header.STD.SendDT.rxbff;
                            else
                                functionReturnValue = Conversions.ToString('\u001B');
                            break;
                        }

                    // For a 19-character reply, Mid takes characters 16–17 as the LRC. It is
                    // compared with Mkchecksum3 over Substring(1, 14), which is characters 2–15.
                    case Header.PRC._ASCII:
                        {
                            // A Modbus ASCII reply ends with the LRC and CR LF, so the LRC starts
                            // at rxpo-3 (1-based). The sum covers the text after ':', which is
                            // rxpo-5 characters.
                            if (Operators.CompareString(Strings.Mid(Header.STD.SendDT.rxbff, Header.STD.SendDT.rxpo - 3, 2), Header.Mkchecksum3(Header.STD.SendDT.rxbff.Substring(1, checked(Header.STD.SendDT.rxpo - 5))), false) == 0)
                                functionReturnValue = Header.STD.SendDT.rxbff;
                            else
                                functionReturnValue = Conversions.ToString('\u001B');
                            break;
                        }

                    // Mkchecksum5 receives the text with one character per byte here, while Mkcomm
                    // passes hex text to Mkchecksum4. For a 9-byte 03 reply, characters 8–9 are
                    // compared with the CRC of Substring(0, 7).
                    case Header.PRC._RTU:
                        {
                            string chk1 = Strings.Mid(Header.STD.SendDT.rxbff, Header.STD.SendDT.rxpo-1, 2);
                            string chk2 = Header.Mkchecksum5(Header.STD.SendDT.rxbff.Substring(0, checked(Header.STD.SendDT.rxpo - 2)));

                            // In RTU the last two characters are the CRC bytes, one character per
                            // byte. Mid is 1-based, so rxpo-1 selects exactly those two, and the
                            // CRC is computed over everything before them.
                            if (Operators.CompareString(Strings.Mid(Header.STD.SendDT.rxbff, checked(Header.STD.SendDT.rxpo - 1), 2),
                                                        Header.Mkchecksum5(Header.STD.SendDT.rxbff.Substring(0, checked(Header.STD.SendDT.rxpo - 2))), false) == 0)
                                functionReturnValue = Header.STD.SendDT.rxbff;
                            else
                                functionReturnValue = Conversions.ToString('\u001B');
                            break;
                        }

                    // For an 11-character reply, the ACK or NAK is character 1 and the summed body
                    // is characters 2–8. The checksum is characters 9–10 and ETX is character 11.
                    default:
                        {
                            // Other protocols end with two checksum characters and ETX. The
                            // leading ACK/NAK is excluded from the sum, and the summed text is
                            // rxpo-4 characters long.
                            if (Operators.CompareString(Strings.Mid(Header.STD.SendDT.rxbff, Header.STD.SendDT.rxpo - 2, 2), Header.Mkchecksum(Header.STD.SendDT.rxbff.Substring(1, checked(Header.STD.SendDT.rxpo - 4))), false) == 0)
                                functionReturnValue = Header.STD.SendDT.rxbff;
                            else
                                functionReturnValue = Conversions.ToString('\u001B');
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Exceptions in the pre-send, write and checksum steps also give null.
                ProjectData.SetProjectError(ex);
                Exception Err = ex;
                functionReturnValue = null;
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }

        /****** SerialPort_DataReceived(受信データ読込) ******/
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int length = mcomm.BytesToRead;
            var bytes = new byte[length - 1 + 1];
            mcomm.Read(bytes, 0, length);
            byte[] bytesUTF16 = Encoding.Convert(Header.encSjis, Header.encUni, bytes);
            string str = null;
            if (Header.STD.Comm.Protocol == Header.PRC._RTU)
            {
                int loopTo = bytes.GetUpperBound(0);
                for (int i = 0; i <= loopTo; i++)
                    str += Conversions.ToString(Strings.ChrW((int)bytes[i]));
            }
            else
            {
                str = Header.encUni.GetString(bytesUTF16);
            }

            if (Information.IsNothing(str))
                return;
            if (Operators.CompareString(str, "", false) == 0)
                return;

            if ((Header.BuffStat & BUFF_END_1ST_CHK) == 0)
            {
                switch (Header.STD.Comm.Protocol)
                {
                    case Header.PRC._MEW:
                        {
                            if (Operators.CompareString(str.Substring(0, 1), "%", false) == 0)
                            {
                                Header.BuffStat |= BUFF_END_1ST_CHK;
                                Header.STD.SendDT.rxbff = "";
                                Header.STD.SendDT.rxbff = str;
                                Header.STD.SendDT.rxpo = str.Length;
                            }

                            break;
                        }

                    case Header.PRC._ASCII:
                        {
                            if (Operators.CompareString(str.Substring(0, 1), ":", false) == 0)
                            {
                                Header.BuffStat |= BUFF_END_1ST_CHK;
                                Header.STD.SendDT.rxbff = "";
                                Header.STD.SendDT.rxbff = str;
                                Header.STD.SendDT.rxpo = str.Length;
                            }

                            break;
                        }

                    case Header.PRC._RTU:
                        {
                            Header.BuffStat |= BUFF_END_1ST_CHK;
                            Header.STD.SendDT.rxbff = "";
                            Header.STD.SendDT.rxbff = str;
                            Header.STD.SendDT.rxpo = str.Length;
                            break;
                        }

                    default:
                        {
                            int stp = Strings.InStr(str, Conversions.ToString('\u0006'), CompareMethod.Binary);
                            if (!(stp > 1))
                                stp = Strings.InStr(str, Conversions.ToString('\u0015'), CompareMethod.Binary);
                            if (stp > 1)
                                str = Strings.Mid(str, stp);

                            if (Operators.CompareString(str.Substring(0, 1), Conversions.ToString('\u0006'), false) == 0 || Operators.CompareString(str.Substring(0, 1), Conversions.ToString('\u0015'), false) == 0)
                            {
                                Header.BuffStat |= BUFF_END_1ST_CHK;
                                Header.STD.SendDT.rxbff = "";
                                Header.STD.SendDT.rxbff = str;
                                Header.STD.SendDT.rxpo = str.Length;
                            }

                            break;
                        }
                }
            }
            else
            {
                Header.STD.SendDT.rxbff = Header.STD.SendDT.rxbff + str;
                Header.STD.SendDT.rxpo = Header.STD.SendDT.rxpo + str.Length;
            }
        }

        private bool RTUDelchk()
        {
            // Decides from the bytes received so far whether an RTU reply is complete, using the
            // function code to find the expected length. False means keep reading.
            bool functionReturnValue = default;
            // 送受信バッファの文法チェック(RTU専用)
            if (Header.STD.SendDT.rxpo < 4)
                return false;
            {
                // rxbt rebuilds the buffer as hex text, two digits per byte. Right keeps the
                // leading zero of a byte below 16, so 5 becomes "05".
                string rxbt = null;
                int loopTo = checked(Header.STD.SendDT.rxpo - 1);
                int i;
                for (i = 0; i <= loopTo; i++)
                    rxbt = rxbt + Strings.Right("00" + Conversion.Hex(Strings.AscW(Header.STD.SendDT.rxbff.Substring(i, 1))), 2);
                // rxbt holds two hex digits per received byte, so the function code is characters
                // 2–3 and the byte count is characters 4–5.
                string Comcode = rxbt.Substring(2, 2);
                // A function code not listed matches no case and the result stays false. Such a
                // reply then ends only on TimeOut, or on silence if Nochecklen is already set.
                switch (Comcode ?? "")
                {
                    case "03":
                    case "04":
                        {
                            int Slen = (int)Math.Round((double)Conversion.Val("&H" + rxbt.Substring(4, 2)));
                            // A 03/04 reply is complete once it holds address, function, byte
                            // count, Slen data bytes and 2 CRC bytes, which is 5 + Slen bytes. For
                            // example, a byte count of 04 needs 9 bytes.
                            if (Conversion.Fix(Header.STD.SendDT.rxpo) >= checked(5 + Slen))
                            {
                                return true;
                            }

                            break;
                        }

                    case "06":
                    case "10":
                        {
                            // 06 and 10 replies have a fixed 8-byte length: address, function, two
                            // 2-byte fields and the CRC.
                            if (Conversion.Fix(Header.STD.SendDT.rxpo) >= 8)
                            {
                                return true;
                            }

                            break;
                        }

                    // Each listed code is a request code from Mkcomm plus 0x80: 83 for 03, 84 for
                    // 04, 86 for 06, 88 for 08, 90 for 10 and AB for 2B.
                    case "83":
                    case "86":
                    case "84":
                    case "90":
                    case "88":
                    case "AB":
                        {
                            // These function codes have the high bit set. Such replies are 5 bytes
                            // long: address, function, error code and CRC.
                            if (Conversion.Fix(Header.STD.SendDT.rxpo) >= 5)
                            {
                                return true;
                            }

                            break;
                        }

                    case "2B":
                    case "08":
                        {
                            // Function codes 2B and 08 carry no length this check can use, so this
                            // sets Nochecklen and the frame then ends on line silence in Sendcomm.
                            // Nothing here clears the flag again, so it stays set for later RTU
                            // exchanges.
                            Header.Nochecklen = true;
                            break;
                        }
                }

                // Reaching this line returns false, including for 2B and 08.
                return functionReturnValue;
            }
        }

        /// <summary>
        /// Discards unread bytes on the current stream only. rxbff and OutBuffer keep their
        /// contents.
        /// </summary>
        public void RecvBufClear()
        {
            mcomm.DiscardInBuffer();
        }

        /// <summary>
        /// Discards bytes still waiting to be written on the current stream.
        /// </summary>
        public void SendBufClear()
        {
            mcomm.DiscardOutBuffer();
        }

        public void PortClose()
        {
            // When no exception occurs, PORT_OPEN ends up cleared whether or not a port was open.
            try
            {
                if (mcomm is null)
                {
                    Header.ComStat &= ~PORT_OPEN;
                    return;
                }

                if (!mcomm.IsOpen)
                {
                    Header.ComStat &= ~PORT_OPEN;
                    return;
                }

                // Pending bytes get up to TimeOut to drain before the port is closed.
                if (mcomm.BytesToWrite != 0 || mcomm.BytesToRead != 0)
                {
                    // Unlike Sendcomm, this loop calls ProcessUIEvents even when MY_EVENT is set.
                    var sw = Stopwatch.StartNew();
                    sw.Start();
                    do
                    {
                        ProcessUIEvents?.Invoke();
                    }
                    while (!(checked(mcomm.BytesToWrite + mcomm.BytesToRead) == 0 || sw.ElapsedMilliseconds > Header.STD.Comm.TimeOut));
                }

                mcomm.Close();
                mcomm.Dispose();
                // After closing, mcomm is null until PortOpen creates a new port.
                mcomm = null;
                Header.ComStat &= ~PORT_OPEN;
            }
            catch (Exception ex)
            {
                // Exceptions during closing are dropped, and no ComEvent is raised from here.
                ProjectData.SetProjectError(ex);
                Exception Err = ex;
                ProjectData.ClearProjectError();
            }
        }

        public bool PortOpen()
        {
            // Returns true only when the stream opens. Without COM_MES, a flagged setting does not
            // stop the open, so true is still possible if Open succeeds with it.
            bool functionReturnValue = false;
            ComEventArgs ERet = new ComEventArgs();
            try
            {
                // 念のため
                if (mcomm is not null)
                {
                    // 開いていたら閉じる
                    if (mcomm.IsOpen)
                        mcomm.Close();
                    // Any earlier stream is closed and disposed first, including the one made in
                    // the constructor, so the settings below go onto a new stream.
                    mcomm.Dispose();
                    mcomm = null;
                }

                // A failed setting check stops the open only when COM_MES is set. Without COM_MES
                // the open goes ahead with the flagged value.
                if ((Header.ComStat & CHK_PORT) != 0)
                {
                    // ERet is reused across the checks. With COM_MES clear, each failed check only
                    // overwrites its fields and nothing is raised.
                    ERet.ErrMsg = Resources.msg003;
                    ERet.ErrCode = 3;
                    if ((Header.ComStat & COM_MES) != 0)
                    {
                        ComEvent?.Invoke(this, ERet);
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }

                if ((Header.ComStat & CHK_BAUDRATE) != 0)
                {
                    ERet.ErrMsg = Resources.msg004;
                    ERet.ErrCode = 4;
                    if ((Header.ComStat & COM_MES) != 0)
                    {
                        ComEvent?.Invoke(this, ERet);
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }

                if ((Header.ComStat & CHK_PARITY) != 0)
                {
                    ERet.ErrMsg = Resources.msg005;
                    ERet.ErrCode = 5;
                    if ((Header.ComStat & COM_MES) != 0)
                    {
                        ComEvent?.Invoke(this, ERet);
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }

                if ((Header.ComStat & CHK_DATABIT) != 0)
                {
                    ERet.ErrMsg = Resources.msg006;
                    ERet.ErrCode = 6;
                    if ((Header.ComStat & COM_MES) != 0)
                    {
                        ComEvent?.Invoke(this, ERet);
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }

                if ((Header.ComStat & CHK_STOPBITS) != 0)
                {
                    ERet.ErrMsg = Resources.msg007;
                    ERet.ErrCode = 7;
                    if ((Header.ComStat & COM_MES) != 0)
                    {
                        ComEvent?.Invoke(this, ERet);
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }

                if ((Header.ComStat & CHK_HANDSHAKE) != 0)
                {
                    ERet.ErrMsg = Resources.msg008;
                    ERet.ErrCode = 8;
                    if ((Header.ComStat & COM_MES) != 0)
                    {
                        ComEvent?.Invoke(this, ERet);
                        functionReturnValue = false;
                        return functionReturnValue;
                    }
                }

                mcomm = new SerialPortStream(Header.STD.Comm.Port);
                mcomm.PortName = Header.STD.Comm.Port;                                          // portName
                // A non-numeric speed or data-bit string throws here. The exception is reported
                // below with code 1.
                mcomm.BaudRate = Conversions.ToInteger(Header.STD.Comm.Speed);                  // bpsRate
                mcomm.Parity = Header.STD.Comm.Parity;                                          // parity
                mcomm.DataBits = Conversions.ToInteger(Header.STD.Comm.Databit);                // dataBits
                mcomm.StopBits = Header.STD.Comm.Stopbit;                                       // stopBits
                mcomm.Handshake = Header.STD.Comm.Handshake;                                    // handshake
                mcomm.ReadBufferSize = Header.STD.Comm.InputBufSize;                           // InBufferCount
                mcomm.WriteBufferSize = Header.STD.Comm.OutputBufSize;                         // OutBufferCount
                mcomm.ReceivedBytesThreshold = Header.STD.Comm.RThreshold;

                // PORT_OPEN is set only after Open succeeds. RWcomm depends on it.
                mcomm.Open();
                Header.ComStat |= PORT_OPEN;
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                // With COM_MES set, a port name that passes FncPortCheck but cannot be opened
                // makes Open throw. ComEvent then carries ErrCode 1 and the exception text.
                ProjectData.SetProjectError(ex);
                Exception Err = ex;
                Header.ComStat &= ~PORT_OPEN;
                // If the exception has no message text, the fixed msg002 text is reported with
                // code 2 instead.
                if (Information.IsNothing(Err.Message))
                {
                    ERet.ErrMsg = Resources.msg002;
                    ERet.ErrCode = 2;
                    if ((Header.ComStat & COM_MES) != 0)
                        ComEvent?.Invoke(this, ERet);
                }
                else
                {
                    ERet.ErrMsg = Err.Message;
                    ERet.ErrCode = 1;
                    if ((Header.ComStat & COM_MES) != 0)
                        ComEvent?.Invoke(this, ERet);
                }

                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }

        private bool FncPortCheck()
        {
            // The check works on an upper-cased copy, so "com3" passes. "COM12" passes: length 5,
            // "COM" at index 0, and "12" is numeric and in range. "COM0" and "COM257" fail the
            // range test, and "PORT1" fails the "COM" test.
            string StrBuf = Header.STD.Comm.Port;
            StrBuf = StrBuf.ToUpper();
            // Accepted names are "COM1" to "COM256", compared without case, with 4–6 characters in
            // total.
            if (StrBuf.Length < 4 || StrBuf.Length > 6)
                return false;
            // An index of 1 passes this test, but Substring(3) then starts inside "COM" and is not
            // numeric. "XCOM1", for example, gives "M1", so only names that begin with "COM" get
            // through.
            if (StrBuf.IndexOf("COM") < 0 || StrBuf.IndexOf("COM") > 1)
                return false;
            if (Versioned.IsNumeric(StrBuf.Substring(3)) == false || Conversion.Val(StrBuf.Substring(3)) < 1d || Conversion.Val(StrBuf.Substring(3)) > 256d)
                return false;
            return true;
        }

        private bool FncBaudCheck()
        {
            // The rate is matched as exact text, so "9600" passes while "09600" or "9600 " fails.
            string StrBuf = Header.STD.Comm.Speed;
            switch (StrBuf ?? "")
            {
                case "2400":
                    {
                        // chrlen is a per-baud-rate wait in milliseconds. It is used before an RTU
                        // send and for the silence gap. An unlisted rate leaves chrlen unchanged
                        // and sets CHK_BAUDRATE.
                        Header.STD.SendDT.chrlen = 15d;
                        break;
                    }

                case "4800":
                    {
                        Header.STD.SendDT.chrlen = 7d;
                        break;
                    }

                case "9600":
                    {
                        Header.STD.SendDT.chrlen = 4d;
                        break;
                    }

                case "19200":
                    {
                        Header.STD.SendDT.chrlen = 2d;
                        break;
                    }

                case "38400":
                    {
                        Header.STD.SendDT.chrlen = 1d;
                        break;
                    }

                case "57600":
                    {
                        Header.STD.SendDT.chrlen = 1d;
                        break;
                    }

                default:
                    {
                        return false;
                    }
            }

            return true;
        }


        private bool FncParityCheck()
        {
            // Any value other than None, Odd and Even reaches the default case and returns false.
            Parity StrBuf = Header.STD.Comm.Parity;
            switch (StrBuf)
            {

                case Parity.None:
                case Parity.Odd:
                case Parity.Even:
                    {
                        return true;
                    }

                default:
                    {
                        break;
                    }
            }

            return false;
        }

        private bool FncDataBitCheck()
        {
            // The comparison is exact text, so "8" passes and "08" fails.
            if (Operators.CompareString(Header.STD.Comm.Databit, "7", false) == 0)
                return true;
            if (Operators.CompareString(Header.STD.Comm.Databit, "8", false) == 0)
                return true;
            return false;
        }

        private bool FncStopBitCheck()
        {
            // Any StopBits value other than One and Two returns false.
            if (Header.STD.Comm.Stopbit == StopBits.One)
                return true;
            if (Header.STD.Comm.Stopbit == StopBits.Two)
                return true;
            return false;
        }

        private bool FncFlowCheck()
        {
            bool functionReturnValue;
            try
            {
                // The result depends on whether the Handshake value just set is a defined value.
                functionReturnValue = Enum.IsDefined(typeof(Handshake), Header.STD.Comm.Handshake);
            }
            catch (Exception ex)
            {
                // An exception from the check counts as a failed handshake setting.
                ProjectData.SetProjectError(ex);
                Exception Err = ex;
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }

        /****** データ文字列の取り出し ******/
        public string GetNData(string StrRecv = null, int n = 0)
        {
            // Operators.CompareString treats null and "" as equal, so an omitted argument and an
            // empty string both read OutBuffer.
            if (Operators.CompareString(StrRecv, null, false) == 0)
                StrRecv = Header.STD.SendDT.OutBuffer;
            // 受信文字列とレジスタ位置から、データ文字列を取り出します
            // StrRecv = データを格納した文字列
            // n       = 取り出すレジスタ位置（０：全取出し, １以上：１部取出し）
            // 取出し結果はＭＳＢ－ＬＳＢです

            string strBf;
            int LngLen = StrRecv.Length;
            strBf = "";

            switch (Header.STD.Comm.Protocol)
            {
                case Header.PRC._MEW:
                    {
                        // MEW replies shorter than 13 characters return an empty string.
                        if (StrRecv.Length < 13)
                        {
                        }
                        else
                        {
                            // MEWTOCOL data starts after the 6-character header and ends before
                            // the checksum and CR (3 characters), so its length is L-9.
                            string strData = Strings.Mid(StrRecv, 7, StrRecv.Length - 9);
                            // With n = 0, the result swaps the two bytes of each 4-character
                            // group, so data "1234ABCD" gives "3412CDAB".
                            if (n == 0)
                            {
                                string strPt = "";
                                int i;    // データ取り出しポインタ
                                int loopTo = (int)Math.Round((double)(Strings.Len(strData) / 2d - 1d));
                                for (i = 0; i <= loopTo; i++)
                                    strPt = strPt + Strings.Mid(strData, 3 + i * 4, 2) + Strings.Mid(strData, 1 + i * 4, 2);
                                strBf = strPt;
                            }
                            else
                            {
                                int textlen = 4;                         // データ取り出し文字数

                                LngLen = Strings.Len(strData);            // 文字列長を取り出す

                                // For n = 2, APos is 4, so characters 5–8 of the data are taken
                                // and swapped. When APos + 4 exceeds the data length, the result
                                // stays empty.
                                int APos = textlen * (n - 1);             // データ取り出しポインタ
                                if (APos + textlen > LngLen)
                                {             // 存在しないレジスタ位置だったら何もしない
                                }
                                else
                                {
                                    var tmps = Strings.Mid(strData, 1 + APos, textlen);  // 文字列切出し
                                    strBf = Strings.Mid(tmps, 3, 2) + Strings.Mid(tmps, 1, 2);   // 取り出し （MSB - LSB 順へ変換)
                                }
                            }
                        }

                        break;
                    }

                case Header.PRC._ASCII:
                    {
                        int textlen = 4;
                        // データ取り出し文字数

                        LngLen = Strings.Len(StrRecv);            // 文字列長を取り出す
                        // The function code is characters 4–5, after ':' and the two-digit
                        // address. Replies with any other function code, 05 and 06 included,
                        // return an empty string.
                        if (Operators.CompareString(Strings.Mid(StrRecv, 4, 2), "03", false) == 0 | Operators.CompareString(Strings.Mid(StrRecv, 4, 2), "04", false) == 0)
                        {
                            // Register n starts at (n+1) × 4. For example, n = 1 gives position 8,
                            // the first data character.
                            int APos = checked((n + 1) * textlen);  // データ取り出しポインタ
                            if (n == 0)
                            {
                                // Modbus ASCII data starts after ':', address, function and byte
                                // count (7 characters). It ends before the LRC and CR LF (4
                                // characters), so its length is L-11.
                                strBf = Strings.Mid(StrRecv, 8, checked(LngLen - 11));   // 取り出し
                            }
                            else if (checked(APos + textlen) < LngLen)
                            {
                                // A 19-character reply holding two registers has its data at
                                // characters 8–15. For n = 2, APos is 12 and 16 < 19, so
                                // characters 12–15 are returned. For n = 3, APos is 16 and 20 is
                                // not below 19, so the result is empty.
                                strBf = Strings.Mid(StrRecv, APos, textlen);
                            }
                        }
                        else if (Operators.CompareString(Strings.Mid(StrRecv, 4, 2), "05", false) == 0 | Operators.CompareString(Strings.Mid(StrRecv, 4, 2), "06", false) == 0)
                        {
                        }

                        break;
                    }

                case Header.PRC._RTU:
                    {
                        int textlen = 4;
                        // データ取り出し文字数

                        LngLen = Strings.Len(StrRecv);            // 文字列長を取り出す
                        // The function code is characters 3–4 of the hex text, right after the
                        // two-digit address. Any other function code returns an empty string.
                        if (Operators.CompareString(Strings.Mid(StrRecv, 3, 2), "03", false) == 0 | Operators.CompareString(Strings.Mid(StrRecv, 3, 2), "04", false) == 0)
                        {
                            // Register n starts at (n+1) × 4 - 1. For example, n = 1 gives
                            // position 7.
                            int APos = checked((n + 1) * textlen - 1);  // データ取り出しポインタ
                            if (n == 0)
                            {
                                // RTU hex text has a 6-character header and a 4-character CRC, so
                                // the data length is L-10.
                                strBf = Strings.Mid(StrRecv, 7, checked(LngLen - 10));  // 取り出し
                            }
                            else if (checked(APos + textlen) < LngLen)
                            {
                                // An 18-character reply holding two registers has its data at
                                // characters 7–14. For n = 2, APos is 11 and 15 < 18, so
                                // characters 11–14 are returned.
                                strBf = Strings.Mid(StrRecv, APos, textlen);
                            }
                        }
                        else if (Operators.CompareString(Strings.Mid(StrRecv, 3, 2), "05", false) == 0 | Operators.CompareString(Strings.Mid(StrRecv, 3, 2), "06", false) == 0)
                        {
                        }

                        break;
                    }

                default:
                    {
                        // Replies shorter than 15 characters return an empty string.
                        if (StrRecv.Length >= 15)
                        {
                            // For other protocols the data starts at character 9 and excludes the
                            // trailing checksum and ETX.
                            string strData = Strings.Mid(StrRecv, 9, StrRecv.Length - 11);
                            if (n == 0)
                                strBf = strData;
                            else
                            {
                                // The command code is character 4 of the reply, and it decides the
                                // width of each value.
                                string writeCode = Strings.Mid(StrRecv, 4, 1);
                                int textlen;
                                // These command codes carry 8 characters per value; all others
                                // carry 4.
                                if (Operators.CompareString(writeCode, "!", false) == 0 || Operators.CompareString(writeCode, "#", false) == 0 || Operators.CompareString(writeCode, "c", false) == 0 || Operators.CompareString(writeCode, "d", false) == 0)
                                    textlen = 8;
                                else
                                    textlen = 4;
                                LngLen = Strings.Len(StrRecv);            // 文字列長を取り出す
                                // For n = 1 with 4-character values, APos is 8 and characters 9–12
                                // are returned. For n = 2 with 8-character values, APos is 16 and
                                // characters 17–24 are returned.
                                int APos = 8 + (n - 1) * textlen;  // データ取り出しポインタ
                                if (APos + textlen > LngLen)
                                {        // 存在しないレジスタ位置だったら何もしない
                                }
                                else
                                    strBf = Strings.Mid(StrRecv, 1 + APos, textlen);  // 文字列切出し
                            }
                        }

                        break;
                    }
            }

            return strBf;
        }

        /****** データ文字列の長さを調べます ******/
        public int isDataNum(string StrRecv = null)
        {
            // 正常データかどうかを調べます(Nothingが渡されたら、OutBufferを指す)
            // 戻り値：０＝異常， ＞０＝データ個数
            if (Operators.CompareString(StrRecv, null, false) == 0)
                StrRecv = Header.STD.SendDT.OutBuffer;
            {
                // Returns 0 for anything it cannot count. The frame type is taken from the first
                // character of the text, not from the Protocol setting.
                int IsDataNum;
                int LngLen = Strings.Len(StrRecv);            // 文字列長を取り出す
                IsDataNum = 0;
                var sendCommand = Strings.Left(StrRecv, 1);
                switch (sendCommand ?? "")
                {
                    case "%":
                        {
                            // A MEWTOCOL reply needs at least 13 characters to hold a header, one
                            // register and the trailer. The count is returned only when the data
                            // length is a multiple of 4.
                            if (LngLen >= 13)
                            {
                                // A 17-character reply has 8 data characters and gives 2. A
                                // 15-character reply has 6, which is not a multiple of 4, so it
                                // gives 0.
                                string strData = Strings.Mid(StrRecv, 7, checked(LngLen - 9));
                                int textlen = 4;                         // データ取り出し文字数
                                LngLen = Strings.Len(strData);
                                if (LngLen % textlen == 0)
                                    IsDataNum = LngLen / textlen;        // 個数を格納
                            }

                            break;
                        }

                    case ":":
                        {
                            // ASCII replies are measured the same way, with the 7-character header
                            // and 4-character trailer removed.
                            if (LngLen >= 15)
                            {
                                // A 19-character reply has 8 data characters, giving a count of 2.
                                string strData = Strings.Mid(StrRecv, 8, checked(LngLen - 11));
                                int textlen = 4;                         // データ取り出し文字数
                                LngLen = Strings.Len(strData);
                                if (LngLen % textlen == 0)
                                    IsDataNum = LngLen / textlen;
                                // 個数を格納
                            }

                            break;
                        }

                    default:
                        {
                            // The data is taken from character 9 with length L - 11, as in
                            // GetNData. A 19-character reply has 8 data characters: 2 values of 4
                            // characters, or 1 value of 8.
                            if (LngLen >= 15)
                            {
                                string strData = Strings.Mid(StrRecv, 9, checked(LngLen - 11));
                                string writeCode = Strings.Mid(StrRecv, 4, 1);
                                // Command codes not listed here return 0.
                                switch (writeCode ?? "")
                                {
                                    case " ":
                                    case "\"":
                                    case "`":
                                    case "a":
                                    case "b":
                                    case "$":
                                        {
                                            int textlen = 4;                         // データ取り出し文字数
                                            LngLen = Strings.Len(strData);
                                            if (LngLen % textlen == 0)
                                                IsDataNum = LngLen / textlen;        // 個数を格納
                                            break;
                                        }

                                    case "!":
                                    case "#":
                                        {
                                            int textlen = 8;                         // データ取り出し文字数
                                            LngLen = Strings.Len(strData);
                                            if (LngLen % textlen == 0)
                                                IsDataNum = LngLen / textlen;        // 個数を格納
                                            break;
                                        }
                                }
                            }

                            break;
                        }
                }

                return IsDataNum;
            }
        }

        public int SelectProtocol
        {
            get
            {
                // Returns the stored protocol as its number. The setter stores the nearest end for
                // a value outside the range, so 7 becomes 3 and -1 becomes 0.
                return (int)Header.STD.Comm.Protocol;
            }

            set
            {
                // Protocol is clamped to the range 0–3.
                Header.STD.Comm.Protocol = (Header.PRC)Math.Max(0, Math.Min(3, value));
            }
        }

        /// <summary>
        /// Sendcomm pauses this many milliseconds before every send. For example, 500 is stored as
        /// 300 and -5 as 0.
        /// </summary>
        public int Sendwait
        {
            get
            {
                return Header.STD.Comm.Sendwait;
            }

            set
            {
                // Sendwait is clamped to the range 0–300 ms.
                Header.STD.Comm.Sendwait = Math.Max(0, Math.Min(300, value));
            }
        }

        /// <summary>
        /// True makes PortOpen stop at the first failed setting check and raise ComEvent for it and
        /// for open errors. False lets those errors pass silently.
        /// </summary>
        public bool ComMsgCheck
        {
            get
            {
                return (Header.ComStat & COM_MES) == COM_MES;
            }

            set
            {
                if (value)
                    Header.ComStat |= COM_MES;
                else
                    Header.ComStat &= ~COM_MES;
            }
        }

        /// <summary>
        /// True sets MY_EVENT, which stops Sendcomm from calling ProcessUIEvents while it waits.
        /// PortClose still calls it.
        /// </summary>
        public bool EventsCheck
        {
            get
            {
                return (Header.ComStat & MY_EVENT) == MY_EVENT;
            }

            set
            {
                if (value)
                    Header.ComStat |= MY_EVENT;
                else
                    Header.ComStat &= ~MY_EVENT;
            }
        }
    }
}
