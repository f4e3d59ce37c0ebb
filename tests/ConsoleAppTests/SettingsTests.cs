using System;
using System.Collections.Generic;
using System.IO;
using ConsoleApp;
using Xunit;

namespace ConsoleAppTests
{
    /// <summary>
    /// Settings go to ApplicationData, which on Linux is $XDG_CONFIG_HOME: each test points it at its own
    /// temporary folder (the tests of this class run one after another).
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh empty folder and
        /// no file carries over between tests.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ACS201_Test_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous value is kept so that Dispose can restore it for the rest of the process.
        /// </summary>
        private readonly string? _old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SettingsTests()
        {
            Directory.CreateDirectory(_dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _old);
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void WithoutAFileTheDefaultsStandAndTheFlagIsSet()
        {
            // No System.xml exists yet, so the read yields null. SystemXML then falls back to
            // these defaults and raises the init flag.
            Assert.Null(Common.XMLRead("System.xml", typeof(SystemXML.SystemParamater)));
            var sys = new SystemXML();
            Assert.True(sys.bInitSystemFileFlag);
            SystemXML.SystemParamater p = sys.Paramater!;
            Assert.Equal(("COM1", "38400", "Modbus RTU", "8 odd", "1"), (p.CommPort, p.CommSpeed, p.CommProtocol, p.CommDatabitParity, p.CommStopbit));
            Assert.Equal((1, 1), (p.CommNo, p.DisplayNumber));
            // PasswordEnable holds the hash of the text, not a bool.
            Assert.Equal(API.HashPassword("False"), p.PasswordEnable);
            Assert.Empty(p.InstrumentNoList);
            Assert.Empty(p.InstrumentDisplayNoList);
        }

        [Fact]
        public void SettingsWrittenAreReadBack()
        {
            var sys = new SystemXML();
            sys.Paramater!.CommPort = "COM7";
            sys.Paramater.CommNo = 5;
            sys.Paramater.InstrumentNoList.AddRange(new ushort[] { 1, 3 });
            sys.Paramater.PasswordEnable = API.HashPassword("True");
            Assert.True(sys.Write());
            // The file lies two folder levels below the configuration home.
            Assert.True(File.Exists(Path.Combine(_dir, Common.SHINKOLORBEVIO_FOLDER, Common.ConsoleApp_Vxx_FOLDER, "System.xml")));

            var again = new SystemXML();
            // The flag stays down once a file has been read.
            Assert.False(again.bInitSystemFileFlag);
            Assert.Equal(("COM7", 5), (again.Paramater!.CommPort, again.Paramater.CommNo));
            Assert.Equal(new List<ushort> { 1, 3 }, again.Paramater.InstrumentNoList);
            Assert.Equal(API.HashPassword("True"), again.Paramater.PasswordEnable);
        }

        [Fact]
        public void AFileOfAnotherShapeReadsAsNull()
        {
            // A list of strings serialises fine, but reading it as SystemParamater gives null
            // instead of throwing.
            Assert.True(Common.XMLWrite("Other.xml", new List<string> { "x" }));
            Assert.Null(Common.XMLRead("Other.xml", typeof(SystemXML.SystemParamater)));
        }
    }
}
