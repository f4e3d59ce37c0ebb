/*
 * Value-type records of communication parameters; copying one gives an independent value.
 */
using RJCP.IO.Ports;

namespace ConsoleApp
{
    public struct ComWriteInf
    {
        public ushort hundredsDigit;
        public short DataNo;
        public short TimeOut;
        public string szData;
        public ushort nCom;
    }

    public struct ComRWInf
    {
        public string address;
        public ushort DataNo;
        public ushort TimeOut;
    }
}
