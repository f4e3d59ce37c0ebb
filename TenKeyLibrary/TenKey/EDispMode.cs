namespace TenKeyLibrary.TenKey
{
    /// <summary>
    /// Entry mode of the keypad. DEC is the default (member 0).
    /// </summary>
    public enum EDispMode
    {
        /// <summary>Signed decimal, scaled by 10^DecimalPoint.</summary>
        DEC,
        /// <summary>Unsigned 32-bit decimal.</summary>
        DEC_Unit32,
        /// <summary>16-bit hexadecimal.</summary>
        HEX,
        /// <summary>32-bit hexadecimal.</summary>
        HEX_Unit32,
        /// <summary>Two 2-digit boxes, value split with /60 and %60.</summary>
        TIME
    }
}
