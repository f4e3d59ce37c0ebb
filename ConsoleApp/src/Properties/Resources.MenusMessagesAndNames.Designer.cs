namespace ConsoleApp.Properties {
    public partial class Resources {
        
        public static string MainFormCom_01 {
            get {
                return ResourceManager.GetString("MainFormCom_01", resourceCulture);
            }
        }
        
        public static string MainFormCom_02 {
            get {
                return ResourceManager.GetString("MainFormCom_02", resourceCulture);
            }
        }
        
        public static string MainFormCom_03 {
            get {
                return ResourceManager.GetString("MainFormCom_03", resourceCulture);
            }
        }
        
        public static string MainFormCom_04 {
            get {
                return ResourceManager.GetString("MainFormCom_04", resourceCulture);
            }
        }
        
        public static string MainFormCom_05 {
            get {
                return ResourceManager.GetString("MainFormCom_05", resourceCulture);
            }
        }
        
        public static string MainFormCom_06 {
            get {
                return ResourceManager.GetString("MainFormCom_06", resourceCulture);
            }
        }
        
        public static string MainFormCom_07 {
            get {
                return ResourceManager.GetString("MainFormCom_07", resourceCulture);
            }
        }
        
        public static string MainFormCom_08 {
            get {
                return ResourceManager.GetString("MainFormCom_08", resourceCulture);
            }
        }
        
        public static string MainFormCom_09 {
            get {
                return ResourceManager.GetString("MainFormCom_09", resourceCulture);
            }
        }
        
        public static string MainGroup_00 {
            get {
                return ResourceManager.GetString("MainGroup_00", resourceCulture);
            }
        }
        
        public static string MainGroup_00_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_00_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_00_Branch_01 {
            get {
                return ResourceManager.GetString("MainGroup_00_Branch_01", resourceCulture);
            }
        }
        
        public static string MainGroup_01 {
            get {
                return ResourceManager.GetString("MainGroup_01", resourceCulture);
            }
        }
        
        public static string MainGroup_01_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_01_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_01_Branch_01 {
            get {
                return ResourceManager.GetString("MainGroup_01_Branch_01", resourceCulture);
            }
        }
        
        public static string MainGroup_01_Branch_02 {
            get {
                return ResourceManager.GetString("MainGroup_01_Branch_02", resourceCulture);
            }
        }
        
        public static string MainGroup_01_Branch_03 {
            get {
                return ResourceManager.GetString("MainGroup_01_Branch_03", resourceCulture);
            }
        }
        
        public static string MainGroup_01_Branch_04 {
            get {
                return ResourceManager.GetString("MainGroup_01_Branch_04", resourceCulture);
            }
        }
        
        public static string MainGroup_02 {
            get {
                return ResourceManager.GetString("MainGroup_02", resourceCulture);
            }
        }
        
        public static string MainGroup_02_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_02_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_02_Branch_01 {
            get {
                return ResourceManager.GetString("MainGroup_02_Branch_01", resourceCulture);
            }
        }
        
        public static string MainGroup_03 {
            get {
                return ResourceManager.GetString("MainGroup_03", resourceCulture);
            }
        }
        
        public static string MainGroup_03_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_03_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_03_Branch_01 {
            get {
                return ResourceManager.GetString("MainGroup_03_Branch_01", resourceCulture);
            }
        }
        
        public static string MainGroup_03_Branch_02 {
            get {
                return ResourceManager.GetString("MainGroup_03_Branch_02", resourceCulture);
            }
        }
        
        public static string MainGroup_03_Branch_03 {
            get {
                return ResourceManager.GetString("MainGroup_03_Branch_03", resourceCulture);
            }
        }
        
        public static string MainGroup_03_Branch_04 {
            get {
                return ResourceManager.GetString("MainGroup_03_Branch_04", resourceCulture);
            }
        }
        
        public static string MainGroup_03_Branch_05 {
            get {
                return ResourceManager.GetString("MainGroup_03_Branch_05", resourceCulture);
            }
        }
        
        public static string MainGroup_04 {
            get {
                return ResourceManager.GetString("MainGroup_04", resourceCulture);
            }
        }
        
        public static string MainGroup_04_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_04_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_04_Branch_01 {
            get {
                return ResourceManager.GetString("MainGroup_04_Branch_01", resourceCulture);
            }
        }
        
        public static string MainGroup_04_Branch_02 {
            get {
                return ResourceManager.GetString("MainGroup_04_Branch_02", resourceCulture);
            }
        }
        
        public static string MainGroup_05 {
            get {
                return ResourceManager.GetString("MainGroup_05", resourceCulture);
            }
        }
        
        public static string MainGroup_05_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_05_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_06 {
            get {
                return ResourceManager.GetString("MainGroup_06", resourceCulture);
            }
        }
        
        public static string MainGroup_06_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_06_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_07 {
            get {
                return ResourceManager.GetString("MainGroup_07", resourceCulture);
            }
        }
        
        public static string MainGroup_07_Branch_00 {
            get {
                return ResourceManager.GetString("MainGroup_07_Branch_00", resourceCulture);
            }
        }
        
        public static string MainGroup_08 {
            get {
                return ResourceManager.GetString("MainGroup_08", resourceCulture);
            }
        }
        
        public static string MainMsg_004 {
            get {
                return ResourceManager.GetString("MainMsg_004", resourceCulture);
            }
        }
        
        public static string MainMsg_005 {
            get {
                return ResourceManager.GetString("MainMsg_005", resourceCulture);
            }
        }
        
        public static string MainMsg_006 {
            get {
                return ResourceManager.GetString("MainMsg_006", resourceCulture);
            }
        }
        
        public static string MainMsg_007 {
            get {
                return ResourceManager.GetString("MainMsg_007", resourceCulture);
            }
        }
        
        public static string MainMsg_008 {
            get {
                return ResourceManager.GetString("MainMsg_008", resourceCulture);
            }
        }
        
        public static string MainMsg_009 {
            get {
                return ResourceManager.GetString("MainMsg_009", resourceCulture);
            }
        }
        
        public static string MainMsg_010 {
            get {
                return ResourceManager.GetString("MainMsg_010", resourceCulture);
            }
        }
        
        public static string Menu_AllUpload {
            get {
                return ResourceManager.GetString("Menu_AllUpload", resourceCulture);
            }
        }
        
        public static string Menu_Close {
            get {
                return ResourceManager.GetString("Menu_Close", resourceCulture);
            }
        }
        
        public static string Menu_Com {
            get {
                return ResourceManager.GetString("Menu_Com", resourceCulture);
            }
        }
        
        public static string Menu_ComSearch {
            get {
                return ResourceManager.GetString("Menu_ComSearch", resourceCulture);
            }
        }
        
        public static string Menu_DataClear {
            get {
                return ResourceManager.GetString("Menu_DataClear", resourceCulture);
            }
        }
        
        public static string Menu_DataClearAll {
            get {
                return ResourceManager.GetString("Menu_DataClearAll", resourceCulture);
            }
        }
        
        public static string Menu_Download {
            get {
                return ResourceManager.GetString("Menu_Download", resourceCulture);
            }
        }
        
        public static string Menu_Error {
            get {
                return ResourceManager.GetString("Menu_Error", resourceCulture);
            }
        }
        
        public static string Menu_ErrorClear {
            get {
                return ResourceManager.GetString("Menu_ErrorClear", resourceCulture);
            }
        }
        
        public static string Menu_File {
            get {
                return ResourceManager.GetString("Menu_File", resourceCulture);
            }
        }
        
        public static string Menu_Fileload {
            get {
                return ResourceManager.GetString("Menu_Fileload", resourceCulture);
            }
        }
        
        public static string Menu_Filesave {
            get {
                return ResourceManager.GetString("Menu_Filesave", resourceCulture);
            }
        }
        
        public static string Menu_FirmwareUpdate {
            get {
                return ResourceManager.GetString("Menu_FirmwareUpdate", resourceCulture);
            }
        }
        
        public static string Menu_Help {
            get {
                return ResourceManager.GetString("Menu_Help", resourceCulture);
            }
        }
        
        public static string Menu_Help_01 {
            get {
                return ResourceManager.GetString("Menu_Help_01", resourceCulture);
            }
        }
        
        public static string Menu_License {
            get {
                return ResourceManager.GetString("Menu_License", resourceCulture);
            }
        }
        
        public static string Menu_Logging {
            get {
                return ResourceManager.GetString("Menu_Logging", resourceCulture);
            }
        }
        
        public static string Menu_Logging_000 {
            get {
                return ResourceManager.GetString("Menu_Logging_000", resourceCulture);
            }
        }
        
        public static string Menu_Logging_001 {
            get {
                return ResourceManager.GetString("Menu_Logging_001", resourceCulture);
            }
        }
        
        public static string Menu_LoggingAutoStart {
            get {
                return ResourceManager.GetString("Menu_LoggingAutoStart", resourceCulture);
            }
        }
        
        public static string Menu_Option {
            get {
                return ResourceManager.GetString("Menu_Option", resourceCulture);
            }
        }
        
        public static string Menu_Print {
            get {
                return ResourceManager.GetString("Menu_Print", resourceCulture);
            }
        }
        
        public static string Menu_ProgramClear {
            get {
                return ResourceManager.GetString("Menu_ProgramClear", resourceCulture);
            }
        }
        
        public static string Menu_Sensor {
            get {
                return ResourceManager.GetString("Menu_Sensor", resourceCulture);
            }
        }
        
        public static string Menu_SIF {
            get {
                return ResourceManager.GetString("Menu_SIF", resourceCulture);
            }
        }
        
        public static string Menu_Upload {
            get {
                return ResourceManager.GetString("Menu_Upload", resourceCulture);
            }
        }
        
        public static string Menu_User {
            get {
                return ResourceManager.GetString("Menu_User", resourceCulture);
            }
        }
        
        public static string Menu_Version {
            get {
                return ResourceManager.GetString("Menu_Version", resourceCulture);
            }
        }
        
        public static string msg_errorvalue {
            get {
                return ResourceManager.GetString("msg_errorvalue", resourceCulture);
            }
        }
        
        public static string msg_errorvalue01 {
            get {
                return ResourceManager.GetString("msg_errorvalue01", resourceCulture);
            }
        }
        
        public static string msg_instrumentNoLimit_00 {
            get {
                return ResourceManager.GetString("msg_instrumentNoLimit_00", resourceCulture);
            }
        }
        
        public static string msg_instrumentNoLimit_01 {
            get {
                return ResourceManager.GetString("msg_instrumentNoLimit_01", resourceCulture);
            }
        }
        
        public static string msg_invalidvalue {
            get {
                return ResourceManager.GetString("msg_invalidvalue", resourceCulture);
            }
        }
        
        public static string msg000 {
            get {
                return ResourceManager.GetString("msg000", resourceCulture);
            }
        }
        
        public static string msg001 {
            get {
                return ResourceManager.GetString("msg001", resourceCulture);
            }
        }
        
        public static string msg002 {
            get {
                return ResourceManager.GetString("msg002", resourceCulture);
            }
        }
        
        public static string msg003 {
            get {
                return ResourceManager.GetString("msg003", resourceCulture);
            }
        }
        
        public static string msg004 {
            get {
                return ResourceManager.GetString("msg004", resourceCulture);
            }
        }
        
        public static string msg005 {
            get {
                return ResourceManager.GetString("msg005", resourceCulture);
            }
        }
        
        public static string msg006 {
            get {
                return ResourceManager.GetString("msg006", resourceCulture);
            }
        }
        
        public static string msg007 {
            get {
                return ResourceManager.GetString("msg007", resourceCulture);
            }
        }
        
        public static string msg008 {
            get {
                return ResourceManager.GetString("msg008", resourceCulture);
            }
        }
        
        public static string msg014 {
            get {
                return ResourceManager.GetString("msg014", resourceCulture);
            }
        }
        
        public static string msg017 {
            get {
                return ResourceManager.GetString("msg017", resourceCulture);
            }
        }
        
        public static string msg018 {
            get {
                return ResourceManager.GetString("msg018", resourceCulture);
            }
        }
        
        public static string msg037 {
            get {
                return ResourceManager.GetString("msg037", resourceCulture);
            }
        }
        
        public static string msg039 {
            get {
                return ResourceManager.GetString("msg039", resourceCulture);
            }
        }
        
        public static string msg043 {
            get {
                return ResourceManager.GetString("msg043", resourceCulture);
            }
        }
        
        public static string msg055 {
            get {
                return ResourceManager.GetString("msg055", resourceCulture);
            }
        }
        
        public static string msg056 {
            get {
                return ResourceManager.GetString("msg056", resourceCulture);
            }
        }
        
        public static string msg115 {
            get {
                return ResourceManager.GetString("msg115", resourceCulture);
            }
        }
        
        public static string msg120 {
            get {
                return ResourceManager.GetString("msg120", resourceCulture);
            }
        }
        
        public static string msg121 {
            get {
                return ResourceManager.GetString("msg121", resourceCulture);
            }
        }
        
        public static string msg136 {
            get {
                return ResourceManager.GetString("msg136", resourceCulture);
            }
        }
        
        public static string msg137 {
            get {
                return ResourceManager.GetString("msg137", resourceCulture);
            }
        }
        
        public static string msg138 {
            get {
                return ResourceManager.GetString("msg138", resourceCulture);
            }
        }
        
        public static string msg139 {
            get {
                return ResourceManager.GetString("msg139", resourceCulture);
            }
        }
        
        public static string msg140 {
            get {
                return ResourceManager.GetString("msg140", resourceCulture);
            }
        }
        
        public static string msg141 {
            get {
                return ResourceManager.GetString("msg141", resourceCulture);
            }
        }
        
        public static string msg142 {
            get {
                return ResourceManager.GetString("msg142", resourceCulture);
            }
        }
        
        public static string msg143 {
            get {
                return ResourceManager.GetString("msg143", resourceCulture);
            }
        }
        
        public static string msg144 {
            get {
                return ResourceManager.GetString("msg144", resourceCulture);
            }
        }
        
        public static string msg147 {
            get {
                return ResourceManager.GetString("msg147", resourceCulture);
            }
        }
        
        public static string msg151 {
            get {
                return ResourceManager.GetString("msg151", resourceCulture);
            }
        }
        
        public static string msg152 {
            get {
                return ResourceManager.GetString("msg152", resourceCulture);
            }
        }
        
        public static string msg160 {
            get {
                return ResourceManager.GetString("msg160", resourceCulture);
            }
        }
        
        public static string msg162 {
            get {
                return ResourceManager.GetString("msg162", resourceCulture);
            }
        }
        
        public static string msg163 {
            get {
                return ResourceManager.GetString("msg163", resourceCulture);
            }
        }
        
        public static string msg164 {
            get {
                return ResourceManager.GetString("msg164", resourceCulture);
            }
        }
        
        public static string msg165 {
            get {
                return ResourceManager.GetString("msg165", resourceCulture);
            }
        }
        
        public static string msg166 {
            get {
                return ResourceManager.GetString("msg166", resourceCulture);
            }
        }
        
        public static string msg167 {
            get {
                return ResourceManager.GetString("msg167", resourceCulture);
            }
        }
        
        public static string msg168 {
            get {
                return ResourceManager.GetString("msg168", resourceCulture);
            }
        }
        
        public static string msg169 {
            get {
                return ResourceManager.GetString("msg169", resourceCulture);
            }
        }
        
        public static string msg170 {
            get {
                return ResourceManager.GetString("msg170", resourceCulture);
            }
        }
        
        public static string msg171 {
            get {
                return ResourceManager.GetString("msg171", resourceCulture);
            }
        }
        
        public static string msg172 {
            get {
                return ResourceManager.GetString("msg172", resourceCulture);
            }
        }
        
        public static string msg173 {
            get {
                return ResourceManager.GetString("msg173", resourceCulture);
            }
        }
        
        public static string msg174 {
            get {
                return ResourceManager.GetString("msg174", resourceCulture);
            }
        }
        
        public static string msg175 {
            get {
                return ResourceManager.GetString("msg175", resourceCulture);
            }
        }
        
        public static string msg185 {
            get {
                return ResourceManager.GetString("msg185", resourceCulture);
            }
        }
        
        public static string msg186 {
            get {
                return ResourceManager.GetString("msg186", resourceCulture);
            }
        }
        
        public static string msg187 {
            get {
                return ResourceManager.GetString("msg187", resourceCulture);
            }
        }
        
        public static string msg188 {
            get {
                return ResourceManager.GetString("msg188", resourceCulture);
            }
        }
        
        public static string msg190 {
            get {
                return ResourceManager.GetString("msg190", resourceCulture);
            }
        }
        
        public static string msg191 {
            get {
                return ResourceManager.GetString("msg191", resourceCulture);
            }
        }
        
        public static string msg192 {
            get {
                return ResourceManager.GetString("msg192", resourceCulture);
            }
        }
        
        public static string msg193 {
            get {
                return ResourceManager.GetString("msg193", resourceCulture);
            }
        }
        
        public static string msg194 {
            get {
                return ResourceManager.GetString("msg194", resourceCulture);
            }
        }
        
        public static string msg195 {
            get {
                return ResourceManager.GetString("msg195", resourceCulture);
            }
        }
        
        public static string msg196 {
            get {
                return ResourceManager.GetString("msg196", resourceCulture);
            }
        }
        
        public static string msg197 {
            get {
                return ResourceManager.GetString("msg197", resourceCulture);
            }
        }
        
        public static string Name_0000H {
            get {
                return ResourceManager.GetString("Name_0000H", resourceCulture);
            }
        }
        
        public static string Name_0001H {
            get {
                return ResourceManager.GetString("Name_0001H", resourceCulture);
            }
        }
        
        public static string Name_0002H {
            get {
                return ResourceManager.GetString("Name_0002H", resourceCulture);
            }
        }
        
        public static string Name_0003H {
            get {
                return ResourceManager.GetString("Name_0003H", resourceCulture);
            }
        }
        
        public static string Name_0004H {
            get {
                return ResourceManager.GetString("Name_0004H", resourceCulture);
            }
        }
        
        public static string Name_0005H {
            get {
                return ResourceManager.GetString("Name_0005H", resourceCulture);
            }
        }
        
        public static string Name_0006H {
            get {
                return ResourceManager.GetString("Name_0006H", resourceCulture);
            }
        }
        
        public static string Name_0007H {
            get {
                return ResourceManager.GetString("Name_0007H", resourceCulture);
            }
        }
        
        public static string Name_0008H {
            get {
                return ResourceManager.GetString("Name_0008H", resourceCulture);
            }
        }
        
        public static string Name_0020H {
            get {
                return ResourceManager.GetString("Name_0020H", resourceCulture);
            }
        }
        
        public static string Name_0021H {
            get {
                return ResourceManager.GetString("Name_0021H", resourceCulture);
            }
        }
        
        public static string Name_0022H {
            get {
                return ResourceManager.GetString("Name_0022H", resourceCulture);
            }
        }
        
        public static string Name_0023H {
            get {
                return ResourceManager.GetString("Name_0023H", resourceCulture);
            }
        }
        
        public static string Name_0024H {
            get {
                return ResourceManager.GetString("Name_0024H", resourceCulture);
            }
        }
        
        public static string Name_0025H {
            get {
                return ResourceManager.GetString("Name_0025H", resourceCulture);
            }
        }
        
        public static string Name_0026H {
            get {
                return ResourceManager.GetString("Name_0026H", resourceCulture);
            }
        }
        
        public static string Name_0027H {
            get {
                return ResourceManager.GetString("Name_0027H", resourceCulture);
            }
        }
        
        public static string Name_0028H {
            get {
                return ResourceManager.GetString("Name_0028H", resourceCulture);
            }
        }
        
        public static string Name_0029H {
            get {
                return ResourceManager.GetString("Name_0029H", resourceCulture);
            }
        }
        
        public static string Name_0030H {
            get {
                return ResourceManager.GetString("Name_0030H", resourceCulture);
            }
        }
        
        public static string Name_0031H {
            get {
                return ResourceManager.GetString("Name_0031H", resourceCulture);
            }
        }
        
        public static string Name_0032H {
            get {
                return ResourceManager.GetString("Name_0032H", resourceCulture);
            }
        }
        
        public static string Name_0033H {
            get {
                return ResourceManager.GetString("Name_0033H", resourceCulture);
            }
        }
        
        public static string Name_0034H {
            get {
                return ResourceManager.GetString("Name_0034H", resourceCulture);
            }
        }
        
        public static string Name_0035H {
            get {
                return ResourceManager.GetString("Name_0035H", resourceCulture);
            }
        }
        
        public static string Name_0036H {
            get {
                return ResourceManager.GetString("Name_0036H", resourceCulture);
            }
        }
        
        public static string Name_0037H {
            get {
                return ResourceManager.GetString("Name_0037H", resourceCulture);
            }
        }
        
        public static string Name_0038H {
            get {
                return ResourceManager.GetString("Name_0038H", resourceCulture);
            }
        }
        
        public static string Name_0039H {
            get {
                return ResourceManager.GetString("Name_0039H", resourceCulture);
            }
        }
        
        public static string Name_003AH {
            get {
                return ResourceManager.GetString("Name_003AH", resourceCulture);
            }
        }
        
        public static string Name_003BH {
            get {
                return ResourceManager.GetString("Name_003BH", resourceCulture);
            }
        }
        
        public static string Name_003CH {
            get {
                return ResourceManager.GetString("Name_003CH", resourceCulture);
            }
        }
        
        public static string Name_003DH {
            get {
                return ResourceManager.GetString("Name_003DH", resourceCulture);
            }
        }
        
        public static string Name_003EH {
            get {
                return ResourceManager.GetString("Name_003EH", resourceCulture);
            }
        }
        
        public static string Name_003FH {
            get {
                return ResourceManager.GetString("Name_003FH", resourceCulture);
            }
        }
        
        public static string Name_0040H {
            get {
                return ResourceManager.GetString("Name_0040H", resourceCulture);
            }
        }
        
        public static string Name_0041H {
            get {
                return ResourceManager.GetString("Name_0041H", resourceCulture);
            }
        }
        
        public static string Name_0042H {
            get {
                return ResourceManager.GetString("Name_0042H", resourceCulture);
            }
        }
        
        public static string Name_0050H {
            get {
                return ResourceManager.GetString("Name_0050H", resourceCulture);
            }
        }
        
        public static string Name_0051H {
            get {
                return ResourceManager.GetString("Name_0051H", resourceCulture);
            }
        }
        
        public static string Name_0052H {
            get {
                return ResourceManager.GetString("Name_0052H", resourceCulture);
            }
        }
        
        public static string Name_0053H {
            get {
                return ResourceManager.GetString("Name_0053H", resourceCulture);
            }
        }
        
        public static string Name_0054H {
            get {
                return ResourceManager.GetString("Name_0054H", resourceCulture);
            }
        }
        
        public static string Name_0055H {
            get {
                return ResourceManager.GetString("Name_0055H", resourceCulture);
            }
        }
        
        public static string Name_0056H {
            get {
                return ResourceManager.GetString("Name_0056H", resourceCulture);
            }
        }
        
        public static string Name_0057H {
            get {
                return ResourceManager.GetString("Name_0057H", resourceCulture);
            }
        }
        
        public static string Name_0058H {
            get {
                return ResourceManager.GetString("Name_0058H", resourceCulture);
            }
        }
        
        public static string Name_0059H {
            get {
                return ResourceManager.GetString("Name_0059H", resourceCulture);
            }
        }
        
        public static string Name_005AH {
            get {
                return ResourceManager.GetString("Name_005AH", resourceCulture);
            }
        }
        
        public static string Name_005BH {
            get {
                return ResourceManager.GetString("Name_005BH", resourceCulture);
            }
        }
        
        public static string Name_005CH {
            get {
                return ResourceManager.GetString("Name_005CH", resourceCulture);
            }
        }
        
        public static string Name_005DH {
            get {
                return ResourceManager.GetString("Name_005DH", resourceCulture);
            }
        }
        
        public static string Name_005EH {
            get {
                return ResourceManager.GetString("Name_005EH", resourceCulture);
            }
        }
        
        public static string Name_005FH {
            get {
                return ResourceManager.GetString("Name_005FH", resourceCulture);
            }
        }
        
        public static string Name_0060H {
            get {
                return ResourceManager.GetString("Name_0060H", resourceCulture);
            }
        }
        
        public static string Name_0061H {
            get {
                return ResourceManager.GetString("Name_0061H", resourceCulture);
            }
        }
        
        public static string Name_0062H {
            get {
                return ResourceManager.GetString("Name_0062H", resourceCulture);
            }
        }
        
        public static string Name_0063H {
            get {
                return ResourceManager.GetString("Name_0063H", resourceCulture);
            }
        }
        
        public static string Name_0064H {
            get {
                return ResourceManager.GetString("Name_0064H", resourceCulture);
            }
        }
        
        public static string Name_0065H {
            get {
                return ResourceManager.GetString("Name_0065H", resourceCulture);
            }
        }
        
        public static string Name_0066H {
            get {
                return ResourceManager.GetString("Name_0066H", resourceCulture);
            }
        }
        
        public static string Name_0067H {
            get {
                return ResourceManager.GetString("Name_0067H", resourceCulture);
            }
        }
        
        public static string Name_0068H {
            get {
                return ResourceManager.GetString("Name_0068H", resourceCulture);
            }
        }
        
        public static string Name_0069H {
            get {
                return ResourceManager.GetString("Name_0069H", resourceCulture);
            }
        }
        
        public static string Name_006AH {
            get {
                return ResourceManager.GetString("Name_006AH", resourceCulture);
            }
        }
        
        public static string Name_0080H {
            get {
                return ResourceManager.GetString("Name_0080H", resourceCulture);
            }
        }
        
        public static string Name_0081H {
            get {
                return ResourceManager.GetString("Name_0081H", resourceCulture);
            }
        }
        
        public static string Name_0082H {
            get {
                return ResourceManager.GetString("Name_0082H", resourceCulture);
            }
        }
        
        public static string Name_0083H {
            get {
                return ResourceManager.GetString("Name_0083H", resourceCulture);
            }
        }
        
        public static string Name_0084H {
            get {
                return ResourceManager.GetString("Name_0084H", resourceCulture);
            }
        }
        
        public static string Name_0085H {
            get {
                return ResourceManager.GetString("Name_0085H", resourceCulture);
            }
        }
        
        public static string Name_0086H {
            get {
                return ResourceManager.GetString("Name_0086H", resourceCulture);
            }
        }
        
        public static string Name_0087H {
            get {
                return ResourceManager.GetString("Name_0087H", resourceCulture);
            }
        }
        
        public static string Name_0088H {
            get {
                return ResourceManager.GetString("Name_0088H", resourceCulture);
            }
        }
        
        public static string Name_0089H {
            get {
                return ResourceManager.GetString("Name_0089H", resourceCulture);
            }
        }
        
        public static string Name_008AH {
            get {
                return ResourceManager.GetString("Name_008AH", resourceCulture);
            }
        }
        
        public static string Name_0090H {
            get {
                return ResourceManager.GetString("Name_0090H", resourceCulture);
            }
        }
        
        public static string Name_0091H {
            get {
                return ResourceManager.GetString("Name_0091H", resourceCulture);
            }
        }
        
        public static string Name_0092H {
            get {
                return ResourceManager.GetString("Name_0092H", resourceCulture);
            }
        }
        
        public static string Name_0093H {
            get {
                return ResourceManager.GetString("Name_0093H", resourceCulture);
            }
        }
        
        public static string Name_0094H {
            get {
                return ResourceManager.GetString("Name_0094H", resourceCulture);
            }
        }
        
        public static string Name_0095H {
            get {
                return ResourceManager.GetString("Name_0095H", resourceCulture);
            }
        }
        
        public static string Name_0098H {
            get {
                return ResourceManager.GetString("Name_0098H", resourceCulture);
            }
        }
        
        public static string Name_0099H {
            get {
                return ResourceManager.GetString("Name_0099H", resourceCulture);
            }
        }
        
        public static string Name_009AH {
            get {
                return ResourceManager.GetString("Name_009AH", resourceCulture);
            }
        }
        
        public static string Name_009BH {
            get {
                return ResourceManager.GetString("Name_009BH", resourceCulture);
            }
        }
        
        public static string Name_009CH {
            get {
                return ResourceManager.GetString("Name_009CH", resourceCulture);
            }
        }
        
        public static string Name_00A0H {
            get {
                return ResourceManager.GetString("Name_00A0H", resourceCulture);
            }
        }
        
        public static string Name_00A1H {
            get {
                return ResourceManager.GetString("Name_00A1H", resourceCulture);
            }
        }
        
        public static string Name_00A2H {
            get {
                return ResourceManager.GetString("Name_00A2H", resourceCulture);
            }
        }
        
        public static string Name_00A3H {
            get {
                return ResourceManager.GetString("Name_00A3H", resourceCulture);
            }
        }
        
        public static string Name_00A8H {
            get {
                return ResourceManager.GetString("Name_00A8H", resourceCulture);
            }
        }
        
        public static string Name_00A9H {
            get {
                return ResourceManager.GetString("Name_00A9H", resourceCulture);
            }
        }
        
        public static string Name_00AAH {
            get {
                return ResourceManager.GetString("Name_00AAH", resourceCulture);
            }
        }
        
        public static string Name_00ACH {
            get {
                return ResourceManager.GetString("Name_00ACH", resourceCulture);
            }
        }
        
        public static string Name_00ADH {
            get {
                return ResourceManager.GetString("Name_00ADH", resourceCulture);
            }
        }
        
        public static string Name_00AEH {
            get {
                return ResourceManager.GetString("Name_00AEH", resourceCulture);
            }
        }
        
        public static string Name_00AFH {
            get {
                return ResourceManager.GetString("Name_00AFH", resourceCulture);
            }
        }
        
        public static string Name_00B0H {
            get {
                return ResourceManager.GetString("Name_00B0H", resourceCulture);
            }
        }
        
        public static string Name_00B1H {
            get {
                return ResourceManager.GetString("Name_00B1H", resourceCulture);
            }
        }
        
        public static string Name_00B2H {
            get {
                return ResourceManager.GetString("Name_00B2H", resourceCulture);
            }
        }
        
        public static string Name_00B3H {
            get {
                return ResourceManager.GetString("Name_00B3H", resourceCulture);
            }
        }
        
        public static string Name_00B4H {
            get {
                return ResourceManager.GetString("Name_00B4H", resourceCulture);
            }
        }
        
        public static string Name_00B5H {
            get {
                return ResourceManager.GetString("Name_00B5H", resourceCulture);
            }
        }
        
        public static string Name_00B6H {
            get {
                return ResourceManager.GetString("Name_00B6H", resourceCulture);
            }
        }
        
        public static string Name_00B7H {
            get {
                return ResourceManager.GetString("Name_00B7H", resourceCulture);
            }
        }
        
        public static string Name_00B8H {
            get {
                return ResourceManager.GetString("Name_00B8H", resourceCulture);
            }
        }
        
        public static string Name_00C0H {
            get {
                return ResourceManager.GetString("Name_00C0H", resourceCulture);
            }
        }
        
        public static string Name_00C1H {
            get {
                return ResourceManager.GetString("Name_00C1H", resourceCulture);
            }
        }
        
        public static string Name_00C2H {
            get {
                return ResourceManager.GetString("Name_00C2H", resourceCulture);
            }
        }
        
        public static string Name_00C3H {
            get {
                return ResourceManager.GetString("Name_00C3H", resourceCulture);
            }
        }
        
        public static string Name_00C4H {
            get {
                return ResourceManager.GetString("Name_00C4H", resourceCulture);
            }
        }
        
        public static string Name_00C5H {
            get {
                return ResourceManager.GetString("Name_00C5H", resourceCulture);
            }
        }
        
        public static string Name_00C6H {
            get {
                return ResourceManager.GetString("Name_00C6H", resourceCulture);
            }
        }
        
        public static string Name_00C7H {
            get {
                return ResourceManager.GetString("Name_00C7H", resourceCulture);
            }
        }
        
        public static string Name_00C8H {
            get {
                return ResourceManager.GetString("Name_00C8H", resourceCulture);
            }
        }
        
        public static string Name_00C9H {
            get {
                return ResourceManager.GetString("Name_00C9H", resourceCulture);
            }
        }
        
        public static string Name_00CAH {
            get {
                return ResourceManager.GetString("Name_00CAH", resourceCulture);
            }
        }
    }
}
