using System.ComponentModel;

namespace ConsoleApp
{
    #region 列挙体
    /// <summary>
    /// 通信結果返却値
    /// </summary>
    public enum Ecst
    {
        [Description("成功")]
        _OK = 0,

        [Description("無効なコマンド")]
        _NonCmd = 1,

        [Description("無効なアイテム")]
        _NonItem = 2,

        [Description("指定した範囲外")]
        _OutRange = 3,

        [Description("AT実行中")]
        _ATStat = 4,

        [Description("キーロックを検知")]
        _KeyStat = 5,

        [Description("応答無し")]
        _NonRespon = 6,

        [Description("無効なチェックサム値")]
        _chksum = 7,

        [Description("再送要求あり")]
        _ReSendRequest = 8,

        [Description("エラー終了")]
        _ErrorEnd = 9,

        [Description("異常終了")]
        _NG = 99
    }

    /// <summary>
    /// Order of the states in a read-and-show cycle, where 0 is the end.
    /// </summary>
    public enum ECState
    {
        END = 0,
        READ = 1,
        SHOW = 2
    }

    public enum EThreadState
    {
        Processing = 0,
        End = 1,
        Abort = 2
    }

    /// <summary>
    /// 通信状態　
    /// </summary>
    public enum CommunicationStatus
    {
        /// <summary>
        /// 無し
        /// </summary>
        _NoDisplay,
        /// <summary>
        /// オフライン表示
        /// </summary>
        _OfflineDisplay,
        /// <summary>
        /// オンライン通信異常
        /// </summary>
        _OnlineCommunicationError,
        /// <summary>
        /// 通信OK
        /// </summary>
        _OnlineCommunicationOK,
        /// <summary>
        /// オンライン未通信
        /// </summary>
        _OnlineNoCommunication
    }

    /// <summary>
    /// Protocol numbers of the communication setting (Protocol_Update): 0 own protocol, 2 Modbus ASCII, 3 Modbus RTU.
    /// </summary>
    public static class ProtocolType
    {
        public const short _OperatorProtocol = 0;
        public const short _ModbusA_Code = 2;
        public const short _DataProtocol = 3;
    }

    #endregion 列挙体

}
