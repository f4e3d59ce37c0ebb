namespace ConsoleApp.Properties {
    
    
    public partial class Resources {
        
        public static string OptionSet_24 {
            get {
                return ResourceManager.GetString("OptionSet_24", resourceCulture);
            }
        }
        
        public static string OptionSet_25 {
            get {
                return ResourceManager.GetString("OptionSet_25", resourceCulture);
            }
        }
        
        public static string OptionSet_26 {
            get {
                return ResourceManager.GetString("OptionSet_26", resourceCulture);
            }
        }
        
        public static string OptionSet_27 {
            get {
                return ResourceManager.GetString("OptionSet_27", resourceCulture);
            }
        }
        
        public static string OptionSet_28 {
            get {
                return ResourceManager.GetString("OptionSet_28", resourceCulture);
            }
        }
        
        public static string OptionSet_29 {
            get {
                return ResourceManager.GetString("OptionSet_29", resourceCulture);
            }
        }
        
        public static string OptionSet_30 {
            get {
                return ResourceManager.GetString("OptionSet_30", resourceCulture);
            }
        }
        
        public static string OptionSet_31 {
            get {
                return ResourceManager.GetString("OptionSet_31", resourceCulture);
            }
        }
        
        public static string OptionSet_32 {
            get {
                return ResourceManager.GetString("OptionSet_32", resourceCulture);
            }
        }
        
        public static string OptionSet_33 {
            get {
                return ResourceManager.GetString("OptionSet_33", resourceCulture);
            }
        }
        
        public static string PasswordCheckBox {
            get {
                return ResourceManager.GetString("PasswordCheckBox", resourceCulture);
            }
        }
        
        public static string PasswordInput_000_formPasswordInput {
            get {
                return ResourceManager.GetString("PasswordInput_000_formPasswordInput", resourceCulture);
            }
        }
        
        public static string PasswordInput_001_btnCancel {
            get {
                return ResourceManager.GetString("PasswordInput_001_btnCancel", resourceCulture);
            }
        }
        
        public static string PasswordInput_002_btnOK {
            get {
                return ResourceManager.GetString("PasswordInput_002_btnOK", resourceCulture);
            }
        }
        
        public static string PasswordInput_003_labelPassword {
            get {
                return ResourceManager.GetString("PasswordInput_003_labelPassword", resourceCulture);
            }
        }
        
        public static string PasswordInput_msg003 {
            get {
                return ResourceManager.GetString("PasswordInput_msg003", resourceCulture);
            }
        }
        
        public static string PasswordInput_msg004 {
            get {
                return ResourceManager.GetString("PasswordInput_msg004", resourceCulture);
            }
        }
        
        public static string PasswordSet_000_formPasswordSet {
            get {
                return ResourceManager.GetString("PasswordSet_000_formPasswordSet", resourceCulture);
            }
        }
        
        public static string PasswordSet_001_btnCancel {
            get {
                return ResourceManager.GetString("PasswordSet_001_btnCancel", resourceCulture);
            }
        }
        
        public static string PasswordSet_002_btnOK {
            get {
                return ResourceManager.GetString("PasswordSet_002_btnOK", resourceCulture);
            }
        }
        
        public static string PasswordSet_003_lblNewPassword1 {
            get {
                return ResourceManager.GetString("PasswordSet_003_lblNewPassword1", resourceCulture);
            }
        }
        
        public static string PasswordSet_004_lblNewPassword2 {
            get {
                return ResourceManager.GetString("PasswordSet_004_lblNewPassword2", resourceCulture);
            }
        }
        
        public static string PasswordSet_005_lblNowPassword {
            get {
                return ResourceManager.GetString("PasswordSet_005_lblNowPassword", resourceCulture);
            }
        }
        
        public static string PasswordSet_006_PasswordRegistrationMenuItem {
            get {
                return ResourceManager.GetString("PasswordSet_006_PasswordRegistrationMenuItem", resourceCulture);
            }
        }
        
        public static string SettingDisp_000 {
            get {
                return ResourceManager.GetString("SettingDisp_000", resourceCulture);
            }
        }
        
        public static string SIFItem_00 {
            get {
                return ResourceManager.GetString("SIFItem_00", resourceCulture);
            }
        }
        
        public static string SIFItem_01 {
            get {
                return ResourceManager.GetString("SIFItem_01", resourceCulture);
            }
        }
        
        public static string SIFItem_02 {
            get {
                return ResourceManager.GetString("SIFItem_02", resourceCulture);
            }
        }
        
        public static string SIFItem_03 {
            get {
                return ResourceManager.GetString("SIFItem_03", resourceCulture);
            }
        }
        
        public static string SIFItem_04 {
            get {
                return ResourceManager.GetString("SIFItem_04", resourceCulture);
            }
        }
        
        public static string SIFItem_05 {
            get {
                return ResourceManager.GetString("SIFItem_05", resourceCulture);
            }
        }
        
        public static string SIFItem_06 {
            get {
                return ResourceManager.GetString("SIFItem_06", resourceCulture);
            }
        }
        
        public static string SIFItem_07 {
            get {
                return ResourceManager.GetString("SIFItem_07", resourceCulture);
            }
        }
        
        public static string SIFItem_08 {
            get {
                return ResourceManager.GetString("SIFItem_08", resourceCulture);
            }
        }
        
        public static string SIFItem_09 {
            get {
                return ResourceManager.GetString("SIFItem_09", resourceCulture);
            }
        }
        
        public static string SIFItem_10 {
            get {
                return ResourceManager.GetString("SIFItem_10", resourceCulture);
            }
        }
        
        public static string SIFItem_11 {
            get {
                return ResourceManager.GetString("SIFItem_11", resourceCulture);
            }
        }
        
        public static string SIFItem_12 {
            get {
                return ResourceManager.GetString("SIFItem_12", resourceCulture);
            }
        }
        
        public static string SIFItem_13 {
            get {
                return ResourceManager.GetString("SIFItem_13", resourceCulture);
            }
        }
        
        public static string SIFItem_14 {
            get {
                return ResourceManager.GetString("SIFItem_14", resourceCulture);
            }
        }
        
        public static string SIFItem_15 {
            get {
                return ResourceManager.GetString("SIFItem_15", resourceCulture);
            }
        }
        
        public static string SIFItem_16 {
            get {
                return ResourceManager.GetString("SIFItem_16", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_000 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_000", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_001 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_001", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_002 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_002", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_003 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_003", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_004 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_004", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_005 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_005", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_006 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_006", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_007 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_007", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_008 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_008", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_009 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_009", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_010 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_010", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_011 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_011", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_012 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_012", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_013 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_013", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_014 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_014", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_015 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_015", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_016 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_016", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_017 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_017", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_018 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_018", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_019 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_019", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_020 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_020", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_021 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_021", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_022 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_022", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_023 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_023", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_024 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_024", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_025 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_025", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_026 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_026", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_027 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_027", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_028 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_028", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_029 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_029", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_030 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_030", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_031 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_031", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_032 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_032", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_033 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_033", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_034 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_034", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_035 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_035", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_036 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_036", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_037 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_037", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_038 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_038", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_039 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_039", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_040 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_040", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_041 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_041", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_042 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_042", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_043 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_043", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_044 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_044", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_045 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_045", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_046 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_046", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_047 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_047", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_048 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_048", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_049 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_049", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_050 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_050", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_051 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_051", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_052 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_052", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_053 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_053", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_054 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_054", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_055 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_055", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_056 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_056", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_057 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_057", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_058 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_058", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_059 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_059", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_060 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_060", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_061 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_061", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_062 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_062", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_063 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_063", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_064 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_064", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_065 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_065", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_066 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_066", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_067 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_067", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_068 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_068", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_069 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_069", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_070 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_070", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_071 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_071", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_072 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_072", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_073 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_073", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_074 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_074", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_075 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_075", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_076 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_076", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_077 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_077", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_078 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_078", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_079 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_079", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_080 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_080", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_081 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_081", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_082 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_082", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_083 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_083", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_084 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_084", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_085 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_085", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_086 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_086", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_087 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_087", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_088 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_088", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_089 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_089", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_090 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_090", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_091 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_091", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_092 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_092", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_093 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_093", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_094 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_094", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_095 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_095", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_096 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_096", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_097 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_097", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_098 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_098", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_099 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_099", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_100 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_100", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_101 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_101", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_102 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_102", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_103 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_103", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_104 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_104", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_105 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_105", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_106 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_106", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_107 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_107", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_108 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_108", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_109 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_109", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_110 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_110", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_111 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_111", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_112 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_112", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_113 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_113", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_114 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_114", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_115 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_115", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_116 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_116", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_117 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_117", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_118 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_118", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_119 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_119", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_120 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_120", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_121 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_121", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_122 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_122", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_123 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_123", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_124 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_124", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_125 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_125", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_126 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_126", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_127 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_127", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_128 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_128", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_129 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_129", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_130 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_130", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_131 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_131", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_132 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_132", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_133 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_133", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_134 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_134", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_135 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_135", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_136 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_136", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_137 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_137", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_138 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_138", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_139 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_139", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_140 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_140", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_141 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_141", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_142 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_142", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_143 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_143", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_144 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_144", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_145 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_145", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_146 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_146", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_147 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_147", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_148 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_148", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_149 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_149", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_150 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_150", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_151 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_151", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_152 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_152", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_153 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_153", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_154 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_154", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_155 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_155", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_156 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_156", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_157 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_157", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_158 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_158", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_159 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_159", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_160 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_160", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_161 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_161", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_162 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_162", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_163 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_163", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_164 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_164", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_165 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_165", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_166 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_166", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_167 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_167", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_168 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_168", resourceCulture);
            }
        }
        
        public static string SIFItemDisplay_169 {
            get {
                return ResourceManager.GetString("SIFItemDisplay_169", resourceCulture);
            }
        }
        
        public static string SIFmsg_00 {
            get {
                return ResourceManager.GetString("SIFmsg_00", resourceCulture);
            }
        }
        
        public static string SIFmsg_01 {
            get {
                return ResourceManager.GetString("SIFmsg_01", resourceCulture);
            }
        }
        
        public static string SoftName_000 {
            get {
                return ResourceManager.GetString("SoftName_000", resourceCulture);
            }
        }
        
        public static string SubDisp_Copy_000_MenuTitle {
            get {
                return ResourceManager.GetString("SubDisp_Copy_000_MenuTitle", resourceCulture);
            }
        }
        
        public static string SubDisp_Copy_001_formSubDisp_File {
            get {
                return ResourceManager.GetString("SubDisp_Copy_001_formSubDisp_File", resourceCulture);
            }
        }
    }
}
