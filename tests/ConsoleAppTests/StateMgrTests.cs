/*
 * Tests StateMgr's flag bits: setting and clearing them, checking them, copying the low 16 bits
 * out as a bool array, and reading a bit range as a number. Each test builds its own StateMgr, so
 * no state carries between them.
 */
using System;
using ConsoleApp;
using Xunit;

namespace ConsoleAppTests
{
    public class StateMgrTests
    {
        [Fact]
        public void BitOnOffAndChecks()
        {
            var s = new StateMgr();
            s.BitON(BIT.B0 | BIT.B2);
            Assert.True(s.BitONCheck(BIT.B2));
            Assert.True(s.BitOFFCheck(BIT.B1));
            Assert.True(s.BitONCheck(BIT.B1 | BIT.B2));   // any of the bits
            s.BitOFF(BIT.B0);
            // B0 and B2 were set and then B0 was cleared, so only B2 is left in the stored value.
            Assert.Equal(BIT.B2, s.IntData);
            Assert.False(s.BitONCheck(BIT.B0));
        }

        [Fact]
        public void BitDataIsAFreshCopyOfTheLow16Bits()
        {
            // 5 sets bits 0 and 2; 0x10000 is bit 16, which lies outside the 16-entry array and
            // must not appear in it.
            var s = new StateMgr { IntData = 5 | 0x10000 };
            bool[] bits = s.BitData;
            Assert.Equal(16, bits.Length);
            Assert.Equal(new[] { 0, 2 }, Array.FindAll(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 }, i => bits[i]));
            // Writing to the returned array must leave the manager's state unchanged, as the fresh
            // read below shows.
            bits[1] = true;
            Assert.False(s.BitData[1]);
        }

        [Fact]
        public void GetBitsValueTakesTheRangeAndRefusesBadIndices()
        {
            var s = new StateMgr { IntData = 0xABCD };
            // In 0xABCD, bits 4 to 7 form the second nibble from the right, C.
            Assert.Equal(0xC, s.GetBitsValue(4, 7));
            Assert.Equal(0xABCD, s.GetBitsValue(0, 15));
            // Indices must stay within 0..15, and the start must not come after the end.
            Assert.Throws<ArgumentOutOfRangeException>(() => s.GetBitsValue(-1, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => s.GetBitsValue(0, 16));
            Assert.Throws<ArgumentOutOfRangeException>(() => s.GetBitsValue(5, 4));
        }
    }
}
