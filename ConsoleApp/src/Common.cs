/*
 * Shared constants (limits, control codes, file and folder names, data type codes, index
 * positions) and static helpers for the console app. XMLRead and XMLWrite save and load objects as
 * XML in one per-user folder under the application data directory. Both build that folder path the
 * same way and create it if it is absent. Any exception inside them is caught: XMLRead then
 * returns null and XMLWrite returns false. The key helpers build colon-separated dictionary keys
 * from numbers padded to at least two digits and addresses padded to five characters. The file
 * also holds the BIT and BitOption flag masks and small data-holder classes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

[assembly: InternalsVisibleTo("ACS201_Test")]

namespace ConsoleApp
{
    /// <summary>
    /// Holds only constants and helpers; ToInt is the one instance member, so it is the only call
    /// that needs a Common object.
    /// </summary>
    public class Common
    {
        /// <summary>softmodeを宣言するための共通の値。</summary>
        [SuppressMessage("Style", "IDE1006:命名スタイル", Justification = "<保留中>")]
        public const ushort SoftMode = 2;

        /// <summary>設定ごとの最大数</summary>
        public const short MaxEqCount = 96; //EQの設定最大数

        /// <summary>アドレスの最大数</summary>
        public const short MaxAdrCount = 174;

        /// <summary>
        /// Maximum number of items in a bulk download of every device address.
        /// </summary>
        public const short MaxKmkCount_KakuKmkDownload = 348; //各機器アドレス一括Ｄ／Ｌ項番数

        // ACS2
        public const short MaxModuleCount = 16;
        /// <summary>
        /// Count of SIF setting items, next to the module limit above.
        /// </summary>
        public const short MaxSIFKmkCount = 17;

        /// <summary>ノード㋈</summary>
        public const ushort NodeNoMax = 12;

        /// <summary>ポートの最大数</summary>
        public const ushort MaxPortNo = 256;

        /// <summary>
        /// Upper limit for the number of display entries.
        /// </summary>
        public const ushort MaxDisplayNo = 5;

        /// <summary>通信用コード</summary>
        public const ushort ACK = 0x06;

        /// <summary>
        /// NAK (0x15) and ESC (0x1B) are the standard ASCII control codes, alongside ACK (0x06)
        /// above.
        /// </summary>
        public const ushort NAK = 0x15;
        public const ushort ESC = 0x1B;

        /// <summary>設定値の保存用データファイルネーム</summary>
        public const string DataFile = "ACS2.dat";

        /// <summary>設定値の保存用データファイルネーム(SIF)</summary>
        public const string DataFile_SIF = "ACS2_SIF.dat";

        // SIF
        public const string DataFile_SIF_Display = "ACS2_SIF_DisplayItem.dat";

        /// <summary>バージョンファイルの名前。</summary>
        public const string VersionFile = "VersionInforACS2.dat";

        public const string LicenseKey = "YOUR_LICENSE_KEY";
        public const string License = "ACS2";

        /// <summary>INSTRU解析用のキー文字列</summary>
        public const string addFlag1 = "03ECH";

        /// <summary>
        /// Like addFlag1, these are five-character hex strings with a trailing H, so GetDicKey's
        /// five-digit padding leaves them unchanged.
        /// </summary>
        public const string addFlag2 = "03EDH";
        public const string addFlag3 = "03F5H";

        /// <summary>共通・フォント</summary>
        public const string fontFamily = "Yu Gothic UI";

        /// <summary>
        ///  ModelCode, product code
        /// </summary>
        public const short PRSNo_USB = -30796;

        /// <summary>
        /// Second product code, kept next to PRSNo_USB.
        /// </summary>
        public const short PRSNo_USB_Spec = -30757;

        //Vxx folder name
        public const string SHINKOLORBEVIO_FOLDER = "TALVILIO LORBEVIO";

        /// <summary>
        /// The interpolated string has no placeholders, so it is an ordinary constant; XMLRead and
        /// XMLWrite combine it with SHINKOLORBEVIO_FOLDER to build the storage folder.
        /// </summary>
        public const string ConsoleApp_Vxx_FOLDER = $"TELRELOR-ACS201M_V201";
        /// <summary>
        /// Holds the same text as SIFVersionStr below.
        /// </summary>
        public const string NewVersionStr = "0007";

        public const string VersionFolder = "ACS2 Software";

        /// <summary>
        /// XMLRead and XMLWrite do not use these subfolder names; they build their paths only from
        /// the two folder constants above.
        /// </summary>
        public const string LOGGING_FOLDER = "Logging";
        public const string SETDATA_FOLDER = "Setdata";
        public const string SIFDATA_FOLDER = "PLCLinkdata";
        public const string REPORT_FOLDER = "Report";

        //error log
        private const string G_ERRLOGFILE = @"\error.log";

        /// <summary>
        /// 1048576 bytes is 1024 × 1024.
        /// </summary>
        private const int G_MAX_ERRORLOG_SIZE = 1048576;

        /// <summary>
        //BaseInformationによる
        /// </summary>
        public const ushort DataType_Decimal = 0;

        /// <summary>
        /// The data type codes run 0 to 10 in order, so each code is a distinct value.
        /// </summary>
        public const ushort DataType_Hex = 1;
        public const ushort DataType_Reserver = 2;
        public const ushort DataType_Time = 3;
        public const ushort DataType_Character = 4;
        public const ushort DataType_Version = 5;
        public const ushort DataType_YearMonthDay = 6;
        public const ushort DataType_UintValue = 7;
        public const ushort DataType_PV = 8;
        public const ushort DataType_Status = 9;
        public const ushort DataType_BitKumiawaseNoForm = 10;

        /// <summary>
        /// PID Group count (1-8)
        /// </summary>
        public const ushort BlockNumber = 8;

        /// <summary>
        /// Step program step count (1-4))
        /// </summary>
        public const ushort StepKmkNumber = 4;

        /// <summary>
        /// Name strings for the PID block and step program groups, paired with the group and branch
        /// indexes below.
        /// </summary>
        public const string strBlock = "Block";
        public const string strBlockPID = "BlockPIDName";
        public const string strStep = "Step";
        public const string strStepProgram = "StepProgramName";

        /// <summary>
        /// Holds the same values as StepGroupIndex (4) and StepBranchGroupIndex (0) further down.
        /// </summary>
        public const ushort Step_GroupIndex = 4;
        public const ushort Step_BranchIndex = 0;

        // PIDBlock Gr, BR, index
        public const ushort PIDBlockGroupIndex = 1;

        /// <summary>
        /// PID blocks use group 1 and branch group 2; step programs use group 4 and branch 0.
        /// </summary>
        public const ushort PIDBlockBranchGroupIndex = 2;

        // StepProgram Gr, BR, index
        public const ushort StepGroupIndex = 4;

        public const ushort StepBranchGroupIndex = 0;

        /// <summary>
        /// Common for SIF
        /// </summary>
        public const string SIFVersionStr = "0007";

        /// <summary>
        /// Four consecutive hex addresses, 012CH to 012FH, each five characters long, so they can
        /// be passed straight to the key helpers.
        /// </summary>
        public const string PLCRegisterStartAdd = "012CH";
        public const string PLCResWaitTimeAdd = "012DH";
        public const string PLCStartWaitTimeAdd = "012EH";
        public const string SIFModuleNoAdd = "012FH";

        public const ushort SIFSettingkmk = 13;//13種類の設定項目

        /// <summary>
        /// SIF settings start at index 4, directly after the module number at index 3.
        /// </summary>
        public const ushort SIFSet_StartIndex = 4;
        public const ushort SIFModuleNoIndex = 3;

        public const ushort SIFMonSelectItemMax = 10;
        public const ushort SIFSetSelectItemMax = 10;
        /// <summary>
        /// The ON/OFF, auto/manual, manual value, run/stop, advance and hold items take consecutive
        /// indexes 16 to 21.
        /// </summary>
        public const ushort SIFSetONOFFIndex = 16;
        public const ushort SIFSetAutoManualIndex = 17;
        public const ushort SIFSetManualValIndex = 18;
        public const ushort SIFSetRunStopIndex = 19;
        public const ushort SIFSetAdvanceIndex = 20;
        public const ushort SIFSetHoldIndex = 21;
        public const ushort SIFONOFFIndex = 58;

        //status
        public const ushort StatusFlagCount = 3;
        /// <summary>
        /// Zero-based flag positions 0 to 2, matching StatusFlagCount of 3.
        /// </summary>
        public const ushort StatusFlag1 = 0;
        public const ushort StatusFlag2 = 1;
        public const ushort StatusFlag3 = 2;
        public static string GetAssemblyVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version!.ToString();
        }
        /// <summary>
        /// システムエラーを記録する為のロガー
        /// </summary>
        /// <param name="ex"></param>
        public static void f_SystemError(Exception ex)
        {
        }

        /// <summary>
        /// 整数へ変換　失敗したら既定値を返す
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="nDefault"></param>
        /// <returns></returns>
        public int ToInt(object? obj, int nDefault)
        {
            // A null input skips parsing and returns the default straight away.
            if (obj == null)
            {
                return nDefault;
            }

            // Parsing goes through obj.ToString(), so any object whose text is an integer
            // converts: "42" gives 42, while "4.2", "abc" or an out-of-range number give nDefault.
            if (int.TryParse(obj.ToString(), out var i))
            {
                return i;
            }
            return nDefault;
        }

        /// <summary>
        /// XML読み込み
        /// </summary>
        /// <param name="szFileName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static object? XMLRead(string szFileName, Type type)
        {
            // Stays null unless the file exists and deserializes, so callers get null both for a
            // missing file and for a failure.
            object? obj = null;

            try
            {
                // The file lives in %AppData%\TALVILIO LORBEVIO\TELRELOR-ACS201M_V201\ followed by
                // szFileName. XMLWrite builds the same path, so both constants must keep matching
                // for saved settings to be found again.
                string appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Interpolating a constant yields the same string, so this path matches the one
                // XMLWrite builds with "" +.
                string shinkolorbevioPath = Path.Combine(appdataPath, $"{SHINKOLORBEVIO_FOLDER}");
                string consoleApp_VxxPath = Path.Combine(shinkolorbevioPath, $"{ConsoleApp_Vxx_FOLDER}");

                // The folder is created even on a read, so a later XMLWrite to the same place
                // finds it; CreateDirectory also creates missing parent folders.
                if (!Directory.Exists(consoleApp_VxxPath))
                {
                    Directory.CreateDirectory(consoleApp_VxxPath);
                }

                string szFile = Path.Combine(consoleApp_VxxPath, szFileName);

                // A missing file is not an error: obj stays null, and SystemXML treats that as
                // having no saved settings.
                if (File.Exists(szFile))
                {
                    // The serializer is built from the type the caller passes, so it has to be the
                    // same type XMLWrite serialized; a root element that doesn't match throws, is
                    // caught below, and gives null.
                    XmlSerializer serializer = new(type);
                    using FileStream fs = new(szFile, FileMode.Open);
                    obj = serializer.Deserialize(fs);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                // The message is kept only in a local; the caller sees only the null result.
                string msg = ex.Message;
            }

            return obj;
        }

        /// <summary>
        /// XML書込み
        /// </summary>
        /// <param name="szFileName"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool XMLWrite(string szFileName, object obj)
        {
            try
            {
                string appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Concatenating with "" gives the same strings XMLRead uses, so a written file is
                // found again by XMLRead with the same file name.
                string shinkolorbevioPath = Path.Combine(appdataPath, "" + SHINKOLORBEVIO_FOLDER);
                string consoleApp_VxxPath = Path.Combine(shinkolorbevioPath, "" + ConsoleApp_Vxx_FOLDER);

                if (!Directory.Exists(consoleApp_VxxPath))
                {
                    Directory.CreateDirectory(consoleApp_VxxPath);
                }
                string szFile = Path.Combine(consoleApp_VxxPath, szFileName);
                // The serializer uses the object's runtime type, not a declared type; a null obj
                // throws here, and the catch turns that into false.
                XmlSerializer serializer = new(obj.GetType());
                using FileStream fs = new(szFile, FileMode.Create);
                serializer.Serialize(fs, obj);
                fs.Close();
                return true; // Return success
            }
            catch (Exception ex)
            {
                string szMsg = ex.Message; // Handle any errors gracefully
            }
            return false; // Return failure
        }

        /// <summary>
        /// データに使用するキーを生成
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string GetDicKey(ushort instrument, string address)
        {
            try
            {
                // Gives e.g. instrument 3 with address "12CH" as "03:012CH"; PadLeft does not
                // shorten longer addresses, and a null address throws inside the try, so the
                // result is "".
                return $"{instrument:00}:{address.PadLeft(5, '0')}";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// データに使用するキーを生成
        /// </summary>
        /// <param name="product"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string GetBaseDicKey(string product, string address)
        {
            // Unlike GetDicKey, there is no try here, so a null address throws to the caller;
            // product "AB" with "5" gives "AB:00005".
            return $"{product}:{address.PadLeft(5, '0')}";
        }

        /// <summary>
        ///  Dictionary key
        ///  instrunment, group, branch, row, column
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="gr"></param>
        /// <param name="br"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <returns></returns>
        public static string GetDicKey_InsGroupBranchRowCol(ushort instrument, ushort group, ushort branch, ushort row, ushort column)
        {
            // Each number is padded to at least two digits: (1, 4, 0, 2, 3) gives
            // "01:04:00:02:03"; values above 99 simply take more digits, e.g. 100 stays "100".
            return $"{instrument:00}:{group:00}:{branch:00}:{row:00}:{column:00}";
        }

        /// <summary>
        /// Dictionary key
        /// group, branch
        /// 
        /// </summary>
        /// <param name="group"></param>
        /// <param name="branch"></param>
        /// <returns></returns>
        public static string GetDicKey_GrBr(ushort group, ushort branch)
        {
            // Group 4, branch 0 gives "04:00".
            return $"{group:00}:{branch:00}";
        }
        public static string GetDicKey_GrBrRow(ushort group, ushort branch, ushort row)
        {
            // Produces the same string shape as GetDicKey_GrBrCol, so a row key and a column key
            // built from the same numbers are identical strings.
            return $"{group:00}:{branch:00}:{row:00}";
        }
        public static string GetDicKey_GrBrCol(ushort group, ushort branch, ushort column)
        {
            // (4, 0, 7) gives "04:00:07", exactly as GetDicKey_GrBrRow would for row 7.
            return $"{group:00}:{branch:00}:{column:00}";
        }

        /// <summary>
        /// Dictionary key
        /// SIF
        /// </summary>
        /// <param name="instrument"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static string GetDicKeySIF(ushort instrument, string address)
        {
            // The instrument number is not padded here, so instrument 3 with "12CH" gives
            // "3:012CH", whereas GetDicKey gives "03:012CH"; keys from the two helpers do not
            // match.
            return $"{instrument}:{address.PadLeft(5, '0')}";
        }
    }

    /// <summary>
    ///  BIT state define
    /// </summary>
    public class BIT
    {
        /// <summary>
        /// Each Bn equals 1 &lt;&lt; n, so B0 is the lowest and B15 the highest bit of a ushort;
        /// they can be OR-ed together and tested with StateMgr's int-based checks through implicit
        /// widening.
        /// </summary>
        public const ushort B0 = 0b0000000000000001;//0x0001

        public const ushort B1 = 0b0000000000000010;
        public const ushort B2 = 0b0000000000000100;
        public const ushort B3 = 0b0000000000001000;
        public const ushort B4 = 0b0000000000010000;
        public const ushort B5 = 0b0000000000100000;
        public const ushort B6 = 0b0000000001000000;
        public const ushort B7 = 0b0000000010000000;

        /// <summary>
        /// The upper byte starts here: B8 is 0x0100.
        /// </summary>
        public const ushort B8 = 0b0000000100000000;
        public const ushort B9 = 0b0000001000000000;
        public const ushort B10 = 0b0000010000000000;
        public const ushort B11 = 0b0000100000000000;
        public const ushort B12 = 0b0001000000000000;
        public const ushort B13 = 0b0010000000000000;
        public const ushort B14 = 0b0100000000000000;
        public const ushort B15 = 0b1000000000000000;  //0x8000
    }

    /// <summary>
    /// Offset, Data and Size are independent fields; setting Data does not update Size.
    /// </summary>
    public class HexLoadData
    {
        private int _Offset;
        private string? _Data;
        private int _Size;

        /// <summary>
        /// Offset
        /// </summary>
        public int Offset
        {
            get
            {
                return _Offset;
            }
            set
            {
                _Offset = value;
            }
        }

        /// <summary>
        /// Data
        /// </summary>
        public string? Data
        {
            get
            {
                return _Data;
            }
            set
            {
                _Data = value;
            }
        }

        /// <summary>
        /// Data Size
        /// </summary>
        public int Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        /// <summary>
        /// Data starts as an empty string rather than null; Size is not set and stays at its
        /// default of 0.
        /// </summary>
        public HexLoadData()
        {
            _Offset = 0;
            _Data = "";
        }
    }

    /// <summary>
    ///  アドレスと機器の番号
    /// </summary>
    public class Item_AddrInstruNo
    {
        /// <summary>
        /// 機器の番号
        /// </summary>
        public ushort InstrumentNo { get; set; } = 0;

        /// <summary>
        /// アドレスの番号
        /// </summary>
        public string? AddressNo { get; set; }
    }

    /// <summary>
    ///  外部I/O選択オプションBIT制御
    /// </summary>
    public class BitOption
    {
        /// <summary>
        /// Options EI1 to EI4 take bits 0 to 3 (0x0001 to 0x0008).
        /// </summary>
        public const ushort OPB_EI1 = 0b0000000000000001;//0x0001

        public const ushort OPB_EI2 = 0b0000000000000010;
        public const ushort OPB_EI3 = 0b0000000000000100;
        public const ushort OPB_EI4 = 0b0000000000001000;

        public const ushort OPB_C5 = 0b0000000000010000;

        public const ushort OPB_HB = 0b0000000000100000;
        public const ushort OPB_HB100 = 0b0000000001000000;
        /// <summary>
        /// OPB_TR takes bit 8 (0x0100); no constant here uses bits 9, 13 or 14.
        /// </summary>
        public const ushort OPB_TR = 0b0000000100000000;

        public const ushort OPB_EV2 = 0b0000010000000000;

        public const ushort OPB_EV3 = 0b0000100000000000;
        /// <summary>
        /// OPB_P24 is the top bit, 0x8000.
        /// </summary>
        public const ushort OPB_P24 = 0b1000000000000000;

        /// <summary>
        /// Declared last but fills bit 7 (0x0080), between OPB_HB100 and OPB_TR.
        /// </summary>
        public const ushort OPB_OUT2 = 0b0000000010000000;
    }

    /// <summary>
    /// ユーザーインタフェースから送られてくる共通項目データを格納する構造体
    /// </summary>
    public class ItemCommonBaseInfo
    {
        /// <summary>
        /// ディクショナリのキーを生成時、使用していない可能性があるが、保留
        /// </summary>
        public string Product { get; set; } = "";

        /// <summary>
        /// アドレス(5桁文字列)
        /// </summary>
        public string Address { get; set; } = "";

        /// <summary>
        /// UIにインデックス値を表示する。
        /// 表示：２桁の左でのりのないa,インデックスなし：1, 表示しない：0を選択する。
        /// </summary>
        public ushort IndexCheck { get; set; } = 0;

        /// <summary>
        /// UIに表示するグループ番号
        /// </summary>
        public ushort GroupNumber { get; set; } = 0;

        /// <summary>
        /// UIに表示するブランチ番号
        /// </summary>
        public ushort BranchNumber { get; set; } = 0;

        /// <summary>
        /// UIに表示するRow（２桁）
        /// </summary>
        public ushort RowNumber { get; set; } = 0;

        /// <summary>
        /// UIに表示するCollum(2桁）
        /// </summary>
        public ushort CollumNumber { get; set; } = 0;

        /// <summary>
        /// 読み書き属性。
        /// 書き込み：1,読み専用：表示0,書き込み専用：表示2
        /// </summary>
        public ushort ReadWriteProperty { get; set; }

        /// <summary>
        /// データタイプ
        /// </summary>
        public ushort DataType { get; set; } = 0;

        /// <summary>
        /// 設定範囲をチェックするか、しないか
        /// </summary>
        public ushort RangCheck { get; set; }

        /// <summary>
        /// 範囲チェックを選択した時に表示する項目の最大値のチェックを必要としない。
        /// </summary>
        public long MaxValue { get; set; } = 0;

        /// <summary>
        /// 範囲チェックを選択した時に表示する項目の最小値。値のチェックを必要としない。
        /// </summary>
        public long MinValue { get; set; } = 0;

        /// <summary>
        /// デフォルト値を使用するとき(1)にはチェック必要
        /// </summary>
        public ushort DefaultDataCheck { get; set; } = 0;

        /// <summary>
        /// デフォルト値
        /// </summary>
        public long DefaultValue { get; set; } = 0;

        /// <summary>
        /// 小数点の有無のチェックを考慮しない。
        /// </summary>
        public ushort DecimalPointCheck { get; set; } = 0;

        /// <summary>
        /// 0:機器、1:UI
        /// </summary>
        public ushort UnitCheck { get; set; } = 0;
    }
}
