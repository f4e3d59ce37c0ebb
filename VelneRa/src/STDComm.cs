/*
 * Sends request frames over a serial port and collects replies in several framings: a "%" text
 * form, a ":" text form, binary RTU built from hex text, and an STX/ETX form. RWcomm stores the
 * request fields in Settings.SendDT. Mkcomm builds a frame from those fields with a checksum from
 * Header. Sendcomm writes the frame, polls the port until the reply's end is found or TimeOut
 * passes, and checks the reply's checksum. It returns the reply, null, or an ESC character when
 * the checksum does not match, and RWcomm retries on null or ESC. State is shared through the
 * Settings struct and the static Header.ComStat and Header.BuffStat bit fields, so the expected
 * order is: set the properties, call PortOpen, call RWcomm, then read the data with GetNData or
 * isDataNum.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using VelneRa.My;
using RJCP.IO.Ports;

namespace VelneRa
{
	/// <summary>
	/// 375: Busy-waits Sendwait milliseconds (0–300) before each transmission.
	/// </summary>
	public class STDComm
	{
		/// <summary>
		/// 397: An extra pause of one character time (chrlen ms) before an RTU send, so the line is
		/// idle before the frame starts.
		/// </summary>
		public delegate void ComEventEventHandler(object sender, ComEventArgs e);

		/// <summary>
		/// 419: Waits up to TimeOut for the first byte. The same timer then also bounds the read
		/// loop below.
		/// </summary>
		public delegate void OnCommEventHandler(object ComEvent);

		/// <summary>
		/// 482: For the STX/ETX protocol, a reply may have leading noise. It is cut at the first
		/// ACK, or at the first NAK if no ACK appears after position 1, so the buffer starts with
		/// the ACK/NAK byte.
		/// </summary>
		[AccessedThroughProperty("mcomm")]
        private RJCP.IO.Ports.SerialPortStream _mcomm;
        /// <summary>
        /// 615: This handler is not subscribed to the port event anywhere in this class. It repeats
        /// Sendcomm's start-marker and append logic on the same buffers.
        /// </summary>
        private RJCP.IO.Ports.SerialPortStream mcomm {
			// 685: Decides whether an RTU reply in rxbff is complete, from its function code
			// (second byte). Reads 03/04 carry a byte count in byte 3, so for a count of 4 the
			// frame needs 5+4 = 9 bytes. Writes 06/10 are fixed at 8 bytes and exception replies
			// (code|0x80) at 5. For 2B/08 the length cannot be known, so it sets Nochecklen and
			// leaves completion to the idle-gap rule in Sendcomm.
			get {
				// 688: Fewer than 4 bytes cannot yet hold a function code and a byte count.
				return _mcomm;
			}
            // 773: Waits up to TimeOut for pending bytes in either direction to drain, then closes
            // and drops the port. Bit 1024 is cleared in every non-throwing path, so RWcomm
            // refuses to run afterwards.
            [MethodImpl(MethodImplOptions.Synchronized)]
			set {
				// 915: A port name or speed that is invalid for the OS is reported through the
				// catch block: code 1 with the exception text.
				_mcomm = value;
			}
        }
		
		/// <summary>
		/// 1076: The result depends on the port's RTS/DTR state and not on the handshake value just
		/// stored. If the port is null, the exception path returns false.
		/// </summary>
		public event OnCommEventHandler OnComm;
		
		/// <summary>
		/// 1109: The "%" protocol sends each 16-bit word low byte first. Swapping the two hex pairs
		/// turns "3412" into "1234".
		/// </summary>
		public event ComEventEventHandler ComEvent;

		/// <summary>
		/// 1145: The hex text is address (2), function (2) and count (2), with data from position
		/// 7, then CRC (4 hex digits), so 10 characters are not data.
		/// </summary>
		internal struct ALLPARASET
		{
			/// <summary>
			/// 1180: Counts the data items in a reply, going by the first character: "%" and ":"
			/// use 4-character items. Otherwise the command letter picks 4 or 8, and unknown
			/// letters give 0. A data field whose length is not a whole multiple of the width also
			/// gives 0.
			/// </summary>
			public Header.COMSET Comm;

			/// <summary>
			/// 1264: Clamped to 0..300 ms, since Sendcomm busy-waits this long before each
			/// transmission.
			/// </summary>
			public Header.SENDDATA SendDT;
		}
		
		/// <summary>
		/// Holds both the port configuration and the per-request buffers. It is a struct field, so
		/// the property setters and the methods below change it in place rather than changing a
		/// copy.
		/// </summary>
		internal STDComm.ALLPARASET Settings;

        /// <summary>
        /// The reply from the last RWcomm call. For RTU it is hex text with two digits per byte;
        /// for the other protocols it is the reply text as received.
        /// </summary>
        public string OutputBuffer => Settings.SendDT.OutBuffer;
        /// <summary>
        /// The raw reply buffer that Sendcomm fills. For RTU each character holds one byte value
        /// from 0 to 255, not hex text.
        /// </summary>
        public string ReciBuffer => Settings.SendDT.rxbff;
        /// <summary>
        /// The last frame that Mkcomm built and Sendcomm sent.
        /// </summary>
        public string InputBuffer => Settings.SendDT.InBuffer;

        /// <summary>
        /// The buffer sizes, like every other port setting here, reach the port only when PortOpen
        /// creates a new port object. Changing them on an open port has no effect until it is
        /// reopened.
        /// </summary>
        public int OutputBufSize
		{
			get
			{
				return Settings.Comm.OutputBufSize;
			}
			set
			{
				Settings.Comm.OutputBufSize = value;
			}
		}

		public int InputBufSize
		{
			get
			{
				return Settings.Comm.InputBufSize;
			}
			set
			{
				Settings.Comm.InputBufSize = value;
			}
		}

		/// <summary>
		/// The value is stored even when FncPortCheck rejects it. The setter only sets or clears
		/// error bit 8 in Header.ComStat, which PortOpen inspects later.
		/// </summary>
		public string Port
		{
			get
			{
				return Settings.Comm.Port;
			}
			set
			{
				Settings.Comm.Port = value;
				// A null port name makes FncPortCheck throw, and the exception passes out of this
				// setter to the caller.
				if (FncPortCheck())
				{
					Header.ComStat &= ~8;
				}
				else
				{
					Header.ComStat |= 8;
				}
			}
		}

		/// <summary>
		/// Besides setting or clearing error bit 16, an accepted speed also updates
		/// Settings.SendDT.chrlen through FncBaudCheck. The constructor writes Speed directly,
		/// bypassing this setter, so chrlen is not set from the default speed until BaudRate is
		/// assigned.
		/// </summary>
		public string BaudRate
		{
			get
			{
				return Settings.Comm.Speed;
			}
			set
			{
				Settings.Comm.Speed = value;
				if (FncBaudCheck())
				{
					Header.ComStat &= ~16;
				}
				else
				{
					Header.ComStat |= 16;
				}
			}
		}

		/// <summary>
		/// Same pattern as the other setters: the value is stored as given, and error bit 32
		/// records whether FncParityCheck accepted it.
		/// </summary>
		public RJCP.IO.Ports.Parity Parity
		{
			get
			{
				return Settings.Comm.Parity;
			}
			set
			{
				Settings.Comm.Parity = value;
				if (FncParityCheck())
				{
					Header.ComStat &= ~32;
				}
				else
				{
					Header.ComStat |= 32;
				}
			}
		}

		/// <summary>
		/// Data bits are kept as text and converted to an integer in PortOpen. Error bit 64 marks
		/// anything other than "7" or "8".
		/// </summary>
		public string DataBit
		{
			get
			{
				return Settings.Comm.Databit;
			}
			set
			{
				Settings.Comm.Databit = value;
				if (FncDataBitCheck())
				{
					Header.ComStat &= ~64;
				}
				else
				{
					Header.ComStat |= 64;
				}
			}
		}

		/// <summary>
		/// Error bit 128 is set for any stop-bit setting other than One or Two.
		/// </summary>
		public RJCP.IO.Ports.StopBits StopBit
		{
			get
			{
				return Settings.Comm.Stopbit;
			}
			set
			{
				Settings.Comm.Stopbit = value;
				if (FncStopBitCheck())
				{
					Header.ComStat &= ~128;
				}
				else
				{
					Header.ComStat |= 128;
				}
			}
		}

		/// <summary>
		/// Error bit 256 is set when the value is not a defined member of the handshake enum.
		/// </summary>
		public RJCP.IO.Ports.Handshake Flow
		{
			get
			{
				return Settings.Comm.Handshake;
			}
			set
			{
				Settings.Comm.Handshake = value;
				if (FncFlowCheck())
				{
                    Header.ComStat &= ~256;
				}
				else
				{
					Header.ComStat |= 256;
				}
			}
		}

		/// <summary>
		/// In milliseconds. It is used four ways: as the port write timeout, as the wait for the
		/// first reply byte, as the limit on the whole reply since the send, and as the drain limit
		/// in PortClose.
		/// </summary>
		public int TimeOut
		{
			get
			{
				return Settings.Comm.TimeOut;
			}
			set
			{
				Settings.Comm.TimeOut = value;
			}
		}

		/// <summary>
		/// This is applied as ReceivedBytesThreshold when PortOpen creates the port.
		/// </summary>
		public int RThreshold
		{
			get
			{
				return Settings.Comm.RThreshold;
			}
			set
			{
				Settings.Comm.RThreshold = value;
			}
		}
		
		/// <summary>
		/// Returns the verified reply text, null when nothing valid arrived, or ESC when every try
		/// ended in a checksum mismatch. Sendcomm returns ESC on a mismatch, and RWcomm passes on
		/// whatever the last try returned.
		/// </summary>
		public string RWcomm(string StrAddr, string StrSubAddr, string StrCmdType, string StrItem, string StrData, int Retry, string StrDatanum = "", string StrBytenum = "")
		{
			string response = null;
			ComEventArgs comEventArgs = new ComEventArgs();
			try
			{
				// Bit 1024 is set only by a successful PortOpen. Without it the method returns
				// null before storing anything or touching the port.
				if ((Header.ComStat & 1024) == 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg009;
					comEventArgs.ErrCode = 9;
					response = null;
					return response;
				}
				// Mkcomm reads these fields rather than taking parameters, so they must be stored
				// before the loop.
				Settings.SendDT.strAdr = StrAddr;
				Settings.SendDT.strSub = StrSubAddr;
				Settings.SendDT.strCommand = StrCmdType;
				Settings.SendDT.strKoumoku = StrItem;
				Settings.SendDT.strData = StrData;
				Settings.SendDT.Retry = Retry;
				Settings.SendDT.strDatanum = StrDatanum;
				Settings.SendDT.strBytenum = StrBytenum;
                // A Retry of zero or less sends nothing and returns null. Each pass rebuilds the
                // frame and sends it again.
                while (Retry > 0)
				{
					Settings.SendDT.InBuffer = Mkcomm();
					response = Sendcomm(Settings.SendDT.InBuffer);
					// For RTU the reply's byte characters are turned into two-digit uppercase hex,
					// so that GetNData and isDataNum can work on text.
					if (Settings.Comm.Protocol == Header.PRC._RTU)
					{
						string hexText = null;
						if (Information.IsNothing(response) == false)
						{
							int lastIndex = response.Length - 1;
							int i = 0;
							while (i <= lastIndex)
							{
								// Example: a byte 0x0A gives Hex "A". "00" + "A" is "00A", and
								// Right(…, 2) gives "0A". A byte 0xFF gives "FF".
								hexText += Strings.Right("00" + Conversion.Hex(Strings.AscW(Strings.Mid(response, i + 1, 1))), 2);
								i++;
							}
						}
						Settings.SendDT.OutBuffer = hexText;
					}
					else
					{
						Settings.SendDT.OutBuffer = response;
					}
					// A non-empty reply other than ESC ends the loop. Null and ESC each use up one
					// try.
					if (!string.IsNullOrEmpty(response) && Operators.CompareString(response, "\u001B", false) != 0)
					{
						break;
					}
					Retry = checked(Retry - 1);
				}
			}
			catch (Exception ex)
			{
				// Any exception, including an overflow in the checked decrement, is swallowed, and
				// the method returns null.
				ProjectData.SetProjectError(ex);
				response = null;
				ProjectData.ClearProjectError();
			}
			return response;
		}

		/// <summary>
		/// Chooses a frame layout from the protocol and the command. Any combination not listed
		/// falls into the last branch, which builds an STX/ETX frame. That includes "%" commands
		/// other than RD and WD and ":"/RTU commands other than 03, 04, 06, 10, 08 and 2B.
		/// </summary>
		private string Mkcomm()
		{
			string frame;
			// Only RD and WD take this layout. Example with address "01", command "RD", item "X"
			// and empty data: the body is "%01#RDDX". The frame is that body, then Mkchecksum2's
			// value, then a CR.
			if (Settings.Comm.Protocol == Header.PRC._MEW && (Operators.CompareString(Settings.SendDT.strCommand, "RD", false) == 0 || Operators.CompareString(Settings.SendDT.strCommand, "WD", false) == 0))
			{
				string body = "%" + Settings.SendDT.strAdr + "#" + Settings.SendDT.strCommand + "D" + Settings.SendDT.strKoumoku + Settings.SendDT.strData;
				frame = body + Header.Mkchecksum2(body) + "\r";
			}
			else if (Settings.Comm.Protocol == Header.PRC._ASCII && Operators.CompareString(Settings.SendDT.strCommand, "03", false) == 0)
			{
				// The ":" branches differ only in their body. 03 and 04 send item and count, 06
				// and 08 send item and data, 10 adds the byte count before the data, and 2B sends
				// data with no item. The checksum covers the body but not the leading ":", and CR
				// LF ends the frame.
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum;
				frame = ":" + body + Header.Mkchecksum3(body) + "\r\n";
			}
			else if (Settings.Comm.Protocol == Header.PRC._ASCII && Operators.CompareString(Settings.SendDT.strCommand, "04", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum;
				frame = ":" + body + Header.Mkchecksum3(body) + "\r\n";
			}
			else if (Settings.Comm.Protocol == Header.PRC._ASCII && Operators.CompareString(Settings.SendDT.strCommand, "06", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strData;
				frame = ":" + body + Header.Mkchecksum3(body) + "\r\n";
			}
			else if (Settings.Comm.Protocol == Header.PRC._ASCII && Operators.CompareString(Settings.SendDT.strCommand, "10", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum + Settings.SendDT.strBytenum + Settings.SendDT.strData;
				frame = ":" + body + Header.Mkchecksum3(body) + "\r\n";
			}
			else if (Settings.Comm.Protocol == Header.PRC._ASCII && Operators.CompareString(Settings.SendDT.strCommand, "08", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strData;
				frame = ":" + body + Header.Mkchecksum3(body) + "\r\n";
			}
			else if (Settings.Comm.Protocol == Header.PRC._ASCII && Operators.CompareString(Settings.SendDT.strCommand, "2B", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strData;
				frame = ":" + body + Header.Mkchecksum3(body) + "\r\n";
			}
			else if (Settings.Comm.Protocol == Header.PRC._RTU && Operators.CompareString(Settings.SendDT.strCommand, "03", false) == 0)
			{
				// RTU uses the same body fields as the ":" form, but as hex text with no start or
				// end marker. Mkchecksum4's value is appended, and Sendcomm later turns each hex
				// pair into one byte.
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum;
				frame = body + Header.Mkchecksum4(body);
			}
			else if (Settings.Comm.Protocol == Header.PRC._RTU && Operators.CompareString(Settings.SendDT.strCommand, "04", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum;
				frame = body + Header.Mkchecksum4(body);
			}
			else if (Settings.Comm.Protocol == Header.PRC._RTU && Operators.CompareString(Settings.SendDT.strCommand, "06", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strData;
				frame = body + Header.Mkchecksum4(body);
			}
			else if (Settings.Comm.Protocol == Header.PRC._RTU && Operators.CompareString(Settings.SendDT.strCommand, "10", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum + Settings.SendDT.strBytenum + Settings.SendDT.strData;
				frame = body + Header.Mkchecksum4(body);
			}
			else if (Settings.Comm.Protocol == Header.PRC._RTU && Operators.CompareString(Settings.SendDT.strCommand, "08", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strData;
				frame = body + Header.Mkchecksum4(body);
			}
			else if (Settings.Comm.Protocol == Header.PRC._RTU && Operators.CompareString(Settings.SendDT.strCommand, "2B", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strCommand + Settings.SendDT.strData;
				frame = body + Header.Mkchecksum4(body);
			}
			else if (Settings.Comm.Protocol == Header.PRC._MKY && Operators.CompareString(Settings.SendDT.strCommand, "$", false) == 0)
			{
				// For the STX/ETX form, "$" sends the count after the item, "0" sends the count
				// and the data, and the fallback branch below sends the data without a count. The
				// checksum covers the body but not STX or ETX.
				string body = Settings.SendDT.strAdr + Settings.SendDT.strSub + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum;
				frame = "\u0002" + body + Header.Mkchecksum(body) + "\u0003";
			}
			else if (Settings.Comm.Protocol == Header.PRC._MKY && Operators.CompareString(Settings.SendDT.strCommand, "0", false) == 0)
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strSub + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strDatanum + Settings.SendDT.strData;
				frame = "\u0002" + body + Header.Mkchecksum(body) + "\u0003";
			}
			else
			{
				string body = Settings.SendDT.strAdr + Settings.SendDT.strSub + Settings.SendDT.strCommand + Settings.SendDT.strKoumoku + Settings.SendDT.strData;
				frame = "\u0002" + body + Header.Mkchecksum(body) + "\u0003";
			}
			return frame;
		}

		/// <summary>
		/// A static callback run inside the wait loops so the caller can keep a UI responsive. It
		/// is shared by every instance. When it is null, the loops simply spin.
		/// </summary>
		public static Action ProcessUIEvents { get; set; }

		/// <summary>
		/// The caller must have an open port. Completion is tracked through Header.BuffStat: bit 1
		/// means the reply's start has been seen and bit 2 means its end has been found. The method
		/// returns the buffer only when both bits are set and the checksum matches.
		/// </summary>
		private string Sendcomm(string strData)
		{
			string result;
			try
			{
				result = null;
				// StartNew already starts both stopwatches, so the Start call on the next line
				// changes nothing. idleTimer runs from this point until the first chunk resets it.
				System.Diagnostics.Stopwatch timer = System.Diagnostics.Stopwatch.StartNew();
				System.Diagnostics.Stopwatch idleTimer = System.Diagnostics.Stopwatch.StartNew();
				timer.Start();
				// Setting bit 4 (EventsCheck) turns this and the later waits into pure spinning,
				// without calling ProcessUIEvents.
				do
				{
					if ((Header.ComStat & 4) == 0)
					{
						ProcessUIEvents?.Invoke();
					}
				}
				while (timer.ElapsedMilliseconds <= Settings.Comm.Sendwait);
				timer.Reset();
				byte[] sendBytes;
				// The timer for the RTU gap starts before the hex conversion, so the conversion
				// time counts toward the chrlen wait.
				if (Settings.Comm.Protocol == Header.PRC._RTU)
				{
					timer.Start();
					// The byte count is half the text length. For "0103" the length is 4, so
					// lastIndex is 4/2 - 1 = 1, which gives two bytes, 0x01 and 0x03.
					int lastIndex = (int)Math.Round(checked((double)strData.Length / 2.0 - 1.0));
					byte[] frameBytes = new byte[lastIndex + 1];
					int i = 0;
					while (i <= lastIndex)
					{
						// Val with the "&H" prefix reads the pair as hexadecimal, so "1A" becomes
						// 26.
						frameBytes[i] = (byte)Math.Round(Conversion.Val("&H" + strData.Substring(i * 2, 2)));
						i++;
					}
					sendBytes = (byte[])frameBytes.Clone();
					do
					{
						if ((Header.ComStat & 4) == 0)
						{
							ProcessUIEvents?.Invoke();
						}
					}
					while (timer.ElapsedMilliseconds <= Settings.SendDT.chrlen);
					timer.Reset();
				}
				else
				{
					// Text frames are encoded with Header.encSjis before being written.
					sendBytes = Header.encSjis.GetBytes(strData);
				}
				// Both status bits, the buffer and both port buffers are cleared before writing.
				// Otherwise leftover bytes from an earlier exchange would be taken as the start of
				// this reply.
				Header.BuffStat &= ~3;
				Settings.SendDT.rxbff = "";
				Settings.SendDT.rxpo = 0;
				mcomm.DiscardInBuffer();
				mcomm.DiscardOutBuffer();
				mcomm.WriteTimeout = Settings.Comm.TimeOut;
				mcomm.Write(sendBytes, 0, checked(sendBytes.GetUpperBound(0) + 1));
				timer.Start();
				// If no byte arrives within TimeOut, the read loop below ends on its first pass.
				// Neither status bit is then set, and the method returns null.
				do
				{
					if ((Header.ComStat & 4) == 0)
					{
						ProcessUIEvents?.Invoke();
					}
				}
				while (mcomm.BytesToRead == 0 && timer.ElapsedMilliseconds <= Settings.Comm.TimeOut);
				idleTimer.Start();
				// Each pass reads whatever is waiting and then checks for the reply's end. The
				// loop leaves through the idle-gap rule, through the TimeOut test at its bottom,
				// or by returning null from the inner catch.
				while (true)
				{
					try
					{
						if ((Header.ComStat & 4) == 0)
						{
							ProcessUIEvents?.Invoke();
						}
						if (mcomm.BytesToRead != 0)
						{
							// The 5 ms pause lets more of a burst arrive before BytesToRead is
							// sampled, so a frame comes in fewer chunks.
							Thread.Sleep(5);
							idleTimer.Reset();
							int count = mcomm.BytesToRead;
							byte[] received = new byte[count - 1 + 1];
							mcomm.Read(received, 0, count);
							// The converted bytes are used only by the text protocols. RTU maps
							// each byte to the character with the same code, for example 0x83 to
							// U+0083, so binary values pass through without any decoding.
							byte[] bytes = System.Text.Encoding.Convert(Header.encSjis, Header.encUni, received);
							string value = null;
							if (Settings.Comm.Protocol == Header.PRC._RTU)
							{
								int upperBound = received.GetUpperBound(0);
								int j = 0;
								while (j <= upperBound)
								{
									value += Conversions.ToString(Strings.ChrW((int)received[j]));
									j++;
								}
							}
							else
							{
								value = Header.encUni.GetString(bytes);
							}
							// Until bit 1 is set, a chunk counts only if it begins with the
							// protocol's start character, and chunks that do not are dropped. An
							// RTU chunk is always taken as the start.
							if ((Header.BuffStat & 1) == 0)
							{
                                var prc = Settings.Comm.Protocol;
                                if (prc == Header.PRC._MEW) {
                                    if (Operators.CompareString(value.Substring(0, 1), "%", false) == 0) {
                                        Header.BuffStat |= 1;
                                        Settings.SendDT.rxbff = "";
                                        Settings.SendDT.rxbff = value;
                                        Settings.SendDT.rxpo = value.Length;
                                    }
                                } else if (prc == Header.PRC._ASCII) {
                                    if (Operators.CompareString(value.Substring(0, 1), ":", false) == 0) {
                                        Header.BuffStat |= 1;
                                        Settings.SendDT.rxbff = "";
                                        Settings.SendDT.rxbff = value;
                                        Settings.SendDT.rxpo = value.Length;
                                    }
                                } else if (prc == Header.PRC._RTU) {
                                    Header.BuffStat |= 1;
                                    Settings.SendDT.rxbff = "";
                                    Settings.SendDT.rxbff = value;
                                    Settings.SendDT.rxpo = value.Length;
                                } else {
                                    int pos = -1;
                                    pos = Strings.InStr(value, "\u0006", CompareMethod.Binary);
                                    // InStr is 1-based and returns 0 when the character is absent,
                                    // so a result of 1 or less means no ACK after the first
                                    // character. Even a chunk that already starts with ACK goes on
                                    // to the NAK search, so it is cut at a later NAK if one
                                    // exists.
                                    if (pos <= 1) {
                                        pos = Strings.InStr(value, "\u0015", CompareMethod.Binary);
                                    }
                                    if (pos > 1) {
                                        value = Strings.Mid(value, pos);
                                    }
                                    if (Operators.CompareString(value.Substring(0, 1), "\u0006", false) == 0 || Operators.CompareString(value.Substring(0, 1), "\u0015", false) == 0) {
                                        Header.BuffStat |= 1;
                                        Settings.SendDT.rxbff = "";
                                        Settings.SendDT.rxbff = value;
                                        Settings.SendDT.rxpo = value.Length;
                                    }
                                }
							}
							else
							{
								// Later chunks are appended, and rxpo grows by the chunk length,
								// so it stays equal to the length of rxbff.
								Settings.SendDT.rxbff = Conversions.ToString(Operators.ConcatenateObject(Settings.SendDT.rxbff, value.Clone()));
								Settings.SendDT.rxpo = Conversions.ToInteger(Operators.AddObject(Settings.SendDT.rxpo, NewLateBinding.LateGet(value.Clone(), null, "Length", new object[0], null, null, null)));
							}
                            // The end test runs on the whole buffer after every chunk: CR for "%",
                            // CR LF for ":", RTUDelchk for RTU, and ETX for the rest.
                            switch (Settings.Comm.Protocol) {
                            case Header.PRC._MEW:
                                if ((Header.BuffStat & 1) != 0) {
                                    if (Operators.CompareString(Strings.Right(Settings.SendDT.rxbff, 1), "\r", false) == 0) {
                                        Header.BuffStat |= 2;
                                    }
                                }
                                break;
                            case Header.PRC._ASCII:
                                if ((Header.BuffStat & 1) != 0) {
                                    if (Operators.CompareString(Strings.Right(Settings.SendDT.rxbff, 2), "\r\n", false) == 0) {
                                        Header.BuffStat |= 2;
                                    }
                                }
                                break;
                            case Header.PRC._RTU:
                                if ((Header.BuffStat & 1) != 0) {
                                    if (RTUDelchk()) {
                                        Header.BuffStat |= 2;
                                    }
                                }
                                break;
                            default:
                                if ((Header.BuffStat & 1) != 0) {
                                    if (Operators.CompareString(Strings.Right(Settings.SendDT.rxbff, 1), "\u0003", false) == 0) {
                                        Header.BuffStat |= 2;
                                    }
                                }
                                break;
                            }
							// Restarted after each chunk, idleTimer measures the silence since the
							// last data.
							idleTimer.Start();
						}
						// This ends an RTU reply only when Header.Nochecklen is set. Example: at
						// 9600 baud chrlen is 4, so the reply counts as complete after 3.5*4 + 10
						// = 24 ms with no new bytes.
						if (Settings.Comm.Protocol == Header.PRC._RTU & Header.Nochecklen && idleTimer.ElapsedMilliseconds > 3.5 * (double)Settings.SendDT.chrlen + 10.0)
						{
							Header.BuffStat |= 2;
							break;
						}
					}
					catch (Exception ex)
					{
						// An exception while reading, such as Substring on an empty chunk, returns
						// null at once, with no checksum step.
						ProjectData.SetProjectError(ex);
						ProjectData.ClearProjectError();
						return null;
					}
					// The timer has run since the send, so TimeOut limits the whole exchange, not
					// each chunk.
					if ((Header.BuffStat & 2) == 0 && timer.ElapsedMilliseconds <= Settings.Comm.TimeOut)
					{
						continue;
					}
					break;
				}
				timer.Reset();
				// A buffer whose end was found without a recognised start, or that timed out,
				// yields null.
				if ((Header.BuffStat & 3) != 3)
				{
					result = null;
				}
				else if (Operators.CompareString(Settings.SendDT.rxbff, "", false) == 0)
				{
					result = null;
				}
				else
				{
                    // Each case compares the two characters just before the end marker with a
                    // checksum over the part between the markers. A buffer too short for that
                    // gives a negative Substring length, which throws into the outer catch and
                    // returns null.
                    switch (Settings.Comm.Protocol) {
                    case Header.PRC._MEW:
                        checked {
                            // "%" form: with rxpo 10, Mid(…, 8, 2) takes characters 8 and 9, just
                            // before the CR. The checksum is computed over Substring(0, 7), which
                            // is characters 1 to 7 including the "%".
                            if (Operators.CompareString(Strings.Mid(Settings.SendDT.rxbff, Settings.SendDT.rxpo - 2, 2), Header.Mkchecksum2(Settings.SendDT.rxbff.Substring(0, Settings.SendDT.rxpo - 3)), false) == 0) {
                                result = Settings.SendDT.rxbff;
                            } else {
                                result = "\u001B";
                            }
                        }
                        break;
                    case Header.PRC._ASCII:
                        checked {
                            // ":" form: with rxpo 11, Mid(…, 8, 2) takes characters 8 and 9, just
                            // before CR LF. The checksum is computed over Substring(1, 6),
                            // characters 2 to 7, which leaves out the ":".
                            if (Operators.CompareString(Strings.Mid(Settings.SendDT.rxbff, Settings.SendDT.rxpo - 3, 2), Header.Mkchecksum3(Settings.SendDT.rxbff.Substring(1, Settings.SendDT.rxpo - 5)), false) == 0) {
                                result = Settings.SendDT.rxbff;
                            } else {
                                result = "\u001B";
                            }
                        }
                        break;
                    case Header.PRC._RTU:
                        checked {
                            Strings.Mid(Settings.SendDT.rxbff, Settings.SendDT.rxpo - 1, 2);
                            Header.Mkchecksum5(Settings.SendDT.rxbff.Substring(0, Settings.SendDT.rxpo - 2));
                            // RTU: the last two byte characters are compared with Mkchecksum5 over
                            // everything before them.
                            if (Operators.CompareString(Strings.Mid(Settings.SendDT.rxbff, Settings.SendDT.rxpo - 1, 2), Header.Mkchecksum5(Settings.SendDT.rxbff.Substring(0, Settings.SendDT.rxpo - 2)), false) == 0) {
                                result = Settings.SendDT.rxbff;
                            } else {
                                result = "\u001B";
                            }
                        }
                        break;
                    default:
                        checked {
                            // STX/ETX form: the checksum sits just before the ETX and is computed
                            // from the character after STX up to the character before the
                            // checksum.
                            if (Operators.CompareString(Strings.Mid(Settings.SendDT.rxbff, Settings.SendDT.rxpo - 2, 2), Header.Mkchecksum(Settings.SendDT.rxbff.Substring(1, Settings.SendDT.rxpo - 4)), false) == 0) {
                                result = Settings.SendDT.rxbff;
                            } else {
                                result = "\u001B";
                            }
                        }
                        break;
                    }
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Unlike Sendcomm's read path, this skips an empty decoded chunk, sets no completion bit
		/// and touches no timer.
		/// </summary>
		private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			int count = mcomm.BytesToRead;
			byte[] received = new byte[count - 1 + 1];
			mcomm.Read(received, 0, count);
			byte[] bytes = System.Text.Encoding.Convert(Header.encSjis, Header.encUni, received);
			string value = null;
			if (Settings.Comm.Protocol == Header.PRC._RTU)
			{
				int upperBound = received.GetUpperBound(0);
				int i = 0;
				while (i <= upperBound)
				{
					value += Conversions.ToString(Strings.ChrW((int)received[i]));
					i++;
				}
			}
			else
			{
				value = Header.encUni.GetString(bytes);
			}
			if (!Information.IsNothing(value) && Operators.CompareString(value, "", false) != 0)
			{
				if ((Header.BuffStat & 1) == 0)
				{
                    var prc = Settings.Comm.Protocol;
                    if (prc == Header.PRC._MEW) {
                        if (Operators.CompareString(value.Substring(0, 1), "%", false) == 0) {
                            Header.BuffStat |= 1;
                            Settings.SendDT.rxbff = "";
                            Settings.SendDT.rxbff = value;
                            Settings.SendDT.rxpo = value.Length;
                        }
                    } else if (prc == Header.PRC._ASCII) {
                        if (Operators.CompareString(value.Substring(0, 1), ":", false) == 0) {
                            Header.BuffStat |= 1;
                            Settings.SendDT.rxbff = "";
                            Settings.SendDT.rxbff = value;
                            Settings.SendDT.rxpo = value.Length;
                        }
                    } else if (prc == Header.PRC._RTU) {
                        Header.BuffStat |= 1;
                        Settings.SendDT.rxbff = "";
                        Settings.SendDT.rxbff = value;
                        Settings.SendDT.rxpo = value.Length;
                    } else {
                        int pos = -1;
                        pos = Strings.InStr(value, "\u0006", CompareMethod.Binary);
                        if (pos <= 1) {
                            pos = Strings.InStr(value, "\u0015", CompareMethod.Binary);
                        }
                        if (pos > 1) {
                            value = Strings.Mid(value, pos);
                        }
                        if (Operators.CompareString(value.Substring(0, 1), "\u0006", false) == 0 || Operators.CompareString(value.Substring(0, 1), "\u0015", false) == 0) {
                            Header.BuffStat |= 1;
                            Settings.SendDT.rxbff = "";
                            Settings.SendDT.rxbff = value;
                            Settings.SendDT.rxpo = value.Length;
                        }
                    }
				}
				else
				{
					Settings.SendDT.rxbff = Conversions.ToString(Operators.ConcatenateObject(Settings.SendDT.rxbff, value.Clone()));
					Settings.SendDT.rxpo = Conversions.ToInteger(Operators.AddObject(Settings.SendDT.rxpo, NewLateBinding.LateGet(value.Clone(), null, "Length", new object[0], null, null, null)));
				}
			}
		}

		/// <summary>
		/// Rebuilds the first rxpo characters as hex text, so that the function code sits at hex
		/// positions 2 and 3 and the RTU byte count at positions 4 and 5. Example: bytes 01 03 04
		/// give "010304", so the code is "03" and the count is "04".
		/// </summary>
		private bool RTUDelchk()
		{
			bool result;
			if (Settings.SendDT.rxpo < 4)
			{
				result = false;
			}
			else
			{
				string hexText = null;
				int lastIndex = checked(Settings.SendDT.rxpo - 1);
				int i = 0;
				while (i <= lastIndex)
				{
					hexText += Strings.Right("00" + Conversion.Hex(Strings.AscW(Strings.Mid(Settings.SendDT.rxbff, i + 1, 1))), 2);
					i++;
				}
				string value = hexText.Substring(2, 2);
                switch (value) {
                case "03":
                case "04":
                    int byteCount = checked((int)Math.Round(Conversion.Val("&H" + hexText.Substring(4, 2))));
                    if (Settings.SendDT.rxpo < checked(5 + byteCount)) {
                        result = false;
                    } else {
                        result = true;
                    }
                    break;
                case "06":
                case "10":
                    if (Settings.SendDT.rxpo < 8) {
                        result = false;
                    } else {
                        result = true;
                    }
                    break;
                case "83":
                case "84":
                case "86":
                case "88":
                case "90":
                case "AB":
                    if (Settings.SendDT.rxpo < 5) {
                        result = false;
                    } else {
                        result = true;
                    }
                    break;
                case "2B":
                case "08":
                    Header.Nochecklen = true;
                    result = false;
                    break;
                // An unknown function code never completes by length. Unless Nochecklen was set
                // earlier, the reply then runs until TimeOut, and Sendcomm returns null.
                default:
                    result = false;
                    break;
                }
			}
			return result;
		}

		/// <summary>
		/// Defaults are COM1, 9600 baud, 7 data bits, even parity, one stop bit, no handshake,
		/// buffers of 1024 and 512, a 100 ms timeout and a threshold of 1. They are written
		/// straight into Settings, so no validation bits are changed and chrlen is left unset.
		/// </summary>
		public STDComm()
		{
			mcomm = new RJCP.IO.Ports.SerialPortStream();
			Settings.Comm.Port = "COM1";
			Settings.Comm.Speed = "9600";
			Settings.Comm.Databit = "7";
			Settings.Comm.Parity = RJCP.IO.Ports.Parity.Even;
			Settings.Comm.Stopbit = RJCP.IO.Ports.StopBits.One;
			Settings.Comm.Handshake = RJCP.IO.Ports.Handshake.None;
			Settings.Comm.InputBufSize = 1024;
			Settings.Comm.OutputBufSize = 512;
			Settings.Comm.TimeOut = 100;
			Settings.Comm.RThreshold = 1;
			// Clearing bit 4 means the wait loops call ProcessUIEvents by default.
			Header.ComStat &= ~4;
			mcomm.Encoding = System.Text.Encoding.GetEncoding("Shift_JIS");
		}

		/// <summary>
		/// This works on whatever port object exists. After PortClose sets mcomm to null, calling
		/// it throws NullReferenceException.
		/// </summary>
		public void RecvBufClear()
		{
			mcomm.DiscardInBuffer();
		}

		/// <summary>
		/// It has the same requirement as RecvBufClear: after PortClose, mcomm is null and this
		/// call throws.
		/// </summary>
		public void SendBufClear()
		{
			mcomm.DiscardOutBuffer();
		}

		public void PortClose()
		{
			try
			{
				if (mcomm == null)
				{
					Header.ComStat &= ~1024;
				}
				else if (!mcomm.IsOpen)
				{
					Header.ComStat &= ~1024;
				}
				else
				{
					// Unlike Sendcomm's waits, this drain loop calls ProcessUIEvents even when bit
					// 4 is set.
					if (mcomm.BytesToWrite != 0 || mcomm.BytesToRead != 0)
					{
						System.Diagnostics.Stopwatch timer = System.Diagnostics.Stopwatch.StartNew();
						timer.Start();
						do
						{
							ProcessUIEvents?.Invoke();
						}
						while (checked(mcomm.BytesToWrite + mcomm.BytesToRead) != 0 && timer.ElapsedMilliseconds <= Settings.Comm.TimeOut);
					}
					mcomm.Close();
                    mcomm.Dispose();
					mcomm = null;
					Header.ComStat &= ~1024;
				}
			}
			catch (Exception ex)
			{
				// An exception from Close or Dispose is swallowed, and bit 1024 stays as it was.
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Disposes any existing port first, then checks the validation bits in a fixed order: port
		/// 8 (code 3), speed 16 (code 4), parity 32 (code 5), data bits 64 (code 6), stop bits 128
		/// (code 7) and flow 256 (code 8). A set bit stops the open only when bit 4096
		/// (ComMsgCheck) is also set. With 4096 clear, the method goes on and tries to open with
		/// the flagged settings anyway.
		/// </summary>
		public bool PortOpen()
		{
			bool result = false;
			ComEventArgs comEventArgs = new ComEventArgs();
			try
			{
				if (mcomm != null)
				{
					if (mcomm.IsOpen)
					{
						mcomm.Close();
					}
                    mcomm.Dispose();
					mcomm = null;
				}
				if ((Header.ComStat & 8) != 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg003;
					comEventArgs.ErrCode = 3;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
						result = false;
						return result;
					}
				}
				if ((Header.ComStat & 16) != 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg004;
					comEventArgs.ErrCode = 4;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
						result = false;
						return result;
					}
				}
				if ((Header.ComStat & 32) != 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg005;
					comEventArgs.ErrCode = 5;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
						result = false;
						return result;
					}
				}
				if ((Header.ComStat & 64) != 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg006;
					comEventArgs.ErrCode = 6;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
						result = false;
						return result;
					}
				}
				if ((Header.ComStat & 128) != 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg007;
					comEventArgs.ErrCode = 7;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
						result = false;
						return result;
					}
				}
				if ((Header.ComStat & 256) != 0)
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg008;
					comEventArgs.ErrCode = 8;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
						result = false;
						return result;
					}
				}
				// A fresh port object is built from Settings on every open. Conversions.ToInteger
				// throws on non-numeric speed or data-bit text, and the catch below handles it.
				mcomm = new RJCP.IO.Ports.SerialPortStream(Settings.Comm.Port);
				mcomm.PortName = Settings.Comm.Port;
				mcomm.BaudRate = Conversions.ToInteger(Settings.Comm.Speed);
				mcomm.Parity = Settings.Comm.Parity;
				mcomm.DataBits = Conversions.ToInteger(Settings.Comm.Databit);
				mcomm.StopBits = Settings.Comm.Stopbit;
				mcomm.Handshake = Settings.Comm.Handshake;
				mcomm.ReadBufferSize = Settings.Comm.InputBufSize;
				mcomm.WriteBufferSize = Settings.Comm.OutputBufSize;
				mcomm.ReceivedBytesThreshold = Settings.Comm.RThreshold;
				// Bit 1024 is set only after Open succeeds, which is what lets RWcomm run.
				mcomm.Open();
				Header.ComStat |= 1024;
				result = true;
			}
			catch (Exception ex)
			{
				// On any failure bit 1024 is cleared and the method returns false. The ComEvent
				// report goes out only when bit 4096 is set.
				ProjectData.SetProjectError(ex);
				Header.ComStat &= ~1024;
				// A null exception message is reported as code 2 with msg002 instead of the
				// exception's own text.
				if (Information.IsNothing(ex.Message))
				{
					comEventArgs.ErrMsg = VelneRa.My.Resources.Resources.msg002;
					comEventArgs.ErrCode = 2;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
					}
				}
				else
				{
					comEventArgs.ErrMsg = ex.Message;
					comEventArgs.ErrCode = 1;
					if ((Header.ComStat & 4096) != 0)
					{
						ComEventEventHandler handler = ComEvent;
						if (handler != null)
						{
							handler(this, comEventArgs);
						}
					}
				}
				ProjectData.ClearProjectError();
			}
			return result;
		}

		private bool FncPortCheck()
		{
			bool result;
			string text = Settings.Comm.Port;
			// Example: "com3" becomes "COM3", which has length 4, "COM" at index 0 and a numeric
			// "3" within 1 to 256, so it passes. "COM300" fails because 300 is above 256.
			text = text.ToUpper();
			// Names of 4 to 6 characters allow "COM" plus one to three digits.
			if (text.Length < 4 || text.Length > 6)
			{
				result = false;
			}
			else if (text.IndexOf("COM") < 0 || text.IndexOf("COM") > 1)
			{
				result = false;
			}
			else if (Information.IsNumeric(text.Substring(3)) == false || Conversion.Val(text.Substring(3)) < 1.0 || Conversion.Val(text.Substring(3)) > 256.0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Only these seven speeds are accepted. Each sets chrlen in milliseconds, which Sendcomm
		/// uses for the RTU pause before sending and the RTU idle gap. An unlisted speed returns
		/// false and leaves chrlen at its previous value.
		/// </summary>
		private bool FncBaudCheck()
		{
			bool result;
			switch (Settings.Comm.Speed)
			{
			case "2400":
				Settings.SendDT.chrlen = 15;
				result = true;
				break;
			case "4800":
				Settings.SendDT.chrlen = 7;
				result = true;
				break;
			case "9600":
				Settings.SendDT.chrlen = 4;
				result = true;
				break;
			case "19200":
				Settings.SendDT.chrlen = 2;
				result = true;
				break;
			case "38400":
				Settings.SendDT.chrlen = 1;
				result = true;
				break;
			case "57600":
				Settings.SendDT.chrlen = 1;
				result = true;
				break;
			case "115200":
				Settings.SendDT.chrlen = 1;
				result = true;
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		private bool FncParityCheck()
		{
			bool result;
			RJCP.IO.Ports.Parity parity = Settings.Comm.Parity;
			// The uint cast turns any negative value into a very large number, so only enum values
			// from zero up to Even pass.
			if ((uint)parity <= (uint)RJCP.IO.Ports.Parity.Even)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The comparison is exact, so text such as " 8" or "08" is rejected.
		/// </summary>
		private bool FncDataBitCheck()
		{
			bool result;
			if (Operators.CompareString(Settings.Comm.Databit, "7", false) == 0 || Operators.CompareString(Settings.Comm.Databit, "8", false) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// OnePointFive and None are rejected.
		/// </summary>
		private bool FncStopBitCheck()
		{
			bool result;
			if (Settings.Comm.Stopbit == RJCP.IO.Ports.StopBits.One || Settings.Comm.Stopbit == RJCP.IO.Ports.StopBits.Two)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Enum.IsDefined accepts only values that are named members of the enum. If it throws, the
		/// result is false.
		/// </summary>
		private bool FncFlowCheck()
		{
			bool result;
			try
			{
				result = Enum.IsDefined(typeof(RJCP.IO.Ports.Handshake), Settings.Comm.Handshake);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
				result = false;
			}
			return result;
		}

		/// <summary>
		/// With n = 0 it returns the whole data field; with n of 1 or more it returns the nth item,
		/// or "" when there is no such item. For RTU it expects the hex text from OutputBuffer.
		/// </summary>
		public string GetNData(string StrRecv = null, int n = 0)
		{
			// CompareString treats null and "" as equal, so passing "" also reads OutputBuffer. If
			// OutputBuffer is null too, StrRecv.Length throws.
			if (Operators.CompareString(StrRecv, null, false) == 0)
			{
				StrRecv = Settings.SendDT.OutBuffer;
			}
			string result;
			int length = StrRecv.Length;
			result = "";
			string dataPart;
			int width;
			int offset;
            switch (Settings.Comm.Protocol) {
            // The data starts at character 7, after "%", the address and the 3-character reply
            // header, and the last 3 characters (checksum and CR) are dropped. Example: a length
            // of 17 gives 8 data characters, which is two words.
            case Header.PRC._MEW: {
                    length = StrRecv.Length;
                    if (length >= 13) {
                        dataPart = Strings.Mid(StrRecv, 7, checked(length - 9));
                        if (n == 0) {
                            string text = "";
                            checked {
                                // For 8 data characters lastIndex is 3, but words exist only for i
                                // = 0 and 1. Mid past the end returns "", so the extra passes add
                                // nothing.
                                int lastIndex = (int)Math.Round(Strings.Len(dataPart) / 2.0 - 1.0);
                                for (int i = 0; i <= lastIndex; i++) {
                                    text = checked(text + Strings.Mid(dataPart, 3 + i * 4, 2) + Strings.Mid(dataPart, 1 + i * 4, 2));
                                }
                            }
                            result = text;
                        } else {
                            checked {
                                width = 4;
                                length = Strings.Len(dataPart);
                                // Example: n = 2 gives offset 4, so characters 5 to 8 of the data
                                // are returned with their two halves swapped.
                                offset = (n - 1) * width;
                                if (offset + width <= length) {
                                    result = Strings.Mid(dataPart, 1 + offset + 2, 2) + Strings.Mid(dataPart, 1 + offset, 2);
                                }
                            }
                        }
                    }
                    break;
                }
            case Header.PRC._ASCII: {
                    width = 4;
                    length = Strings.Len(StrRecv);
                    // Only ":" replies with function 03 or 04, read at characters 4 and 5, give
                    // data. Other functions return "".
                    if (Operators.CompareString(Strings.Mid(StrRecv, 4, 2), "03", false) == 0 | Operators.CompareString(Strings.Mid(StrRecv, 4, 2), "04", false) == 0) {
                        // Example: n = 1 gives offset 8, so Mid(…, 8, 4) returns characters 8 to
                        // 11, the first word after ":", address, function and count. For n = 0,
                        // Mid(8, length - 11) drops the last 4 characters, which are the checksum
                        // and CR LF.
                        offset = checked((n + 1) * width);
                        if (n == 0) {
                            result = Strings.Mid(StrRecv, 8, checked(length - 11));
                        } else if (offset + width < length) {
                            result = Strings.Mid(StrRecv, offset, width);
                        }
                    }
                    break;
                }
            case Header.PRC._RTU: {
                    width = 4;
                    length = Strings.Len(StrRecv);
                    if (Operators.CompareString(Strings.Mid(StrRecv, 3, 2), "03", false) == 0 | Operators.CompareString(Strings.Mid(StrRecv, 3, 2), "04", false) == 0) {
                        // Example: n = 1 gives offset 7, so Mid(…, 7, 4) returns hex characters 7
                        // to 10, the first register.
                        offset = checked((n + 1) * width - 1);
                        if (n == 0) {
                            result = Strings.Mid(StrRecv, 7, checked(length - 10));
                        } else if (offset + width < length) {
                            result = Strings.Mid(StrRecv, offset, width);
                        }
                    }
                    break;
                }
            default: {
                    length = StrRecv.Length;
                    if (length >= 15) {
                        // The data starts at character 9, and the last 3 characters, checksum and
                        // ETX, are dropped. Commands "!", "#", "c" and "d" use 8-character items;
                        // all others use 4. Example: n = 1 with width 4 returns characters 9 to
                        // 12.
                        dataPart = Strings.Mid(StrRecv, 9, checked(length - 11));
                        if (n == 0) {
                            result = dataPart;
                        } else {
                            // The command letter is read at character 4.
                            string command = Strings.Mid(StrRecv, 4, 1);
                            if (Operators.CompareString(command, "!", false) == 0 || Operators.CompareString(command, "#", false) == 0 || Operators.CompareString(command, "c", false) == 0 || Operators.CompareString(command, "d", false) == 0) {
                                width = 8;
                            } else {
                                width = 4;
                            }
                            length = Strings.Len(StrRecv);
                            checked {
                                offset = 8 + (n - 1) * width;
                                if (offset + width <= length) {
                                    result = Strings.Mid(StrRecv, 1 + offset, width);
                                }
                            }
                        }
                    }
                    break;
                }
            }
            return result;
        }

		/// <summary>
		/// The protocol is judged from the reply's first character, not from Settings. A hex RTU
		/// reply starts with neither "%" nor ":", so it is measured by the last branch. A null or
		/// "" argument reads OutputBuffer, as in GetNData.
		/// </summary>
		public int isDataNum(string StrRecv = null)
		{
			if (Operators.CompareString(StrRecv, null, false) == 0)
			{
				StrRecv = Settings.SendDT.OutBuffer;
			}
			int result = 0;
			int length = Strings.Len(StrRecv);
			int width;
			string dataPart;
			// Example: a "%" reply of length 17 has 8 data characters, and 8 / 4 gives 2.
			if (Operators.CompareString(Strings.Left(StrRecv, 1), "%", false) == 0)
			{
				if (length >= 13)
				{
					dataPart = Strings.Mid(StrRecv, 7, checked(length - 9));
					width = 4;
					length = Strings.Len(dataPart);
					if (length % width == 0)
					{
						result = length / width;
					}
				}
			}
			else if (Operators.CompareString(Strings.Left(StrRecv, 1), ":", false) == 0)
			{
				if (length >= 15)
				{
					dataPart = Strings.Mid(StrRecv, 8, checked(length - 11));
					width = 4;
					length = Strings.Len(dataPart);
					if (length % width == 0)
					{
						result = length / width;
					}
				}
			}
			else if (length >= 15)
			{
				// The 8-character width here comes from "!" and "#" only, while GetNData's n > 0
				// path also gives "c" and "d" width 8.
				dataPart = Strings.Mid(StrRecv, 9, checked(length - 11));
				string command = Strings.Mid(StrRecv, 4, 1);
                switch (command) {
                case " ":
                case "\"":
                case "`":
                case "a":
                case "b":
                case "$":
                    width = 4;
                    break;
                case "!":
                case "#":
                    width = 8;
                    break;
                default:
                    return result;
                }
                length = Strings.Len(dataPart);
                if (length % width == 0) {
                    result = length / width;
                }
            }
            return result;
        }

		/// <summary>
		/// The value is clamped to 0..3 before the cast, so out-of-range input becomes the nearest
		/// end value.
		/// </summary>
		public int SelectProtocol
		{
			get
			{
				return (int)Settings.Comm.Protocol;
			}
			set
			{
				Settings.Comm.Protocol = (Header.PRC)Math.Max(0, Math.Min(3, value));
			}
		}

		/// <summary>
		/// Example: 500 is stored as 300 and -5 as 0.
		/// </summary>
		public int Sendwait
		{
			get
			{
				return Settings.Comm.Sendwait;
			}
			set
			{
				Settings.Comm.Sendwait = Math.Max(0, Math.Min(300, value));
			}
		}

		/// <summary>
		/// Bit 4096 decides whether errors are raised through ComEvent and whether PortOpen stops
		/// on a failed setting check. It is part of the static ComStat, so it is shared by every
		/// instance.
		/// </summary>
		public bool ComMsgCheck
		{
			get
			{
				return (Header.ComStat & 4096) == 4096;
			}
			set
			{
				if (value)
				{
					Header.ComStat |= 4096;
				}
				else
				{
					Header.ComStat &= ~4096;
				}
			}
		}

		/// <summary>
		/// When bit 4 is set, Sendcomm's waits no longer call ProcessUIEvents, while PortClose's
		/// drain still does. The bit is static and applies to every instance.
		/// </summary>
		public bool EventsCheck
		{
			get
			{
				return (Header.ComStat & 4) == 4;
			}
			set
			{
				if (value)
				{
					Header.ComStat |= 4;
				}
				else
				{
					Header.ComStat &= ~4;
				}
			}
		}
	}
}
