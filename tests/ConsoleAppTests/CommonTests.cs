using ConsoleApp;
using Xunit;

namespace ConsoleAppTests
{
    public class CommonTests
    {
        [Fact]
        public void DictionaryKeysArePaddedAsTheTablesExpect()
        {
            // The number is padded to at least two digits and never cut (123 stays), the item is
            // left-padded with zeros to five characters, and a null item gives an empty key.
            // GetDicKeySIF leaves the number unpadded.
            Assert.Equal("03:012CH", Common.GetDicKey(3, "12CH"));
            Assert.Equal("123:0020H", Common.GetDicKey(123, "0020H"));
            Assert.Equal("", Common.GetDicKey(3, null!));
            Assert.Equal("ACS2:0020H", Common.GetBaseDicKey("ACS2", "20H"));
            Assert.Equal("01:02:03:04:05", Common.GetDicKey_InsGroupBranchRowCol(1, 2, 3, 4, 5));
            Assert.Equal("04:00", Common.GetDicKey_GrBr(4, 0));
            Assert.Equal(Common.GetDicKey_GrBrRow(1, 2, 3), Common.GetDicKey_GrBrCol(1, 2, 3));
            Assert.Equal("3:012CH", Common.GetDicKeySIF(3, "12CH"));
        }

        [Theory]
        [InlineData("42", 42)]
        [InlineData("3.7", -1)]
        [InlineData("3000000000", -1)]
        [InlineData(null, -1)]
        public void ToIntFallsBackToTheDefault(string? text, int expected)
        {
            // A decimal text and a value past the int range both give the default rather than
            // rounding or throwing.
            Assert.Equal(expected, new Common().ToInt(text, -1));
        }
    }
}
