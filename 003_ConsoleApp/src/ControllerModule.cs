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
}
