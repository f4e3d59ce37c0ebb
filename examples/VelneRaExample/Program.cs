// The library's example: opens a serial line through VelneRa.STDComm and, for each protocol,
// writes register 0010H, reads it back and prints the reply and GetNData.
// Usage: VelneRaExample <device path>   (see README: a controller, or the stand-in on a socat pty pair)
using System;
using VelneRa;

internal static class Program
{
    private static void Main(string[] args)
    {
        // protocol, station, sub, write command, write item, write data, read command, read item, datanum
        string[][] steps =
        {
            new[] { "0", "!", " ", "P", "0010", "1234", " ", "0010", "" },
            new[] { "1", "01", "", "WD", "0001600016", "3412", "RD", "0001600016", "" },
            new[] { "2", "01", "", "06", "0010", "5678", "03", "0010", "0001" },
            new[] { "3", "01", "", "06", "0010", "9ABC", "03", "0010", "0001" },
        };
        STDComm com = new STDComm();
        com.Port = args[0];
        com.BaudRate = "9600";
        com.DataBit = "8";
        com.Parity = RJCP.IO.Ports.Parity.None;
        com.TimeOut = 500;
        foreach (string[] s in steps)
        {
            com.SelectProtocol = int.Parse(s[0]);
            com.PortClose();
            if (!com.PortOpen())
            {
                Console.WriteLine("cannot open " + args[0]);
                return;
            }
            com.RecvBufClear();
            com.SendBufClear();
            com.EventsCheck = false;
            com.RWcomm(s[1], s[2], s[3], s[4], s[5], 2, s[8]);
            string reply = com.RWcomm(s[1], s[2], s[6], s[7], "", 2, s[8]);
            Console.WriteLine("protocol " + s[0] + ": wrote " + s[5] + ", reply " + Visible(com.OutputBuffer) + ", GetNData(1) = " + (reply == null ? "(no reply)" : com.GetNData(null, 1)));
        }
        com.PortClose();
    }

    private static string Visible(string text)
    {
        if (text == null)
        {
            return "(none)";
        }
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char c in text)
        {
            sb.Append(c < ' ' ? "<" + ((int)c).ToString("X2") + ">" : c.ToString());
        }
        return sb.ToString();
    }
}
