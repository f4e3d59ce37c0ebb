/*
 * Holds a numeric setting with its title, limits and unit, turns stored values into display text
 * and checks typed text against the limits. DecimalPoint drives the display: setting it rebuilds
 * StringFormat, and the AsString methods divide stored values by 10 to the power DecimalPoint
 * before printing that many decimals.
 */
namespace TenKeyLibrary.TenKey
{
    public class TenKeyDataInfor
    {
        private byte decimalPoint;
        public string Title { get; set; }
        public double  CurrentValue { get; set; }
        public double  LowLimit { get; set;}
        public double HighLimit { get; set;}
        public string Unit { get; set;}
        public EDispMode DispMpde { get; set;}
        public byte DecimalPoint
        {
            get => decimalPoint;
            // Rebuilding here keeps StringFormat in step with DecimalPoint; a later direct
            // assignment to StringFormat breaks that link.
            set
            {
                decimalPoint = value;
                StringFormat = MakeFormat();
            }
        }
        public string StringFormat { get; set; }
        public double NewValue { get; set; }
        public int Tag1 { get; set; }
        public int Tag2 { get; set; }
        public ushort Tag3 { get; set; }
        public string Tag4 { get; set; }
        public TenKeyDataInfor()
        {
            StringFormat = MakeFormat();
        }
        /// <summary>
        /// Example: CurrentValue 1234 with DecimalPoint 2 becomes 12.34 and the text "12.34"; the
        /// outer string.Format gets a string argument, so its numeric format leaves that text
        /// unchanged.
        /// </summary>
        public string CurrentValueAsString()
        {
            return string.Format(StringFormat, MakeText(CurrentValue,DecimalPoint));
        }
        public string LowLimitAsString()
        {
            return string.Format(StringFormat, MakeText(LowLimit, DecimalPoint));
        }
        public string HighLimitAsString()
        {
            return string.Format(StringFormat, MakeText(HighLimit, DecimalPoint));
        }
        private string MakeText(double sValue, short sDigit)
        {
            // The stored double is treated as a count scaled by 10^sDigit, and the float cast can
            // lose precision on large values.
            double fValue = (double)(sValue / System.Math.Pow(10, sDigit));
            return MakeRangeText((float)fValue);
        }
        private string MakeRangeText(float fValue)
        {
            string strBuf = string.Empty;
            // Only 0 to 4 decimals are handled; a larger DecimalPoint gives an empty string.
            switch (DecimalPoint)
            {
                case 0:
                    strBuf = string.Format("{0:F0}", fValue);
                break;
                case 1:
                    strBuf = string.Format("{0:F1}", fValue);
                break;
                case 2:
                    strBuf = string.Format("{0:F2}", fValue);
                break;
                case 3:
                    strBuf = string.Format("{0:F3}", fValue);
                break;
                case 4:
                    strBuf = string.Format("{0:F4}", fValue);
                break;
            }
            return strBuf;
        }
        public double MakeValue(string Value)
        {
            double fValue;
            if (double.TryParse(Value, out fValue))
            {
                return fValue;
            }
            // Unparsable or null text gives 0 rather than an error.
            return 0;
        }
        public bool CheckRange(string strValue, double value)
        {
            strValue = strValue.Trim();
            // The limits are compared with the value as passed, not divided by 10^DecimalPoint.
            if (value < LowLimit) return false;
            if (value > HighLimit) return false;
            // Example: "3.141" with DecimalPoint 2 gives index 1, so digit is 2 and then 5 - 2 = 3
            // decimals, which fails; text without a dot gives -1 + 1 = 0 and passes.
            int digit = strValue.IndexOf(".");
            digit++;
            if (digit > 0)
            {
                digit = strValue.Length - digit;
            }
            if (digit > DecimalPoint) return false;
            return true;
        }
        public string MakeFormat()
        {
            string str = "{0:0";
            if (DecimalPoint > 0)
            {
                str += ".";
                for (var i = 0; i < DecimalPoint; i++)
                {
                    str += "0";
                }
            }
            str += "}";
            return str;
        }
    }
}
