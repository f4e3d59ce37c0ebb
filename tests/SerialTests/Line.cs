using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using VelneRa;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SerialTests
{
    /// <summary>
    /// Two socat pseudo-terminal pairs: on the first the controller stand-in answers,
    /// the second is left to the test itself as the device end.
    /// </summary>
    public sealed class Line : IDisposable
    {
        /// <summary>
        /// Each fixture gets its own temporary directory, and every pty link is created inside it.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("serial").FullName;
        private readonly Process[] _processes;

        public string App => Path.Combine(_dir, "ttyApp");
        public string BareApp => Path.Combine(_dir, "ttyApp2");
        public string BareDevice => Path.Combine(_dir, "ttyDev2");

        public Line()
        {
            Process socat = Start("socat", Pair("ttyApp", "ttyDev"));
            Process bare = Start("socat", Pair("ttyApp2", "ttyDev2"));
            WaitFor(Path.Combine(_dir, "ttyDev"));
            WaitFor(BareDevice);
            string standIn = typeof(ControllerStandIn.Controller).Assembly.Location;
            Process device = Start("dotnet", "\"" + standIn + "\" " + Path.Combine(_dir, "ttyDev"));
            Thread.Sleep(1500);
            _processes = new[] { device, socat, bare };
        }

        /// <summary>An STDComm set as 003 sets it, on a pty: 8N1, 9600, TimeOut 500 ms, opened.</summary>
        public STDComm Open(string port, int protocol)
        {
            STDComm com = new STDComm();
            com.Port = port;
            com.SelectProtocol = protocol;
            com.BaudRate = "9600";
            com.DataBit = "8";
            com.Parity = RJCP.IO.Ports.Parity.None;
            com.TimeOut = 500;
            com.PortClose();
            Xunit.Assert.True(com.PortOpen());
            com.RecvBufClear();
            com.SendBufClear();
            com.EventsCheck = false;
            return com;
        }

        /// <summary>
        /// Builds the socat arguments: two raw pty addresses without echo, each linked under the
        /// temporary directory under the given name.
        /// </summary>
        private string Pair(string a, string b) =>
            $"pty,raw,echo=0,link={Path.Combine(_dir, a)} pty,raw,echo=0,link={Path.Combine(_dir, b)}";

        private static Process Start(string file, string args) =>
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true });

        private static void WaitFor(string path)
        {
            // Polls at most 100 times, 50 ms apart (about 5 s). If the file never appears, the
            // loop simply ends and no error is raised.
            for (int i = 0; i < 100 && !File.Exists(path); i++)
            {
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            foreach (Process p in _processes)
            {
                Process.GetProcessById(p.Id).Kill();
                p.WaitForExit();
            }
            // The recursive delete also removes the pty links socat left in the directory.
            Directory.Delete(_dir, true);
        }
    }
}
