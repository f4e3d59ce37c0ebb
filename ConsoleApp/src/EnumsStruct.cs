/*
 * Defines integer codes shared across the program: device and hardware-version selectors, node
 * numbers 0 to 11, zero-based channel numbers, and slot indices into per-channel value blocks. The
 * values are plain constants, so code that stores, compares or sends them depends on these exact
 * numbers staying fixed.
 */
namespace ConsoleApp
{
    public enum QTC1Device : int
    {
        _QTC4 = 0,
        _QTC2 = 1,
        _QTCR = 2,
    }

    public enum QTC1_4HardVer : int
    {
        _HardVer00 = 0,
        _HardVer01 = 1,
    }

    public static class NodeName
    {
        public const short _Monitor = 0;
        public const short _Unten = 1;
        public const short _Control = 2;
        public const short _Alarm = 3;
        public const short _Input = 4;
        public const short _Output = 5;
        public const short _BasicSet = 6;
        public const short _Kakuchou = 7;
        public const short _Option = 8;
        public const short _DetailSet = 9;
        public const short _ErrorHistory = 10;
        public const short _ProductAbout = 11;
    }

    /// <summary>
    /// Channel numbers are zero-based, so CH1 is 0 and CH4 is 3.
    /// </summary>
    public static class CHANNELNo
    {
        public const int CH1 = 0;
        public const int CH2 = 1;
        public const int CH3 = 2;
        public const int CH4 = 3;
    }

    public static class CHANEL_INDEX
    {
        public const int PV_Dif = 0;
        public const int PV_True = 1;
        public const int SV = 2;
        public const int MV = 3;
        public const int Status1 = 4;
        public const int Status2 = 5;
        public const int CTValue = 6;
    }

    /// <summary>
    /// Gives absolute slots when per-channel blocks of seven, one per CHANEL_INDEX entry, sit one
    /// after another: the slot is channel number times 7 plus the CHANEL_INDEX offset, so SV_CH3 is
    /// 2 * 7 + 2 = 16.
    /// </summary>
    public static class CHANEL_INDEX_CHNo
    {
        public const int PV_Dif_CH1 = 0;
        public const int PV_True_CH1 = 1;
        public const int SV_CH1 = 2;
        public const int MV_CH1 = 3;
        public const int PV_Dif_CH2 = 7;
        public const int PV_True_CH2 = 8;
        public const int SV_CH2 = 9;
        public const int MV_CH2 = 10;
        public const int PV_Dif_CH3 = 14;
        public const int PV_True_CH3 = 15;
        public const int SV_CH3 = 16;
        public const int MV_CH3 = 17;
        public const int PV_Dif_CH4 = 21;
        public const int PV_True_CH4 = 22;
        public const int SV_CH4 = 23;
        public const int MV_CH4 = 24;
    }

    public enum QTC1DeviceVer : int
    {
        _QTC42_BeforeV200 = 0,
        _QTC42_FromV200 = 1,
    }

    public enum QTCTypeFWFileRead : int
    {
        _QTC42_HardVer00 = 0,
        _QTC42_HardVer01 = 1,
        _QTCR_HardVer01 = 2,
    }
}
