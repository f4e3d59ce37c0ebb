using System;
using System.Text;
using RJCP.IO.Ports;

namespace VelneRa
{
	/// <summary>
	/// Settings, state bits, encodings and frame checksums shared by STDComm.
	/// </summary>
	internal static class Header
	{
		internal enum PRC
		{
			_MKY = 0,
			_MEW = 1,
			_ASCII = 2,
			_RTU = 3
		}

		internal struct COMSET
		{
			public PRC Protocol;
			public string Port;
			public string Speed;
			public string Databit;
			public Parity Parity;
			public StopBits Stopbit;
			public Handshake Handshake;
			public int InputBufSize;
			public int OutputBufSize;
			public int TimeOut;
			public int RThreshold;
			public int Sendwait;
		}

		internal struct SENDDATA
		{
			public string strAdr;
			public string strSub;
			public string strCommand;
			public string strKoumoku;
			public string strData;
			public string strDatanum;
			public string strBytenum;
			public int Retry;
			public string InBuffer;
			public string OutBuffer;
			public string rxbff;
			public int rxpo;
			public double chrlen;
		}

		/// <summary>4 EventsCheck, 8..256 flagged settings, 1024 port open, 4096 ComMsgCheck.</summary>
		public static int ComStat;

		/// <summary>1 start of a reply seen, 2 end of a reply seen.</summary>
		public static int BuffStat;

		/// <summary>The RTU reply length cannot be known (2B/08): the idle gap ends it.</summary>
		public static bool Nochecklen;

		public static Encoding encSjis;
		public static Encoding encUni;

		static Header()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			encSjis = Encoding.GetEncoding("Shift_JIS");
			encUni = Encoding.Unicode;
		}

		/// <summary>STX/ETX frames: two's complement of the byte sum, 2 hex digits.</summary>
		public static string Mkchecksum(string strData)
		{
			int sum = 0;
			foreach (byte b in encSjis.GetBytes(strData))
			{
				sum += b;
			}
			return ((-sum) & 0xFF).ToString("X2");
		}

		/// <summary>'%' frames: XOR of the characters, 2 hex digits.</summary>
		public static string Mkchecksum2(string strData)
		{
			int bcc = 0;
			foreach (char c in strData)
			{
				bcc ^= c & 0xFF;
			}
			return bcc.ToString("X2");
		}

		/// <summary>Modbus ASCII LRC: two's complement of the sum of the hex byte pairs, 2 hex digits.</summary>
		public static string Mkchecksum3(string strData)
		{
			int sum = 0;
			for (int i = 0; i + 1 < strData.Length; i += 2)
			{
				sum += Convert.ToInt32(strData.Substring(i, 2), 16);
			}
			return ((-sum) & 0xFF).ToString("X2");
		}

		/// <summary>Modbus RTU CRC-16 over the bytes of a hex text, as 4 hex digits, low byte first.</summary>
		public static string Mkchecksum4(string strData)
		{
			byte[] bytes = new byte[strData.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = Convert.ToByte(strData.Substring(i * 2, 2), 16);
			}
			int crc = Crc16(bytes);
			return (crc & 0xFF).ToString("X2") + (crc >> 8).ToString("X2");
		}

		/// <summary>Modbus RTU CRC-16 over one character a byte, as the 2 raw characters, low byte first.</summary>
		public static string Mkchecksum5(string strData)
		{
			byte[] bytes = new byte[strData.Length];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = (byte)strData[i];
			}
			int crc = Crc16(bytes);
			return new string(new char[] { (char)(crc & 0xFF), (char)(crc >> 8) });
		}

		private static int Crc16(byte[] bytes)
		{
			int crc = 0xFFFF;
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int bit = 0; bit < 8; bit++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
				}
			}
			return crc;
		}
	}
}
