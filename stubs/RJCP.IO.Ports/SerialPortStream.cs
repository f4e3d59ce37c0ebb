// Stand-in for RJCP.IO.Ports (the RJCP.SerialPortStream package is not served here).
// It holds only the members that VelneRa.STDComm and ConsoleApp call and hands every one on to
// System.IO.Ports.SerialPort; the enums keep their own values and are mapped, not cast.
using System;
using System.Text;

namespace RJCP.IO.Ports
{
    public enum Parity { None = 0, Odd = 1, Even = 2, Mark = 3, Space = 4 }

    public enum StopBits { One = 0, One5 = 1, Two = 2 }

    [Flags]
    public enum Handshake { None = 0, XOn = 1, Rts = 2, RtsXOn = 3, Dtr = 4 }

    public class SerialDataReceivedEventArgs : EventArgs { }

    /// <summary>
    /// Not a Stream here, unlike RJCP's class, which derives from Stream.
    /// </summary>
    public class SerialPortStream : IDisposable
    {
        private readonly System.IO.Ports.SerialPort _port = new System.IO.Ports.SerialPort();

        public SerialPortStream() { }

        public SerialPortStream(string port) { _port.PortName = port; }

        public string PortName { get => _port.PortName; set => _port.PortName = value; }
        public int BaudRate { get => _port.BaudRate; set => _port.BaudRate = value; }
        public int DataBits { get => _port.DataBits; set => _port.DataBits = value; }
        public int ReadBufferSize { get => _port.ReadBufferSize; set => _port.ReadBufferSize = value; }
        public int WriteBufferSize { get => _port.WriteBufferSize; set => _port.WriteBufferSize = value; }
        public int ReceivedBytesThreshold { get => _port.ReceivedBytesThreshold; set => _port.ReceivedBytesThreshold = value; }
        public int WriteTimeout { get => _port.WriteTimeout; set => _port.WriteTimeout = value; }
        public Encoding Encoding { get => _port.Encoding; set => _port.Encoding = value; }
        /// <summary>
        /// Read-only here. In RJCP, RtsEnable and DtrEnable can also be set.
        /// </summary>
        public bool RtsEnable => _port.RtsEnable;
        public bool DtrEnable => _port.DtrEnable;
        public bool IsOpen => _port.IsOpen;
        public int BytesToRead => _port.BytesToRead;
        public int BytesToWrite => _port.BytesToWrite;

        public Parity Parity
        {
            get
            {
                switch (_port.Parity)
                {
                    case System.IO.Ports.Parity.Odd: return Parity.Odd;
                    case System.IO.Ports.Parity.Even: return Parity.Even;
                    case System.IO.Ports.Parity.Mark: return Parity.Mark;
                    case System.IO.Ports.Parity.Space: return Parity.Space;
                    default: return Parity.None;
                }
            }
            set
            {
                switch (value)
                {
                    case Parity.Odd: _port.Parity = System.IO.Ports.Parity.Odd; break;
                    case Parity.Even: _port.Parity = System.IO.Ports.Parity.Even; break;
                    case Parity.Mark: _port.Parity = System.IO.Ports.Parity.Mark; break;
                    case Parity.Space: _port.Parity = System.IO.Ports.Parity.Space; break;
                    default: _port.Parity = System.IO.Ports.Parity.None; break;
                }
            }
        }

        public StopBits StopBits
        {
            get
            {
                switch (_port.StopBits)
                {
                    case System.IO.Ports.StopBits.OnePointFive: return StopBits.One5;
                    case System.IO.Ports.StopBits.Two: return StopBits.Two;
                    default: return StopBits.One;
                }
            }
            set
            {
                switch (value)
                {
                    case StopBits.One5: _port.StopBits = System.IO.Ports.StopBits.OnePointFive; break;
                    case StopBits.Two: _port.StopBits = System.IO.Ports.StopBits.Two; break;
                    default: _port.StopBits = System.IO.Ports.StopBits.One; break;
                }
            }
        }

        public Handshake Handshake
        {
            get
            {
                switch (_port.Handshake)
                {
                    case System.IO.Ports.Handshake.XOnXOff: return Handshake.XOn;
                    case System.IO.Ports.Handshake.RequestToSend: return Handshake.Rts;
                    case System.IO.Ports.Handshake.RequestToSendXOnXOff: return Handshake.RtsXOn;
                    default: return Handshake.None;
                }
            }
            set
            {
                switch (value)
                {
                    case Handshake.XOn: _port.Handshake = System.IO.Ports.Handshake.XOnXOff; break;
                    case Handshake.Rts: _port.Handshake = System.IO.Ports.Handshake.RequestToSend; break;
                    case Handshake.RtsXOn: _port.Handshake = System.IO.Ports.Handshake.RequestToSendXOnXOff; break;
                    // Dtr, and any combination not listed, sets no handshake here, whereas RJCP
                    // drives DTR/DSR flow control for it.
                    default: _port.Handshake = System.IO.Ports.Handshake.None; break;
                }
            }
        }

        public string[] GetPortNames() => System.IO.Ports.SerialPort.GetPortNames();

        public void Open() => _port.Open();
        public void Close() => _port.Close();
        public void Dispose() => _port.Dispose();
        public void DiscardInBuffer() => _port.DiscardInBuffer();
        public void DiscardOutBuffer() => _port.DiscardOutBuffer();
        public int Read(byte[] buffer, int offset, int count) => _port.Read(buffer, offset, count);
        public void Write(byte[] buffer, int offset, int count) => _port.Write(buffer, offset, count);
    }
}
