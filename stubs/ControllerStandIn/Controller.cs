// Stand-in for the process controllers on the serial line (the real ones are a device and are not
// rebuilt here). It opens one end of a pseudo-terminal pair (socat), 8N1, takes each request frame
// when the line falls idle, tells its protocol by its shape and answers from a register map it keeps:
// reads return what was written, writes store. Frames, checksums and replies are those of
// VelneRa.STDComm: 0 STX/ETX (ACK/NAK), 1 '%' frames, 2 Modbus ASCII, 3 Modbus RTU.
// Usage: ControllerStandIn <device path> [ACS2.dat]: with the program's item table, every register
// starts at that table's default value (column 12), as a controller fresh from the factory would, and a
// write to a word the table marks read-only ("R", column 6) is acknowledged and leaves the word as it
// was, as a controller takes such a write as a command.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Threading;
using VelneRa;

namespace ControllerStandIn
{
    public static class Controller
    {
        private const char STX = '\u0002', ETX = '\u0003', ACK = '\u0006', NAK = '\u0015';

        private static readonly Dictionary<int, int> Registers = new Dictionary<int, int>();

        private static readonly HashSet<int> ReadOnly = new HashSet<int>();

        public static void Main(string[] args)
        {
            using SerialPort port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.One);
            if (args.Length > 1)
            {
                foreach (string line in System.IO.File.ReadAllLines(args[1]))
                {
                    string[] fields = line.Split(',');
                    int address = Convert.ToInt32(fields[0].TrimEnd('H'), 16);
                    Registers[address] = (int)(long.Parse(fields[12]) & 0xFFFF);
                    if (fields[6] == "R")
                    {
                        ReadOnly.Add(address);
                    }
                }
            }
            port.Encoding = Encoding.Latin1;
            port.Open();
            StringBuilder frame = new StringBuilder();
            Stopwatch idle = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    int count = port.BytesToRead;
                    if (count > 0)
                    {
                        byte[] bytes = new byte[count];
                        count = port.Read(bytes, 0, count);
                        frame.Append(Encoding.Latin1.GetString(bytes, 0, count));
                        idle.Restart();
                    }
                    else if (frame.Length > 0 && idle.ElapsedMilliseconds > 20)
                    {
                        string reply = Answer(frame.ToString());
                        frame.Clear();
                        if (reply != null)
                        {
                            byte[] bytes = Encoding.Latin1.GetBytes(reply);
                            port.Write(bytes, 0, bytes.Length);
                        }
                    }
                    Thread.Sleep(2);
                }
                catch (Exception)
                {
                    frame.Clear();
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>The reply to one request frame, or null when it is no frame this controller takes.</summary>
        public static string Answer(string req)
        {
            if (req.StartsWith("%") && req.EndsWith("\r"))
            {
                return AnswerMew(req);
            }
            if (req.StartsWith(":") && req.EndsWith("\r\n"))
            {
                return AnswerAscii(req);
            }
            if (req.Length >= 4 && Header.Mkchecksum5(req.Substring(0, req.Length - 2)) == req.Substring(req.Length - 2))
            {
                return AnswerRtu(req);
            }
            if (req.Length >= 10 && req[0] == STX && req[req.Length - 1] == ETX
                && Header.Mkchecksum(req.Substring(1, req.Length - 4)) == req.Substring(req.Length - 3, 2))
            {
                return AnswerStx(req);
            }
            return null;
        }

        private static string Word(int address) => Registers.TryGetValue(address, out int v) ? v.ToString("X4") : "0000";

        private static void Store(int address, string hex)
        {
            if (!ReadOnly.Contains(address))
            {
                Registers[address] = Convert.ToInt32(hex, 16);
            }
        }

        // STX a s c iiii [nnnn | data] cs ETX; ' ' read, '$' block read (nnnn words), 'P' write, 'T' block write.
        private static string AnswerStx(string req)
        {
            string head = req.Substring(1, 7);
            string rest = req.Substring(8, req.Length - 11);
            char cmd = head[2];
            int address = Convert.ToInt32(head.Substring(3, 4), 16);
            string body;
            if (cmd == ' ' || cmd == '$')
            {
                int n = cmd == '$' ? Convert.ToInt32(rest, 16) : 1;
                StringBuilder data = new StringBuilder();
                for (int i = 0; i < n; i++)
                {
                    data.Append(Word(address + i));
                }
                body = head + data;
            }
            else if (cmd == 'P' || cmd == 'T')
            {
                for (int i = 0; i * 4 < rest.Length; i++)
                {
                    Store(address + i, rest.Substring(i * 4, 4));
                }
                body = head;
            }
            else
            {
                body = head.Substring(0, 1) + "1";
                return NAK + body + Header.Mkchecksum(body) + ETX;
            }
            return ACK + body + Header.Mkchecksum(body) + ETX;
        }

        // %AA#RDD sssss eeeee BCC CR / %AA#WDD sssss eeeee words BCC CR; words low byte first.
        private static string AnswerMew(string req)
        {
            string station = req.Substring(1, 2);
            string cmd = req.Substring(4, 2);
            int start = int.Parse(req.Substring(7, 5));
            int end = int.Parse(req.Substring(12, 5));
            string reply = "%" + station + "$" + cmd;
            if (cmd == "RD")
            {
                for (int a = start; a <= end; a++)
                {
                    string w = Word(a);
                    reply += w.Substring(2, 2) + w.Substring(0, 2);
                }
            }
            else
            {
                string data = req.Substring(17, req.Length - 20);
                for (int a = start; a <= end; a++)
                {
                    string w = data.Substring((a - start) * 4, 4);
                    Store(a, w.Substring(2, 2) + w.Substring(0, 2));
                }
            }
            return reply + Header.Mkchecksum2(reply) + "\r";
        }

        // :AA FF ... LRC CRLF, read 03/04, write 06, write multiple 10.
        private static string AnswerAscii(string req)
        {
            string body = req.Substring(1, req.Length - 5);
            string reply = Modbus(body);
            return reply == null ? null : ":" + reply + Header.Mkchecksum3(reply) + "\r\n";
        }

        // The same requests as bytes with a CRC, low byte first.
        private static string AnswerRtu(string req)
        {
            StringBuilder hex = new StringBuilder();
            foreach (char c in req.Substring(0, req.Length - 2))
            {
                hex.Append(((int)c).ToString("X2"));
            }
            string reply = Modbus(hex.ToString());
            if (reply == null)
            {
                return null;
            }
            StringBuilder bytes = new StringBuilder();
            for (int i = 0; i < reply.Length; i += 2)
            {
                bytes.Append((char)Convert.ToInt32(reply.Substring(i, 2), 16));
            }
            return bytes + Header.Mkchecksum5(bytes.ToString());
        }

        /// <summary>A Modbus request body in hex text (station, function, fields) to its reply body.</summary>
        private static string Modbus(string body)
        {
            string station = body.Substring(0, 2);
            string function = body.Substring(2, 2);
            int address = Convert.ToInt32(body.Substring(4, 4), 16);
            switch (function)
            {
                case "03":
                case "04":
                    int n = Convert.ToInt32(body.Substring(8, 4), 16);
                    StringBuilder data = new StringBuilder();
                    for (int i = 0; i < n; i++)
                    {
                        data.Append(Word(address + i));
                    }
                    return station + function + (n * 2).ToString("X2") + data;
                case "06":
                    Store(address, body.Substring(8, 4));
                    return body;
                case "10":
                    int words = Convert.ToInt32(body.Substring(8, 4), 16);
                    for (int i = 0; i < words; i++)
                    {
                        Store(address + i, body.Substring(14 + i * 4, 4));
                    }
                    return body.Substring(0, 12);
                case "08":
                    return body;
                default:
                    return station + (Convert.ToInt32(function, 16) | 0x80).ToString("X2") + "01";
            }
        }
    }
}
