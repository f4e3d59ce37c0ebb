namespace ConsoleApp
{
    /// <summary>
    /// Wraps one int used as a set of flag bits. BitData and GetBitsValue only look at bits 0 to
    /// 15.
    /// </summary>
    public class StateMgr
    {
        private int _state;

        /// <summary>
        /// 状態格納変数
        /// </summary>
        public int IntData
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        /// <summary>
        /// ビット変換值
        /// </summary>
        public bool[] BitData
        {
            get
            {
                // A fresh array is built on every read, so changing its elements does not change
                // the state. For IntData = 5, only bits[0] and bits[2] are true.
                var bits = new bool[16];

                for (var i = 0; i < 16; i++)
                {
                    int bit = 1 << i;
                    if ((_state & bit) != 0)
                    {
                        bits[i] = true;
                    }
                }
                return bits;
            }
        }

        public StateMgr()
        {
            _state = 0;
        }

        /// <summary>
        /// 特定ビットを有効化
        /// </summary>
        /// <param name="onState"></param>
        public void BitON(int onState)
        {
            _state |= onState;
        }

        /// <summary>
        /// 特定ビットを無効化
        /// </summary>
        /// <param name="offState"></param>
        public void BitOFF(int offState)
        {
            _state &= ~offState;
        }

        /// <summary>
        /// BITがチェックされている時はTrue
        /// </summary>
        /// <param name="chkState"></param>
        /// <returns></returns>
        public bool BitONCheck(int chkState)
        {
            if ((_state & chkState) == 0) return false;
            else return true;
        }

        /// <summary>
        /// BITがチェックされていない時にTrue
        /// </summary>
        /// <param name="chkState"></param>
        /// <returns></returns>
        public bool BitOFFCheck(int chkState)
        {
            if ((_state & chkState) != 0) return false;
            else return true;
        }

        /// <summary>
        /// Returns an integer value representing the bits between m (lower) and n (higher).
        /// </summary>
        /// <param name="m"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        public int GetBitsValue(int m, int n)
        {
            if (m < 0 || n >= 16 || m > n)
            {
                throw new System.ArgumentOutOfRangeException("ビットのインデックスが無効です。");
            }

            // The range check keeps n - m + 1 between 1 and 16, so the shift never overflows. For
            // m = 4, n = 7 and state 0xABCD, the mask is 0xF and the result is 0xC.
            int mask = ((1 << (n - m + 1)) - 1); // マスクを作成
            return (_state >> m) & mask; // 指定した範囲のビットを抽出
        }
    }
}
