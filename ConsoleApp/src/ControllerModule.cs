using System.Windows;

namespace ConsoleApp
{
    /// <summary>
    /// Value 0 is the default PID type.
    /// </summary>
    public enum ControlPIDType
    {
        _2_DOF_PID = 0, //2自由度PID(Default)
        _Fast_PID,      //速型PID
        _Slow_PID,      //遅型PID
        _Gap_PID        //ギャップ調整付PID
    }
    public enum HEATERTYPE1
    {
        _None = 0,
        _1Phase = 1,
        /// <summary>
        /// Values match the phase count, 1 or 3.
        /// </summary>
        _3Phase = 3
    }

    public enum HEATERTYPE2
    {
        _None = 0,
        _20A = 1,
        _100A = 2
    }
    public enum INPUTTYPE
    {
        _M = 0,
        _A = 1,
        _V = 2
    }
    /// <summary>
    /// Output type of an output option; _No (none) first, what Output2Type reads until GetOption runs.
    /// </summary>
    public enum OUTTYPE
    {
        _No = 0,
        _Relay,
        _SSR,
        _mA420,
        _mA020A,
        _DC01V,
        _DC05V,
        _DC15V,
        _DC010V,
        _OpenCollector
    }
    public enum TRANSMISSION
    {
    }
    /// <summary>
    /// Allowed lower and upper limit and decimal places of one setting (GetRange).
    /// </summary>
    public struct RANGE
    {
        public long Upper;
        public long Lower;
        public ushort Digit;
    }
    /// <summary>
    /// Values of the temperature unit setting; 0 is °C.
    /// </summary>
    public static class Temp_Unit
    {
        public const ushort _C = 0;
    }
    /// <summary>
    /// Values of the decimal point setting; 0 is no decimal place.
    /// </summary>
    public static class DecimalPoint
    {
        public const ushort _xxxx = 0;
    }
}
