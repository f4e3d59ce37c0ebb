/*
 * Loads and saves the program's system settings as System.xml through Common.XMLRead and
 * Common.XMLWrite. The constructor starts with a default SystemParamater and replaces it with the
 * loaded one if reading succeeds; otherwise it keeps the defaults and sets bInitSystemFileFlag.
 * Callers change fields on Paramater directly and then call Write to save the whole object.
 * SystemParamater is the serialized shape: its public fields become the XML content, and its
 * parameterless constructor supplies the defaults.
 */
using System;
using System.Collections.Generic;
namespace ConsoleApp
{
    /// <summary>
    /// ACSの全体の共通設定関連
    /// Formのパス、最大コネクション数、機器No、COM番号、表示機器の選択状態含む。
    /// シリアルポート設定は含まない
    /// </summary>
    public class SystemXML
    {
        /// <summary>
        /// File name only; Common resolves it inside the per-user application data folder.
        /// </summary>
        private const string SYSTEM_XML = "System.xml";

        private SystemParamater? _Paramater;

        /// <summary>
        /// Stays false after a successful load; it becomes true when XMLRead returns null because
        /// the file is missing or unreadable.
        /// </summary>
        public bool bInitSystemFileFlag = false;

        public SystemParamater? Paramater
        {
            get { return _Paramater; }
        }

        /// <summary>
        /// Defaults are set before the read, so Paramater is non-null whether or not the load
        /// succeeds.
        /// </summary>
        public SystemXML()
        {
            _Paramater = new SystemParamater();
            object? obj = Common.XMLRead(SYSTEM_XML, typeof(SystemParamater));
            if (obj != null)
            {
                _Paramater = (SystemParamater)obj;
            }
            else
            {
                bInitSystemFileFlag = true;
            }
        }

        /// <summary>
        /// コンピューターに設定を書込み
        /// </summary>
        /// <returns></returns>
        public bool Write()
        {
            // The ! is sound because the constructor assigns _Paramater before any call; the
            // result is false if XMLWrite catches an exception.
            return Common.XMLWrite(SYSTEM_XML, _Paramater!);
        }

        [Serializable()]
        public class SystemParamater
        {
            public int ValueRead = 0;
            public int MaxConnect = 1;
            public string CommPort = "COM1";
            public string CommSpeed = "38400";
            public string CommProtocol = "Modbus RTU";
            public int CommNo = 1;
            public string CommDatabitParity = "8 odd";
            public string CommStopbit = "1";
            public bool AllPortCheck = true;
            public int DisplayNumber = 1;

            // for use
            public string Password = "";

            /// <summary>
            /// The default is API.HashPassword applied to the text "False", not a bool; this
            /// initializer runs in both constructors.
            /// </summary>
            public string PasswordEnable = API.HashPassword("False");

            public bool SyncRunStart = true;
            /// <summary>
            /// The { 0 } initializers do not survive: the parameterless constructor replaces both
            /// lists with empty ones.
            /// </summary>
            public List<ushort> InstrumentNoList = new List<ushort>() { 0 };
            public List<ushort> InstrumentDisplayNoList = new List<ushort>() { 0 };

            /// <summary>
            /// PR1システム設定オブジェクトを生成する
            /// </summary>
            public SystemParamater()
            {
                InstrumentNoList = new List<ushort>();
                InstrumentDisplayNoList = new List<ushort>();
            }

            /// <summary>
            /// PR1システム設定オブジェクトを生成する
            /// </summary>
            /// <param name="nMaxConnections"></param>
            /// <param name="szCommPort"></param>
            /// <param name="szCommProtocol"></param>
            public SystemParamater(int nMaxConnections, string szCommPort, string szCommProtocol, int szCommNo
                , string szCommSpeed, string szCommDatabitParity, string szCommStopbit, int nSettingValueReading
                , bool nAllPortCheck
                , int displayNumber
                , List<ushort> InstrumentList
                ,List<ushort> DisplayInstrumentList
                ,bool nSyncRunStart)
            {
                // Password and PasswordEnable are not parameters, so they keep their initializer
                // values.
                MaxConnect = nMaxConnections;
                CommPort = szCommPort;
                CommProtocol = szCommProtocol;
                CommNo = szCommNo;
                CommSpeed = szCommSpeed;
                CommDatabitParity = szCommDatabitParity;
                CommStopbit = szCommStopbit;
                ValueRead = nSettingValueReading;
                AllPortCheck = nAllPortCheck;
                DisplayNumber = displayNumber;
                // The caller's lists are stored by reference, not copied, so later changes to them
                // show up in these fields.
                InstrumentNoList= InstrumentList;
                InstrumentDisplayNoList= DisplayInstrumentList;
                SyncRunStart = nSyncRunStart;

            }
        }
    }
}
