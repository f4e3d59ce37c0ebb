using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ConsoleApp
{
    /// <summary>
    /// Why a hex line was refused.
    /// </summary>
    public enum HexParseError
    {
        /// <summary>not ":LLAAAATT..CC", wrong length, non-hex digits, an unknown record type or a 02/04 record not 2 bytes long</summary>
        Format,
        /// <summary>the two's complement of the byte sum does not equal the line's checksum</summary>
        CheckSum,
    }

    /// <summary>
    /// One refused line: its index in the file and the reason.
    /// </summary>
    public class HexParseErrorInfo
    {
        public int Line { get; set; }
        public HexParseError Error { get; set; }
    }

    /// <summary>
    /// Reads Intel-HEX records (":LLAAAATT&lt;data&gt;CC") one line at a time. Each data record (00) adds a
    /// HexLoadData (Offset = base + AAAA, Data = the bytes as uppercase hex text, Size = LL);
    /// 02/04 set the segment/linear base, 01 ends the file, 03/05 carry nothing that is kept.
    /// </summary>
    public class HexFileParser
    {
        public List<HexLoadData> HexData = new List<HexLoadData>();

        public List<HexParseErrorInfo> ParseErrorInfo = new List<HexParseErrorInfo>();

        private int _BaseAddr;
        private bool _End;

        /// <summary>
        /// Empties the records and errors and starts again at base 0.
        /// </summary>
        public void clearParseInfo()
        {
            HexData.Clear();
            ParseErrorInfo.Clear();
            _BaseAddr = 0;
            _End = false;
        }

        /// <summary>
        /// Parses one line; idx is its index, kept with an error.
        /// </summary>
        public void parseLine(int idx, string line)
        {
            line = line.Trim();
            if (_End || line.Length == 0) return;

            byte[]? bytes;
            if (line[0] != ':' || line.Length < 11 || (line.Length - 1) % 2 != 0
                || (bytes = ToBytes(line.Substring(1))) == null || bytes.Length != bytes[0] + 5)
            {
                ParseErrorInfo.Add(new HexParseErrorInfo { Line = idx, Error = HexParseError.Format });
                return;
            }

            int sum = 0;
            for (int i = 0; i < bytes.Length - 1; i++) sum += bytes[i];
            if ((byte)(-sum) != bytes[bytes.Length - 1])
            {
                ParseErrorInfo.Add(new HexParseErrorInfo { Line = idx, Error = HexParseError.CheckSum });
                return;
            }

            int size = bytes[0];
            int addr = (bytes[1] << 8) | bytes[2];
            int type = bytes[3];
            if ((type == 0x02 || type == 0x04) && size != 2) type = -1;
            switch (type)
            {
                case 0x00:
                    StringBuilder data = new StringBuilder(size * 2);
                    for (int i = 0; i < size; i++) data.Append(bytes[4 + i].ToString("X2"));
                    HexData.Add(new HexLoadData { Offset = _BaseAddr + addr, Data = data.ToString(), Size = size });
                    break;
                case 0x01:
                    _End = true;
                    break;
                case 0x02:
                    _BaseAddr = ((bytes[4] << 8) | bytes[5]) << 4;
                    break;
                case 0x04:
                    _BaseAddr = ((bytes[4] << 8) | bytes[5]) << 16;
                    break;
                case 0x03:
                case 0x05:
                    break;
                default:
                    ParseErrorInfo.Add(new HexParseErrorInfo { Line = idx, Error = HexParseError.Format });
                    break;
            }
        }

        private static byte[]? ToBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                if (!byte.TryParse(hex.AsSpan(i * 2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i])) return null;
            }
            return bytes;
        }
    }
}
