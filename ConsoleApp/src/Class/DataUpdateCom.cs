/*
 * Runs request/response exchanges with a device over one serial port, with every byte handled as
 * hex text. Settings sit in fields that the constructor defaults and that DataUpdate_LoadComSet or
 * the properties replace. UpdateComPropertyToSerialComPort (when it rebuilds mcomm) and PortOpen
 * (when it opens it) copy those settings onto the RJCP SerialPortStream. RWComm builds a frame
 * from a header code, its payload and a Mkchecksum byte. SendComm writes the frame and gathers the
 * reply until its length byte matches. The last frame and reply stay in _strSend and _strReci, and
 * GetNData cuts fields out of that reply.
 */
using System;
using System.Text;
using RJCP.IO.Ports;
using Microsoft.VisualBasic;
using System.Threading;

namespace ConsoleApp.Class
{
    public class DataUpdateCom
    {
        #region DataUpdate区分の定義
        public struct CONST
        {
            public const int ESC = 0x1b;        // Esce コード
            public const int MdCR = 0x0d;        // CRコード
            public const int MdLF = 0x0a;        // LFコード
        }

        #endregion
        /// <summary>
        /// タスクにの流を追加
        /// </summary>
        TaskMgr _task;

        /// <summary>
        /// Defaults are COM1 at 38400 baud, odd parity, 8 data bits, one stop bit, 4000-byte
        /// buffers, one retry and a 2000 ms timeout. mcomm keeps its own settings until
        /// UpdateComPropertyToSerialComPort or PortOpen copies these onto it.
        /// </summary>
        public DataUpdateCom(TaskMgr task)
        {
            _task = task;
            _port = "COM1";
            _speed = "38400";
            _parity = Parity.Odd;
            _databit = "8";
            _stopbit = RJCP.IO.Ports.StopBits.One;
            _inputBufSize = 4000;
            _outputBufSize = 4000;
            _retry = 1;
            _timeOut = 2000;
        }
        /// <summary>
        /// Each compare-then-assign block ends with the same value a plain assignment would give.
        /// mcomm is then rebuilt and left closed, so PortOpen is still needed before any exchange.
        /// Timeout and Sendwait are widened from short to int.
        /// </summary>
        public void DataUpdate_LoadComSet( string Port, string Speed, Parity Parity,string Databit,StopBits Stopbit, short Timeout, short Sendwait)
        {
            try
            {
                // 通信設定を取得
                if (_parity != Parity)
                {
                    _parity = Parity;
                }
                if (_speed != Speed)
                {
                    _speed = Speed;
                }

                if (_databit != Databit)
                {
                    _databit = Databit;
                }
                if (_stopbit != Stopbit)
                {
                    _stopbit = Stopbit;
                }
                _timeOut = Timeout;

                _sendWait = Sendwait;
                _port = Port;

                // シリアルポートの設定
                UpdateComPropertyToSerialComPort();

                // 一応クローズ
                PortClose();
            }
            catch (Exception e) {
                string message = e.Message;
                // Only when Information.Err() reports number 8012 is the port opened and closed
                // once; every other exception is dropped.
                if (Information.Err().Number == 8012)
                {
                    PortOpen();
                    PortClose();
                }                
            }
        }
        string _port;
        public string Port
        {
            set { _port = value; }
            get { return _port; }
        }
        string _speed;
        public string Speed
        {
            set { _speed = value; }
            get { return _speed; }
        }

        string _databit;
        public string Databit
        {
            set { _databit = value; }
            get { return _databit; }
        }
        Parity _parity;
        public Parity Parity
        {
            set { _parity = value; }
            get { return _parity; }
        }
        StopBits _stopbit;
        public StopBits StopBit
        {
            set { _stopbit = value; }
            get { return _stopbit; }
        }
        int _inputBufSize;
        int _outputBufSize;
        int _retry;
        /// <summary>
        /// RWComm takes its retry count from its own iRetry argument, not from this property.
        /// </summary>
        public int Retry
        {
            set { _retry = value; }
            get { return _retry; }
        }
        int _timeOut;
        public int TimeOut
        {
            set { _timeOut = value; }
            get { return _timeOut; }
        }
        int _sendWait;
        /// <summary>
        /// This reference is replaced on every UpdateComPropertyToSerialComPort, and the old stream
        /// is disposed. Any reference taken earlier therefore points to a disposed stream.
        /// </summary>
        public RJCP.IO.Ports.SerialPortStream mcomm = new RJCP.IO.Ports.SerialPortStream();
        System.Text.Encoding encSjis = System.Text.Encoding.GetEncoding("shift-jis");		// シフトJIS
        System.Text.Encoding enc437 = System.Text.Encoding.GetEncoding("437");
        System.Text.Encoding encUni = System.Text.Encoding.GetEncoding("utf-16");
        /// <summary>
        /// Closes and disposes the current stream, then creates a fresh unopened one with the
        /// stored settings, no handshake and a receive threshold of 1. A non-numeric _speed or
        /// _databit makes Convert.ToInt32 throw. The empty catch swallows that, leaving the new
        /// stream with only the properties set before the failure.
        /// </summary>
        public void UpdateComPropertyToSerialComPort()
        {
            try
            {
                // シリアルポートが開かれているかをチェック
                if (mcomm != null)
                {
                    if (mcomm.IsOpen)
                    {
                        mcomm.Close();
                    }
                    mcomm.Dispose();
                }
                mcomm = new RJCP.IO.Ports.SerialPortStream();
                mcomm.PortName = _port;
                mcomm.BaudRate = Convert.ToInt32(_speed);
                mcomm.Parity = _parity;
                mcomm.DataBits = Convert.ToInt32(_databit);
                mcomm.StopBits = _stopbit;
                mcomm.Handshake = RJCP.IO.Ports.Handshake.None;
                mcomm.ReadBufferSize = _inputBufSize;
                mcomm.WriteBufferSize = _outputBufSize;
                mcomm.ReceivedBytesThreshold = 1;
            }
            catch (Exception)
            {
            }
        }

        #region port
        /// <summary>
        /// ポートを開く
        /// </summary>
        /// <returns>TRUE:正常　FALSE:異常</returns>
        public bool PortOpen()
        {
            // The settings are applied again on every open, so values changed through the
            // properties take effect here without a rebuild. An already open port is closed first.
            // Any exception gives false.
            try
            {
                if (mcomm.IsOpen)
                {
                    mcomm.Close();
                }

                mcomm.PortName = _port;
                mcomm.BaudRate = Convert.ToInt32(_speed);
                mcomm.Parity = _parity;
                mcomm.DataBits = Convert.ToInt32(_databit);
                mcomm.StopBits = _stopbit;
                mcomm.Handshake = RJCP.IO.Ports.Handshake.None;
                mcomm.ReadBufferSize = _inputBufSize;
                mcomm.WriteBufferSize = _outputBufSize;
                mcomm.ReceivedBytesThreshold = 1;

                mcomm.Open();
                return true;

            }
            catch (Exception e)
            {
                string message = e.Message;
                return false;
            }

        }

        // ポートを閉じる
        public void PortClose()
        {
            // Returns at once when the port is not open, so repeated calls do nothing.
            if (!mcomm.IsOpen)
            {
                return;
            }

            mcomm.Close();
        }
        #endregion port
        #region プロパティ定義
        /// <summary>
        /// _rxbff gathers the current SendComm reply as uppercase hex text, and _rxpo counts its
        /// characters. Both are reset before each send.
        /// </summary>
        string _rxbff;
        int _rxpo;
        #endregion プロパティ定義　

        #region プロパティ定義　
        /// <summary>
        /// n番目のデータを取り出す
        /// </summary>
        /// <param name="StrRecv"></param>
        public string GetNData(string StrRecv, int n = 0)
        {
            // A null StrRecv falls back to _strReci, the last reply RWComm stored. The length test
            // counts the text before spaces are removed. A reply that is too short, does not start
            // with "FF", or lacks field n gives an empty string.
            if (StrRecv == null)
            {
                StrRecv = _strReci;
            }
            if (StrRecv != null && StrRecv.Length >= 6)
            {
                // The reply must start with the FF header.
                if (StrRecv.Substring(0, 2) == "FF")
                {
                    // n = 0 returns the byte after the header and the length byte, which is the
                    // status code RWComm switches on.
                    if (n == 0)
                    {
                        // 処理コードを応答する
                        string s1 = StrRecv.Replace(" ", "");
                        return s1.Substring(4, 2);
                    }
                    // For "FF0400AABBCC", n = 1 needs at least 8 characters and returns "00AA",
                    // and n = 2 returns "BBCC".
                    string s = StrRecv.Replace(" ", "");
                    // 受信データ長が足りているか
                    if (s.Length >= n * 4 + 4)
                    {
                        // Field n starts at offset n * 4.
                        return s.Substring(n * 4, 4);
                    }
                }
            }
            return "";
        }
        #endregion プロパティ定義　
        #region 関数

        // -------------------------------------------------------------------
        // シリアルポートのバッファリセット
        public void RecvBufClear()
        {
            mcomm.DiscardInBuffer();
        }
        // -------------------------------------------------------------------
        // シリアルポートのバッファリセット
        public void SendBufClear()
        {
            mcomm.DiscardOutBuffer();
        }

        // -------------------------------------------------------------------
        // チェック/サム値作成
        // strSend		チェックサム(ASCIIデータ)
        public string Mkchecksum(string strSend)
        {
            // Adds the bytes at even offsets of the hex string and returns the two's complement of
            // the low byte. The payload bytes plus the checksum therefore total a multiple of 256.
            // For "0102": 1 + 2 = 3, and (~3 + 1) & 0xFF = 0xFD. Empty input gives 0. An odd
            // length or non-hex text throws inside the loop, and the catch returns an empty
            // string.
            int i;
            int d;
            int wk1 = 0;
            try
            {
                int len = strSend.Length;
                for (i = 0; i < len; i++)
                {
                    if (i % 2 == 0)
                    {
                        wk1 += Convert.ToInt32(strSend.Substring(i, 2), 16) & 0xFF;
                    }
                }
                d = ~wk1 + 1 & 0xFF;
                return API.Right("00" + d.ToString("X"), 2);
            }
            catch (Exception e)
            {
                string message = e.Message;
                return "";
            }
        }

        // -------------------------------------------------------------------
        // 機能　　  通信実行
        // 返り値　　受信データ。通信失敗の場合は""
        // -------------------------------------------------------------------
        static int BuffStat;

        /// <summary>
        /// Converts the frame to bytes, clears the reply flags and both port buffers, writes the
        /// frame, then polls until a complete reply arrives or _timeOut ms pass. BuffStat is
        /// static, so every instance shares its flags: bit 0 means the first block arrived, and bit
        /// 1 means the reply is complete.
        /// </summary>
        private string SendComm(string strSend)
        {
            byte[] bt1;         // INPUTバッファに送信するワーク

            int nByte;          // 受信データサイズ
            int Len;

            // Two hex characters make one byte, so "5A01FF" becomes 3 bytes. A trailing odd
            // character is ignored.
            Len = strSend.Length / 2;
            bt1 = new byte[Len];

            for (int i = 0; i < Len; i++)
            {
                byte b = Byte.Parse(strSend.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);

                bt1[i] = b;

            }

            // 受信フラグを0初期化(下位2bit)
            BuffStat = BuffStat & ~0b_0000_0000_0000_0000_0000_0000_0000_0011;
            _rxbff = "";
            _rxpo = 0;

            mcomm.DiscardInBuffer();         // INPUT Buffer0clr

            mcomm.DiscardOutBuffer();        // OUTPUT Buffer0clr

            // Write, and the parsing above, sit outside the try, so their exceptions reach
            // RWComm's catch, which returns an empty string.
            mcomm.WriteTimeout = _timeOut;

            // BYTE配列、最初のbyte位置、BYTE数
            mcomm.Write(bt1, 0, bt1.GetUpperBound(0) + 1);

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            int sendlen = 0;
            try
            {

                // 受信完了フラグが立つまで、Timeout時間まで
                while ((BuffStat & 0b_0000_0000_0000_0000_0000_0000_0000_0010) == 0 && sw.ElapsedMilliseconds < _timeOut)
                {
                    // 受信対象データが存在する場合
                    if (mcomm.BytesToRead > 0)
                    {
                        Thread.Sleep(5);

                        // InputBuffer内にあるデータを全て取り扱う
                        nByte = mcomm.BytesToRead;
                        byte[] btRead = new byte[nByte];

                        // シリアルポート読込み
                        mcomm.Read(btRead, 0, nByte);

                        // シリアルポートデータを文字列に変換
                        string strR = "";
                        for (int j = 0; j < nByte; j++)
                        {
                            strR = strR + btRead[j].ToString("X2");
                        }
                        // The first non-empty block starts the buffer and sets bit 0; every later
                        // block is appended to it.
                        if ((BuffStat & 0b_0000_0000_0000_0000_0000_0000_0000_0001) == 0)
                        {
                            if (strR.Length > 0)
                            {
                                // 先頭ブロック受信
                                BuffStat = BuffStat | 0b_0000_0000_0000_0000_0000_0000_0000_0001;
                                _rxbff = "";
                                _rxbff = strR;
                                _rxpo = strR.Length;
                            }
                        }
                        else
                        {
                            // 2回目連続受信成功
                            _rxbff = _rxbff + strR;
                            _rxpo = _rxpo + strR.Length;
                        }
                        if ((BuffStat & 0b_0000_0000_0000_0000_0000_0000_0000_0001) == 0b_0000_0000_0000_0000_0000_0000_0000_0001)
                        {
                            // スペースを削除する
                            _rxbff.Replace(" ", "");
                            // The reply is complete when its second byte equals the number of
                            // bytes after the header and that byte. "FF0300AABB" is 5 bytes, and 5
                            // - 2 = 3 matches, so bit 1 ends the loop. A length byte of 0, or more
                            // bytes than it states, never completes and runs into the timeout.
                            if (_rxbff.Length >= 4 && _rxbff.Substring(0, 2) == "FF")
                            {
                                // The length byte is parsed as hex text.
                                sendlen = Convert.ToInt32(_rxbff.Substring(2, 2), 16);
                                if (sendlen > 0 && sendlen == (_rxbff.Length / 2 - 2))
                                {
                                    //送受信成功の場合
                                    BuffStat |= 0b_0000_0000_0000_0000_0000_0000_0000_0010;
                                }


                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string message = e.Message;

                return "";

            }
            sw.Stop();
            // A partial reply left at timeout is discarded.
            if ((BuffStat & 0x3) != 0x3)
            {
                return "";
            }

            return _rxbff;
        }

        /// <summary>
        /// Header "00" sends ByteNo+strnData+strOther, "0F" sends ByteNo+strAddress+strnData, "F0"
        /// sends ByteNo+strnData+strSum, and "5A" sends ByteNo alone. The checksum covers that
        /// payload only, and the header is put in front afterwards. With "5A" and ByteNo "01" the
        /// checksum byte is 0xFF. Any other header returns an empty string without sending
        /// anything.
        /// </summary>
        public string RWComm(string strHeader, string ByteNo = "00", string strAddress = "", string strnData = "", string strOther = "", string strSum = "", int iRetry = 1)
        {
            string strSend;
            string strSubCommand = null;

            // コマンド文字列の作成
            try
            {
                strSend = strHeader;

                switch (strHeader)
                {
                    case "00":
                        strSend = ByteNo + strnData + strOther;
                        strSend = strSend + Mkchecksum(strSend);
                        strSend = strHeader + strSend;
                        break;
                    case "0F":
                        strSend = ByteNo + strAddress + strnData;
                        strSend = strSend + Mkchecksum(strSend);
                        strSend = strHeader + strSend;
                        break;
                    case "F0":
                        strSend = ByteNo + strnData + strSum;
                        strSend = strSend + Mkchecksum(strSend);
                        strSend = strHeader + strSend;
                        break;
                    case "5A":
                        strSend = ByteNo;
                        strSend = strSend + Mkchecksum(strSend);
                        strSend = strHeader + strSend;
                        break;
                    default:
                        return "";
                }

                _strSend = strSend;
                // With iRetry = 1 there are at most two sends. Only an empty reply counts as a
                // failure: any reply of four or more characters ends the loop whatever its status
                // code, and the caller must read that code itself, for example with GetNData.
                while (iRetry >= 0)
                {
                    _strReci = SendComm(_strSend);
                    // 送受信失敗の場合、リトライ
                    if (_strReci == "" || _strReci == null)
                    {
                        iRetry = iRetry - 1;
                    }
                    else
                    {
                        // 取得文字数が足りているか
                        if (_strReci.Length >= 4)
                        {
                            strSubCommand = _strReci.Substring(4, 2);
                            switch (strSubCommand)
                            {
                                // OK
                                case "00":
                                    iRetry = -1;
                                    break;
                                // 無効コマンド
                                case "0F":
                                    iRetry = -1;
                                    break;
                                // 無効アイテム
                                case "F0":
                                    iRetry = -1;
                                    break;
                                // 指定範囲外
                                case "FF":
                                    iRetry = -1;
                                    break;

                                default:
                                    //最後に-１にすること
                                    iRetry = -1;
                                    break;
                            }
                        }
                    }
                }
                //受信データの解析
                return _strReci;
            }
            catch (Exception e)
            {
                string message = e.Message;

                return "";
            }
        }
        #endregion 関数
        #region プロパティ定義
        /// <summary>
        /// _strSend holds the last full frame built by RWComm, and _strReci holds the last reply,
        /// which is empty after a failed exchange.
        /// </summary>
        string _strSend;			// 送信コマンド
        string _strReci;
        #endregion プロパティ定義　
        /// <summary>
        /// 読み出し出力バッファからの読み出し
        /// </summary>
        public string readOutputBuffer
        {
            // Returns null before the first RWComm call.
            get
            {
                return _strSend;
            }
        }
    }
}
