namespace ConsoleApp.Properties {
    public partial class Resources {
        public static string SubDisp_Copy_002_btnCancel {
            get {
                return ResourceManager.GetString("SubDisp_Copy_002_btnCancel", resourceCulture);
            }
        }
        public static string SubDisp_Copy_003_btnOK {
            get {
                return ResourceManager.GetString("SubDisp_Copy_003_btnOK", resourceCulture);
            }
        }
        public static string SubDisp_Copy_004_grb {
            get {
                return ResourceManager.GetString("SubDisp_Copy_004_grb", resourceCulture);
            }
        }
        public static string SubDisp_Copy_005_Label2 {
            get {
                return ResourceManager.GetString("SubDisp_Copy_005_Label2", resourceCulture);
            }
        }
        public static string SubDisp_Copy_006_Label3 {
            get {
                return ResourceManager.GetString("SubDisp_Copy_006_Label3", resourceCulture);
            }
        }
        public static string SubDisp_Copy_007_Label4 {
            get {
                return ResourceManager.GetString("SubDisp_Copy_007_Label4", resourceCulture);
            }
        }
        public static string SubDisp_Copy_008_Label5 {
            get {
                return ResourceManager.GetString("SubDisp_Copy_008_Label5", resourceCulture);
            }
        }
        public static string SubDisp_Copy_009_Copy {
            get {
                return ResourceManager.GetString("SubDisp_Copy_009_Copy", resourceCulture);
            }
        }
        public static string SubDisp_Copy_010_Paste {
            get {
                return ResourceManager.GetString("SubDisp_Copy_010_Paste", resourceCulture);
            }
        }
        public static string SubDisp_Copy_011_CmbCopy_Items1 {
            get {
                return ResourceManager.GetString("SubDisp_Copy_011_CmbCopy_Items1", resourceCulture);
            }
        }
        public static string SubDisp_Copy_012_msg {
            get {
                return ResourceManager.GetString("SubDisp_Copy_012_msg", resourceCulture);
            }
        }
        public static string SubDisp_Copy_013_msg {
            get {
                return ResourceManager.GetString("SubDisp_Copy_013_msg", resourceCulture);
            }
        }
        public static string SubDisp_Copy_014_DisplayCheckboxName {
            get {
                return ResourceManager.GetString("SubDisp_Copy_014_DisplayCheckboxName", resourceCulture);
            }
        }
        public static string tani001 {
            get {
                return ResourceManager.GetString("tani001", resourceCulture);
            }
        }
        public static string tani002 {
            get {
                return ResourceManager.GetString("tani002", resourceCulture);
            }
        }
        public static string tani003 {
            get {
                return ResourceManager.GetString("tani003", resourceCulture);
            }
        }
        public static string tani004 {
            get {
                return ResourceManager.GetString("tani004", resourceCulture);
            }
        }
        public static string tani005 {
            get {
                return ResourceManager.GetString("tani005", resourceCulture);
            }
        }
        public static string tani006 {
            get {
                return ResourceManager.GetString("tani006", resourceCulture);
            }
        }
        public static string tani007 {
            get {
                return ResourceManager.GetString("tani007", resourceCulture);
            }
        }
        public static string tani008 {
            get {
                return ResourceManager.GetString("tani008", resourceCulture);
            }
        }
        public static string tani009 {
            get {
                return ResourceManager.GetString("tani009", resourceCulture);
            }
        }
        public static string tani010 {
            get {
                return ResourceManager.GetString("tani010", resourceCulture);
            }
        }
        public static string tani011 {
            get {
                return ResourceManager.GetString("tani011", resourceCulture);
            }
        }
        public static string tani012 {
            get {
                return ResourceManager.GetString("tani012", resourceCulture);
            }
        }
        public static string tani013 {
            get {
                return ResourceManager.GetString("tani013", resourceCulture);
            }
        }
        public static string tani014 {
            get {
                return ResourceManager.GetString("tani014", resourceCulture);
            }
        }
        public static string tani015 {
            get {
                return ResourceManager.GetString("tani015", resourceCulture);
            }
        }
        public static string tani016 {
            get {
                return ResourceManager.GetString("tani016", resourceCulture);
            }
        }
        public static string tani017 {
            get {
                return ResourceManager.GetString("tani017", resourceCulture);
            }
        }
        public static string tani018 {
            get {
                return ResourceManager.GetString("tani018", resourceCulture);
            }
        }
    }
}
