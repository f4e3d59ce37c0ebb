using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using VelneRa;
using Xunit;

namespace SerialTests
{
    public class STDCommTests : IClassFixture<Line>
    {
        private readonly Line _line;

        public STDCommTests(Line line)
        {
            _line = line;
        }

        /// <summary>
        /// Each row writes one word with the protocol's write command and reads it back with its
        /// read command. For protocol 1, data "3412" is expected back as "1234"; protocols 2 and 3
        /// return the word unchanged.
        /// </summary>
        [Theory]
        [InlineData(0, "!", " ", "P", "0010", "1234", " ", "0010", "", "1234")]
        [InlineData(1, "01", "", "WD", "0001600016", "3412", "RD", "0001600016", "", "1234")]
        [InlineData(2, "01", "", "06", "0010", "5678", "03", "0010", "0001", "5678")]
        [InlineData(3, "01", "", "06", "0010", "9ABC", "03", "0010", "0001", "9ABC")]
        public void WriteThenReadBackGivesTheWrittenWord(int protocol, string station, string sub, string write, string writeItem, string data, string read, string readItem, string datanum, string expected)
        {
            STDComm com = _line.Open(_line.App, protocol);
            Assert.NotNull(com.RWcomm(station, sub, write, writeItem, data, 2, datanum));
            Assert.NotNull(com.RWcomm(station, sub, read, readItem, "", 2, datanum));
            // A null frame makes GetNData read the last reply; the second argument picks the word,
            // counted from 1.
            Assert.Equal(expected, com.GetNData(null, 1));
            com.PortClose();
        }

        [Fact]
        public void RtuBlockWriteAndReadKeepTheFramesAsHexText()
        {
            STDComm com = _line.Open(_line.App, 3);
            // A block write with function 10 of two registers, given with byte count "04". The
            // sent request is kept in InputBuffer as hex text, with the Mkchecksum4 value
            // appended.
            com.RWcomm("02", "", "10", "0020", "11112222", 2, "0002", "04");
            Assert.Equal("0210002000020411112222" + Header.Mkchecksum4("0210002000020411112222"), com.InputBuffer);
            com.RWcomm("02", "", "03", "0020", "", 2, "0002");
            // OutputBuffer holds the reply: station 02, function 03 and byte count 04, followed by
            // the data words.
            Assert.StartsWith("0203041111222", com.OutputBuffer);
            // n = 2 picks the second data word; with no arguments, all the data words of the last
            // reply come back.
            Assert.Equal("2222", com.GetNData(null, 2));
            Assert.Equal("11112222", com.GetNData());
            com.PortClose();
        }

        [Fact]
        public void ReplyWithABadChecksumGivesEsc()
        {
            STDComm com = _line.Open(_line.BareApp, 2);
            // The test acts as the device, so it controls the reply bytes. This Modbus-style ASCII
            // frame ends with a checksum that the exchange rejects, and the call returns ESC.
            string reply = Answered(() => com.RWcomm("01", "", "03", "0010", "", 1, "0001"), ":01030212AB3E\r\n");
            Assert.Equal("\u001B", reply);
            com.PortClose();
        }

        [Fact]
        public void ReplyArrivingInTwoChunksIsJoined()
        {
            STDComm com = _line.Open(_line.BareApp, 0);
            string body = "!  0010ABCD";
            // The reply is sent as ACK plus the first five characters, then the rest with checksum
            // and ETX 30 ms later. The exchange must return them as one frame.
            string reply = Answered(() => com.RWcomm("!", " ", " ", "0010", "", 1), "\u0006" + body.Substring(0, 5), body.Substring(5) + Header.Mkchecksum(body) + "\u0003");
            Assert.Equal("\u0006" + body + Header.Mkchecksum(body) + "\u0003", reply);
            Assert.Equal("ABCD", com.GetNData(null, 1));
            com.PortClose();
        }

        [Fact]
        public void NoReplyGivesNullAfterEveryRetry()
        {
            STDComm com = _line.Open(_line.BareApp, 2);
            Stopwatch watch = Stopwatch.StartNew();
            // No device answers on the bare pair. With 2 attempts and TimeOut 500 ms, the call
            // must take at least 1000 ms before returning null.
            Assert.Null(com.RWcomm("01", "", "03", "0010", "", 2, "0001"));
            Assert.True(watch.ElapsedMilliseconds >= 2 * 500);
            com.PortClose();
        }

        [Fact]
        public void FlaggedSettingWithComMsgCheckRefusesToOpenAndRaisesComEvent()
        {
            STDComm com = new STDComm();
            ComEventArgs raised = null;
            // The handler keeps the arguments of the last raised event, so the error code can be
            // checked.
            com.ComEvent += (sender, e) => raised = e;
            // The setting is turned off again in finally, so a failing assert does not leave it
            // on.
            com.ComMsgCheck = true;
            try
            {
                com.Port = "/dev/nonexistent";
                Assert.False(com.PortOpen());
                // A port path that does not exist gives error code 3, and a later exchange returns
                // null without an open port.
                Assert.Equal(3, raised.ErrCode);
                Assert.Null(com.RWcomm("01", "", "03", "0010", "", 1, "0001"));
            }
            finally
            {
                com.ComMsgCheck = false;
            }
        }

        [Fact]
        public void HandshakeSettingWithComMsgCheckIsNoFlaggedSetting()
        {
            STDComm com = new STDComm();
            ComEventArgs raised = null;
            com.ComEvent += (sender, e) => raised = e;
            com.ComMsgCheck = true;
            try
            {
                com.Port = "COM1";
                com.Flow = RJCP.IO.Ports.Handshake.None;
                // With port COM1 and handshake None on this host, the open fails with error code 1
                // rather than 3.
                Assert.False(com.PortOpen());
                Assert.Equal(1, raised.ErrCode);
            }
            finally
            {
                com.ComMsgCheck = false;
            }
        }

        /// <summary>
        /// Protocol 1 data comes back with the bytes swapped: "3412" gives "1234", so n = 2 gives
        /// "5678" and n = 0 joins all words. The row with "! !" has 8-digit words. isDataNum counts
        /// data words: three in "000100020003", two in most other rows, and 0 for the RTU frame.
        /// </summary>
        [Theory]
        [InlineData(0, "\u0006!  0010000100020003DE\u0003", 2, "0002", 3)]
        [InlineData(0, "\u0006! !0010000000010000000222\u0003", 2, "00000002", 2)]
        [InlineData(1, "%01$RD3412785655\r", 2, "5678", 2)]
        [InlineData(1, "%01$RD3412785655\r", 0, "12345678", 2)]
        [InlineData(2, ":0103041234567800\r\n", 2, "5678", 2)]
        [InlineData(3, "01030412345678ABCD", 2, "5678", 0)]
        public void GetNDataAndIsDataNumReadTheDataPartOfEachFrameKind(int protocol, string frame, int n, string word, int count)
        {
            STDComm com = new STDComm();
            com.SelectProtocol = protocol;
            Assert.Equal(word, com.GetNData(frame, n));
            Assert.Equal(count, com.isDataNum(frame));
        }

        [Fact]
        public void ChecksumsFollowEachProtocolsRule()
        {
            // Mkchecksum4 and Mkchecksum5 give the same two bytes, A4 and 08, for the same
            // message: one as hex text, the other as raw characters.
            Assert.Equal("A408", Header.Mkchecksum4("0103000A0001"));
            Assert.Equal("C5CD", Header.Mkchecksum4("01030000000A"));
            // The LRC is the two's complement of the byte sum: 01+03+00+0A+00+01 = 0x0F, giving
            // F1.
            Assert.Equal("F1", Header.Mkchecksum3("0103000A0001"));
            Assert.Equal("55", Header.Mkchecksum2("%01#RDD0001600016"));
            Assert.Equal("DE", Header.Mkchecksum("!  0010"));
            Assert.Equal("\u00A4\u0008", Header.Mkchecksum5("\u0001\u0003\u0000\u000A\u0000\u0001"));
        }

        /// <summary>Runs the exchange while this test, as the device, answers with the given chunks 30 ms apart.</summary>
        private string Answered(Func<string> exchange, params string[] chunks)
        {
            using SerialPort device = new SerialPort(_line.BareDevice, 9600, Parity.None, 8, StopBits.One);
            // Stale input on the device end is dropped before the exchange starts.
            device.Open();
            device.DiscardInBuffer();
            // The exchange runs on another task, because it blocks until the reply that this
            // method sends arrives.
            Task<string> app = Task.Run(exchange);
            // Waits until request bytes reach the device, or until the exchange has already ended.
            while (device.BytesToRead == 0 && !app.IsCompleted)
            {
                Thread.Sleep(5);
            }
            // The extra 20 ms lets the rest of the request arrive, so that discarding it leaves
            // nothing behind.
            Thread.Sleep(20);
            device.DiscardInBuffer();
            foreach (string chunk in chunks)
            {
                // Latin-1 maps each character to one byte, so control characters such as ACK and
                // ETX go out unchanged.
                byte[] bytes = Encoding.Latin1.GetBytes(chunk);
                device.Write(bytes, 0, bytes.Length);
                Thread.Sleep(30);
            }
            // Result blocks until the exchange finishes and returns what RWcomm gave back.
            return app.Result;
        }
    }
}
