/*
 * Wraps Win32 calls for INI profile reads and the message queue, and adds VB-style string helpers
 * and number-to-text conversions. PeekMessageEx and DispatchMessageEx copy between the public
 * int-based MSG and the private pointer-sized NativeMSG, so callers pass plain ints while user32
 * receives a correctly sized structure. The hex formatters pad and cut their output through Right.
 * RollRight shifts a number by going through binary text with DecToBin, then Left, then BinToDec.
 * Apart from the message-code fields, members share no state and can be called in any order.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;


namespace ConsoleApp
{
    /// <summary>
    /// API
    /// </summary>
    public static class API
    {
        #region フィールド  

        //Windows Message
        public static int WM_PAINT = 0xF;
        public static int WM_TIMER = 0x113;

        //PM
        public enum PeekMsgOption
        {
            /// <summary>
            /// Leaves the peeked message in the queue, so a later PeekMessage or GetMessage sees it
            /// again.
            /// </summary>
            PM_NOREMOVE = 0,
            /// <summary>
            /// Removes the message from the queue as it is returned.
            /// </summary>
            PM_REMOVE = 1,
        }

        #endregion

        #region 構造体(API用)

        /// <summary>
        /// Sequential layout keeps x before y, matching the native POINT that user32 reads and
        /// writes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct POINTAPI
        {
            public int x;
            public int y;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct MSG
        {
            /// <summary>
            /// Handle and parameters are 32-bit ints here, so PeekMessageEx narrows pointer-sized
            /// values to their low 32 bits when it fills this struct.
            /// </summary>
            public int HWnd;
            public int Msg;
            public int WParam;
            public int LParam;
            public int Time;
            public POINTAPI Pt;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct NativeMSG
        {
            /// <summary>
            /// IntPtr fields make this struct the same size as the native MSG in both 32-bit and
            /// 64-bit processes, which is why the message functions receive this type.
            /// </summary>
            public IntPtr HWnd;
            public uint Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public uint Time;
            public POINTAPI Pt;
        }

        #endregion

        #region DLL宣言

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        private static extern int OpenProcessToken(int nProcessHandle, int nDisiredAccess,
             int nTokenHandle);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetCurrentProcess();
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetLastError();

        //Iniﾌｧｲﾙからの読み込み(String)
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnString, uint nSize, string lpFileName);
        //Iniﾌｧｲﾙからの読み込み(Byte)
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern uint GetPrivateProfileStringByByteArray(string lpAppName, string lpKeyName, string lpDefault, byte[] lpReturnString, uint nSize, string lpFileName);
        //Iniﾌｧｲﾙからの読み込み(Integer)
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName);
        //Iniﾌｧｲﾙへの書き込み
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(int flag, int reserved);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern bool PeekMessage(ref NativeMSG lpMsg, IntPtr hwnd, int wMsgFilterMin, int wMsgFilterMax, PeekMsgOption wRemoveMsg);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr DispatchMessage(ref NativeMSG lpMsg);

        #endregion

        #region APIメソッド

        /// <summary>
        /// PID取得
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentPID()
        {
            var CrrntProcess = System.Diagnostics.Process.GetCurrentProcess();
            return CrrntProcess.Id;
        }

        ///<summary>
        ///ｼｽﾃﾑのシャットダウン(実行せず常にfalseを返す)
        ///</summary>
        public static bool SystemShutdown()
        {
            return false;
        }

        /// <summary>
        /// INIﾌｧｲﾙの読み込み
        /// </summary>
        /// <param name="szApp">iniﾌｧｲﾙのセクション</param>
        /// <param name="szKey">iniファイルのキー</param>
        /// <param name="szDefault">デフォルトの値</param>
        /// <param name="szFile">iniファイルのPath</param>
        /// <returns></returns>
        public static string GetPrivateProfileStringEx(string szApp, string szKey, string szDefault, string szFile)
        {
            // The 256-character buffer caps the value, and longer INI values come back cut to fit.
            // The API's count is ignored, and Trim strips surrounding whitespace, so a missing key
            // yields szDefault trimmed.
            var szReturn = new StringBuilder(256);
            GetPrivateProfileString(szApp, szKey, szDefault, szReturn, (uint)256, szFile);
            return szReturn.ToString().Trim();
        }

        /// <summary>
        /// PeekMessage
        /// </summary>
        /// <param name="lpMsg"></param>
        /// <param name="hwnd"></param>
        /// <param name="wMsgFilterMin"></param>
        /// <param name="wMsgFilterMax"></param>
        /// <param name="wRemoveMsg"></param>
        /// <returns></returns>
        public static bool PeekMessageEx(
            ref MSG lpMsg,
            int hwnd,
            int wMsgFilterMin,
            int wMsgFilterMax,
            PeekMsgOption wRemoveMsg)
        {
            // When PeekMessage returns false no message was available, and lpMsg is left exactly
            // as the caller passed it.
            var nativeMsg = new NativeMSG();
            bool result = PeekMessage(ref nativeMsg, new IntPtr(hwnd), wMsgFilterMin, wMsgFilterMax, wRemoveMsg);
            if (result)
            {
                // Unchecked casts keep only the low 32 bits without throwing, e.g. an LParam of
                // 0x1_0000_0005 becomes 5.
                lpMsg.HWnd = unchecked((int)nativeMsg.HWnd.ToInt64());
                lpMsg.Msg = unchecked((int)nativeMsg.Msg);
                lpMsg.WParam = unchecked((int)nativeMsg.WParam.ToInt64());
                lpMsg.LParam = unchecked((int)nativeMsg.LParam.ToInt64());
                lpMsg.Time = unchecked((int)nativeMsg.Time);
                lpMsg.Pt = nativeMsg.Pt;
            }
            return result;
        }

        /// <summary>
        /// DispatchMessage
        /// </summary>
        /// <param name="lpMsg"></param>
        /// <returns></returns>
        public static int DispatchMessageEx(ref MSG lpMsg)
        {
            // Widens the caller's ints back to pointer size. A negative int is sign-extended, so
            // WParam -1 becomes IntPtr -1, and Msg -1 becomes 0xFFFFFFFF.
            var nativeMsg = new NativeMSG
            {
                HWnd = new IntPtr(lpMsg.HWnd),
                Msg = unchecked((uint)lpMsg.Msg),
                WParam = new IntPtr(lpMsg.WParam),
                LParam = new IntPtr(lpMsg.LParam),
                Time = unchecked((uint)lpMsg.Time),
                Pt = lpMsg.Pt
            };
            // The window procedure's return value is narrowed to its low 32 bits.
            return unchecked((int)DispatchMessage(ref nativeMsg).ToInt64());
        }

        /// <summary>
        /// バイトを文字列に変換
        /// </summary>
        /// <param name="bytData"></param>
        /// <returns></returns>
        public static string ConvByteToString(byte bytData)
        {
            // Wraps the single byte in an array so the array overload does the decoding.
            return ConvByteToString(new byte[] { bytData });
        }


        /// <summary>
        /// バイト配列を文字列に変換
        /// </summary>
        /// <param name="bytDatas"></param>
        /// <returns></returns>
        public static string ConvByteToString(byte[] bytDatas)
        {
            // ASCII decoding turns any byte above 0x7F into '?'.
            string retstr = System.Text.Encoding.GetEncoding("ASCII").GetString(bytDatas);
            // Embedded NUL characters become the digit '0', so bytes {0x41, 0x00} give "A0".
            return retstr.Replace("\0", "0");
        }

        /// <summary>
        /// HEX文字列を数値(Int)に変換
        /// </summary>
        /// <param name="szHexValue"></param>
        /// <returns></returns>
        public static int ConvHexToInt(string szHexValue)
        {
            try
            {
                // Accepts an optional "0x" prefix, and an eight-digit value is read as two's
                // complement, so "FFFFFFFF" gives -1.
                return Convert.ToInt32(szHexValue, 16);
            }
            catch (Exception)
            {
                // Any parse failure, such as "zz" or a value wider than 32 bits, yields 0, which
                // is indistinguishable from the input "0".
                return 0;
            }
        }

        /// <summary>
        /// 16ﾋﾞｯﾄﾃﾞｰﾀを16進文字列に変換
        /// </summary>
        /// <param name="nValue"></param>
        /// <returns></returns>
        public static string ConvShortToHex(short nValue)
        {
            // Lowercase and unpadded, with negatives in two's complement, so -1 gives "ffff".
            return Convert.ToString(nValue, 16);
        }


        /// <summary>
        /// 64ﾋﾞｯﾄﾃﾞｰﾀを16進文字列に変換
        /// </summary>
        /// <param name="nValue"></param>
        /// <returns></returns>
        public static string ConvLongToHex(long nValue)
        {
            // Negative values give all 16 hex digits, e.g. -1 gives "ffffffffffffffff".
            return Convert.ToString(nValue, 16);
        }

        /// <summary>
        /// 16進文字列に変換
        /// </summary>
        /// <param name="nValue">uint</param>
        /// <returns></returns>
        public static string ToHex(uint nValue, int mojiLen = 4)
        {
            // Pads with eight zeros, keeps the rightmost mojiLen characters and uppercases them.
            // For example, 0x1A with mojiLen 4 becomes "000000001a", then "001A". Wider values
            // lose high digits, so 0x12345 gives "2345", and a mojiLen above the padded length
            // returns the whole padded string.
            return Right("00000000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
        }

        /// <summary>
        /// 16進文字列に変換
        /// </summary>
        /// <param name="nValue">Int16</param>
        /// <returns></returns>
        public static string ShortToHex(Int16 nValue, int mojiLen = 4)
        {
            // Only four zeros of padding, so a mojiLen above 4 can return fewer digits, e.g. 5
            // with mojiLen 8 gives "00005". A negative value gives four hex digits, e.g. -1 gives
            // "FFFF".
            return Right("0000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
        }

        /// <summary>
        /// 16進文字列に変換
        /// </summary>
        /// <param name="nValue">Int64</param>
        /// <returns></returns>
        public static string LongToHex(Int64 nValue, int mojiLen = 4)
        {
            // A negative Int64 produces 16 hex digits, of which only the rightmost mojiLen are
            // kept, so -1 gives "FFFF" by default.
            return Right("0000" + Convert.ToString(nValue, 16), mojiLen).ToUpper();
        }


        /// <summary>
        /// VBのMid互換
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nStart"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        public static string Mid(string szValue, int nStart, int nLength)
        {
            //マイナス値は不許可
            if (nStart <= 0)
            {
                return string.Empty;
            }

            // A negative length returns empty, while zero falls through to Substring and also
            // returns empty.
            if (nLength < 0)
            {
                return string.Empty;
            }

            // nStart is 1-based. A start equal to the length still returns the last character, and
            // only a start past the end returns empty.
            if (szValue == null || (szValue.Length < nStart))
            {
                return string.Empty;
            }

            // When the requested span runs past the end, the rest of the string is returned. For
            // "ABCDE", Mid(2,3) gives "BCD" and Mid(4,5) gives "DE".
            if (szValue.Length < (nStart + nLength))
            {
                return szValue.Substring(nStart - 1);
            }
            else
            {
                return szValue.Substring(nStart - 1, nLength);
            }
        }

        /// <summary>
        /// VBのMid互換
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nStart"></param>
        /// <returns></returns>
        public static string Mid(string szValue, int nStart)
        {
            // Passing the full length as the count always takes the rest-of-string branch.
            // szValue.Length is read before the three-argument null check, so a null szValue
            // throws here.
            return Mid(szValue, nStart, szValue.Length);
        }

        /// <summary>
        /// VBのLeft互換
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        public static string Left(string szValue, int nLength)
        {
            //マイナス値は不許可
            if (szValue == null || (nLength < 0))
            {
                return string.Empty;
            }

            // A request at least as long as the string returns it unchanged, so Left("ABC", 5)
            // gives "ABC".
            if (szValue.Length <= nLength)
            {
                return szValue;
            }
            else
            {
                return szValue.Substring(0, nLength);
            }
        }

        /// <summary>
        /// VBのRight互換
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        public static string Right(string szValue, int nLength)
        {
            //マイナス値は不許可
            if (szValue == null || (nLength < 0))
            {
                return string.Empty;
            }

            if (szValue.Length <= nLength)
            {
                return szValue;
            }
            else
            {
                // Takes the last nLength characters, e.g. Right("ABCDE", 2) gives Substring(3, 2),
                // which is "DE".
                return szValue.Substring(szValue.Length - nLength, nLength);
            }
        }

        /// <summary>
        /// 10進数を2進数文字列に変換します。
        /// </summary>
        /// <param name="szValue"></param>
        /// <returns></returns>
        public static string DecToBin(long szValue)
        {
            string strBin = "";
            long wWork;

            wWork = szValue;
            // Zero or a negative value skips the loop and returns "0". For 6, the remainders 0, 1,
            // 1 are prepended in turn, giving "110".
            while (wWork > 0)
            {
                strBin = (szValue % 2).ToString() + strBin;
                szValue = szValue / 2;
                wWork = szValue;
            }
            return strBin.Length > 0 ? strBin : "0";
        }

        /// <summary>
        ///  2進文字列を10進数に変換します。
        /// </summary>
        /// <param name="szValue"></param>
        /// <returns></returns>
        public static long BinToDec(string szValue)
        {
            long wBin;
            long wCoefficient;
            int wCount = 1;

            wBin = 0;
            wCoefficient = 1;

            // The string is parsed as a decimal integer, so its digits are read right to left as
            // bits. Non-numeric text makes Parse throw, and zero or negative text returns 0.
            System.Numerics.BigInteger wStrBin = System.Numerics.BigInteger.Parse(szValue);
            while (wStrBin > 0)
            {
                int wRemainder = (int)(wStrBin % 10);
                // The coefficient starts at 1 for the rightmost digit and doubles for each later
                // digit. For "110", that gives 0*1 + 1*2 + 1*4 = 6. Digits other than 0 and 1 are
                // not rejected, so "12" gives 2*1 + 1*2 = 4.
                if (wCount != 1)
                {
                    wCoefficient = wCoefficient * 2;
                }

                wBin = wBin + wRemainder * wCoefficient;
                wCount = wCount + 1;
                wStrBin = wStrBin / 10;
            }
            return wBin;
        }

        /// <summary>
        /// 2進数右シフト
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public static long RollRight(long Value, byte n)
        {
            string szValue = DecToBin(Value);
            long ret;
            // Dropping the n rightmost binary digits equals a right shift, e.g. 13 is "1101", and
            // n = 2 keeps "11", which is 3. When n reaches the bit count, the result is 0, and a
            // negative Value becomes "0" in DecToBin, so it also yields 0.
            if (n < szValue.Length)
            {
                szValue = Left(szValue, szValue.Length - n);
                ret = BinToDec(szValue);
            }
            else
            {
                ret = 0;
            }
            return ret;
        }

        public static void CallLog(string szClassName, string szMethod)
        {
        }


        /// <summary>
        /// 16進文字チェック
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsHexString(string value)
        {
            string hex = "0123456789ABCDEF";
            // Uppercasing lets lowercase digits pass. An empty string returns true because the
            // loop never runs, a "0x" prefix fails on 'X', and a null value throws.
            string textHex = value.ToUpper();

            for (int i = 0; i < textHex.Length; i++)
            {
                if (!hex.Contains(textHex[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ハッシュパスワード
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string HashPassword(string password)
        {
            using (var sha256 = SHA256.Create())
            {
                // Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, giving
                // a 64-character string.
                var hashedBytes = sha256.ComputeHash(Encoding.UTF8.GetBytes(password));
                return string.Concat(hashedBytes.Select(b => b.ToString("x2")));
            }
        }


        public static string GetMacAddress()
        {
            // Takes the first interface, in enumeration order, that is up and not loopback.
            // PhysicalAddress.ToString renders it as uppercase hex with no separators.
            var macAddr = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => {
                    return ( n.OperationalStatus == OperationalStatus.Up )
                    && ( n.NetworkInterfaceType != NetworkInterfaceType.Loopback );
                })
                .Select(n => n.GetPhysicalAddress().ToString())
                .FirstOrDefault();
            // When no interface qualifies, FirstOrDefault returns null and twelve zeros are
            // returned instead.
            return macAddr ?? "000000000000";
        }


        #endregion
    }

   
}
