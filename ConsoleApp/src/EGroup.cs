/*
 * Enumerations used as codes across the program. EListType values come in blocks with explicit
 * starting numbers, and each member without a value follows the one before it. So _TaniCFRD is 11,
 * _SVRateFall is 97 and _ProgramClear is 121.
 */
namespace ConsoleApp
{
    #region 列挙体
    public enum EPID
    {
        _OnOff,
        _P,
        _PI,
        _PD,
        _PID,
        _I
    }

    /// <summary>
    /// 各リストタイプ指定
    /// </summary>
    public enum EListType
    {
        _INTRD = 0,

        _AllRD,
        _CH1RD,
        _CH2RD,
        _OnlineRD,
        /// <summary>
        /// _INTRD to _OnlineRD count 0 to 4, and this explicit 5 continues that run.
        /// </summary>
        _WRITEALL = 5,

        _InputRD = 10,
        _TaniCFRD,

        _SclHRD = 20,
        _SclLRD,
        _ExtSclHRD = 30,
        _ExtSclLRD,

        _SeigyoDousa = 40,
        _PIDRD,
        _SeigyoONOFF,
        _ControlAllowProbihite,
        _AutoMan,

        _Alm1RD = 50,
        _Alm2RD,
        _Alm3RD,
        _Alm4RD,
        _Alm5RD,

        _Out1HRD = 60,
        _Out1LRD,
        _Out2HRD,
        _Out2LRD,
        _Out1Type,
        _Out2Type,

        _TransRD = 70,
        _TransHRD,
        _TransLRD,
        _SetRD,
        _SetToRatio,


        _InputTen = 80,
        _IDTen,
        _PPbTen,

        _EventInType = 91,
        _InputFunc,
        _OutFunc,
        _Expansion,
        _TimeUnit,
        _TimeSVRateFall,
        _SVRateFall,


        _ProgramRunEnd = 100,
        _ProgramHold,
        _ProgramADV,

        _AllDataClear = 120,
        _ProgramClear,
        _Reset,
        /// <summary>
        /// Set explicitly after the 120 block, so no other member takes 110.
        /// </summary>
        _ReadDeviceInfor = 110,

        _SIFModule1 = 200, //SIFﾓｼﾞｭｰﾙ
        /// <summary>
        /// Follows _SIFModule1, so its value is 201.
        /// </summary>
        _SIFModule2To8,
        //1000番台：商品設定でないデータの処理に使用
        _OneKmk = 1000, //測定値モニタ表示
    }
    /// <summary>
    /// ファイル処理中の状態
    /// </summary>
    public enum ERDFs
    {
        _NoneFile, //変換対象のファイル無し
        _ReadFile, //ファイル読込み中
        _QTCFile, //コントローラファイル変換
        _CopyData, //異機種間データコピー
        _ScreenSettingValue, //画面設定値
    }
    /// <summary>
    /// 他式はファームバージョン違い
    /// </summary>
    public enum ACS2DeviceVer
    {
        /// <summary>
        /// Being 0, BeforeV007 is the value of a zero-initialised ACS2DeviceVer.
        /// </summary>
        BeforeV007 = 0,
        FromV007
    }

    #endregion 列挙体

}
