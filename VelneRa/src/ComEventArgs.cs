using System;

namespace VelneRa
{
    /// <summary>
    /// Event data for communication events, holding an error code and an error message
    /// </summary>
    public class ComEventArgs : EventArgs
    {
        // Private members

        /// <summary>
        /// Error message
        /// </summary>
        private string m_Errmsg;

        /// <summary>
        /// Error code
        /// </summary>
        private int m_ErrCode;

        // Public members

        /// <summary>
        /// Constructor
        /// </summary>
        public ComEventArgs() : base()
        { }

        /// <summary>
        /// Maintain the error code
        /// </summary>
        public int ErrCode
        {
            get
            {
                // Returns 0 when no code was assigned, so zero cannot tell an unset code from an
                // explicit one.
                return this.m_ErrCode;
            }
            set
            {
                // Any int is stored unchecked, including negatives.
                this.m_ErrCode = value;
            }
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrMsg
        {
            get
            {
                // Returns null until a message is assigned, since the constructor leaves the field
                // unset; listeners should check before using it.
                return this.m_Errmsg;
            }
            set
            {
                this.m_Errmsg = value;
            }
        }
    }
}
