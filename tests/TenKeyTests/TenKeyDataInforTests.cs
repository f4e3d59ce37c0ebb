/*
 * Tests TenKeyDataInfor's value rules. DecimalPoint rebuilds the format string and scales the
 * display texts of the current value and both limits. Text is parsed with a fallback to zero. The
 * range check takes both the typed text and its value scaled to an integer and tests them against
 * integer limits. Culture is fixed to invariant in the constructor, which runs before each test.
 */
using System.Globalization;
using TenKeyLibrary.TenKey;
using Xunit;

namespace TenKeyTests
{
    /// <summary>
    /// Value rules of the keypad: format per decimal count, scaled display text, parsing and range check.
    /// </summary>
    public class TenKeyDataInforTests
    {
        public TenKeyDataInforTests()
        {
            // The display texts and parsing follow the current culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void NewKeypadDataIsDecimalWithoutDecimals()
        {
            var info = new TenKeyDataInfor();

            Assert.Equal(EDispMode.DEC, info.DispMpde);
            Assert.Equal("{0:0}", info.StringFormat);
        }

        [Theory]
        [InlineData(0, "{0:0}")]
        [InlineData(1, "{0:0.0}")]
        [InlineData(2, "{0:0.00}")]
        [InlineData(4, "{0:0.0000}")]
        public void DecimalPointRebuildsFormat(byte decimalPoint, string expected)
        {
            // Starting from 3 decimals shows that the format is rebuilt on every change, not only
            // set once.
            var info = new TenKeyDataInfor { DecimalPoint = 3 };

            info.DecimalPoint = decimalPoint;

            Assert.Equal(expected, info.StringFormat);
        }

        [Theory]
        [InlineData(1234, 0, "1234")]
        [InlineData(1234, 2, "12.34")]
        [InlineData(-50, 1, "-5.0")]
        [InlineData(7, 3, "0.007")]
        [InlineData(1234, 5, "")]
        public void DisplayTextIsScaledByDecimalPoint(double value, byte decimalPoint, string expected)
        {
            // All three values get the same number, so each AsString method is checked against one
            // expected text. For example, 1234 with 2 decimals becomes 1234 / 100 = 12.34, and 7
            // with 3 decimals becomes 0.007.
            var info = new TenKeyDataInfor { CurrentValue = value, LowLimit = value, HighLimit = value, DecimalPoint = decimalPoint };

            Assert.Equal(expected, info.CurrentValueAsString());
            Assert.Equal(expected, info.LowLimitAsString());
            Assert.Equal(expected, info.HighLimitAsString());
        }

        [Theory]
        [InlineData("12.5", 12.5)]
        [InlineData("-3", -3)]
        [InlineData("abc", 0)]
        [InlineData("", 0)]
        public void MakeValueParsesOrGivesZero(string text, double expected)
        {
            Assert.Equal(expected, new TenKeyDataInfor().MakeValue(text));
        }

        [Theory]
        [InlineData("12.34", 1234, true)]
        [InlineData(" 20.00 ", 2000, true)]
        [InlineData("-1.00", -100, true)]
        [InlineData("12.", 1200, true)]
        [InlineData("12.345", 1234.5, false)]
        [InlineData("20.01", 2001, false)]
        [InlineData("-1.01", -101, false)]
        public void CheckRangeTestsLimitsAndDecimals(string text, double value, bool expected)
        {
            // Limits -100 and 2000 with 2 decimals stand for -1.00 to 20.00. The second argument
            // is the typed text times 100.
            var info = new TenKeyDataInfor { LowLimit = -100, HighLimit = 2000, DecimalPoint = 2 };

            // Surrounding spaces and a trailing point pass. "12.345" fails for its third decimal
            // even though its value lies within the limits. 20.01 and -1.01 lie just outside the
            // limits.
            Assert.Equal(expected, info.CheckRange(text, value));
        }
    }
}
