/*
 * Event data that carries an error code and an error message, both of which can be read and set
 * freely with no validation.
 */
using System;
namespace AltaNix
{
    public class ComEventArgs : System.EventArgs
    {
        private string m_Errmsg;
        private int m_ErrCode;
        /// <summary>
        /// Leaves ErrCode at zero and ErrMsg null until a caller assigns them.
        /// </summary>
        public ComEventArgs() : base()
        {
        }
        
        public int ErrCode
        {
            get
            {
                return m_ErrCode;
            }
            set
            {
                m_ErrCode = value;
            }
        }

        public string ErrMsg
        {
            get
            {
                return m_Errmsg;
            }
            set
            {
                m_Errmsg= value;
            }
        }
    }

}
