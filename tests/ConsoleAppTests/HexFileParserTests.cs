using ConsoleApp;
using Xunit;

namespace ConsoleAppTests
{
    public class HexFileParserTests
    {
        private static HexFileParser Parse(params string[] lines)
        {
            var hex = new HexFileParser();
            for (int i = 0; i < lines.Length; i++) hex.parseLine(i, lines[i]);
            return hex;
        }

        [Fact]
        public void DataRecordsTakeTheBaseAddress()
        {
            // The lowercase record is accepted and its data is stored in uppercase. The type 04
            // record sets a base of 0x0001 << 16, so 0x8090 becomes 0x18090. The type 02 record
            // replaces that base with 0x1000 * 16, so 0x0010 becomes 0x10010.
            HexFileParser hex = Parse(
                ":10808000101112131415161718191A1B1C1D1E1F78",
                ":03809000abcdef86",
                ":020000040001F9",
                ":03809000ABCDEF86",
                ":020000021000EC",
                ":020010000102EB",
                ":00000001FF",
                ":03809000ABCDEF86");
            Assert.Empty(hex.ParseErrorInfo);
            Assert.Equal(4, hex.HexData.Count);   // nothing after the end record
            Assert.Equal((0x8080, 16, "101112131415161718191A1B1C1D1E1F"), (hex.HexData[0].Offset, hex.HexData[0].Size, hex.HexData[0].Data));
            Assert.Equal((0x8090, 3, "ABCDEF"), (hex.HexData[1].Offset, hex.HexData[1].Size, hex.HexData[1].Data));
            Assert.Equal(0x18090, hex.HexData[2].Offset);   // extended linear address 0001
            Assert.Equal(0x10010, hex.HexData[3].Offset);   // extended segment address 1000
        }

        /// <summary>
        /// The rows are a checksum off by one, a missing colon, a byte count of 4 with only 3 data
        /// bytes, a non-hex digit, and the unknown record type 09.
        /// </summary>
        [Theory]
        [InlineData(":03809000ABCDEF87", HexParseError.CheckSum)]
        [InlineData("03809000ABCDEF86", HexParseError.Format)]
        [InlineData(":04809000ABCDEF85", HexParseError.Format)]
        [InlineData(":03809000ABCDXF86", HexParseError.Format)]
        [InlineData(":00000009F7", HexParseError.Format)]
        public void ABadLineIsReportedAndAddsNoData(string line, HexParseError error)
        {
            // The reported line is the index passed to parseLine, so the second line reports 1.
            HexFileParser hex = Parse(":10808000101112131415161718191A1B1C1D1E1F78", line);
            Assert.Single(hex.HexData);
            HexParseErrorInfo info = Assert.Single(hex.ParseErrorInfo);
            Assert.Equal((1, error), (info.Line, info.Error));
        }

        [Fact]
        public void ClearParseInfoStartsAgain()
        {
            HexFileParser hex = Parse(":020000040001F9", ":03809000ABCDEF87", ":00000001FF");
            // Clearing also drops the extended base and the end-record state: the next record
            // lands at plain 0x8090 and is still taken.
            hex.clearParseInfo();
            Assert.Empty(hex.ParseErrorInfo);
            hex.parseLine(0, ":03809000ABCDEF86");
            Assert.Equal(0x8090, Assert.Single(hex.HexData).Offset);
        }
    }
}
