namespace ConsoleApp.Properties {
    public partial class Resources {
        
        public static string Name_00CBH {
            get {
                return ResourceManager.GetString("Name_00CBH", resourceCulture);
            }
        }
        
        public static string Name_00CCH {
            get {
                return ResourceManager.GetString("Name_00CCH", resourceCulture);
            }
        }
        
        public static string Name_00CDH {
            get {
                return ResourceManager.GetString("Name_00CDH", resourceCulture);
            }
        }
        
        public static string Name_00CEH {
            get {
                return ResourceManager.GetString("Name_00CEH", resourceCulture);
            }
        }
        
        public static string Name_00D0H {
            get {
                return ResourceManager.GetString("Name_00D0H", resourceCulture);
            }
        }
        
        public static string Name_00D1H {
            get {
                return ResourceManager.GetString("Name_00D1H", resourceCulture);
            }
        }
        
        public static string Name_00D2H {
            get {
                return ResourceManager.GetString("Name_00D2H", resourceCulture);
            }
        }
        
        public static string Name_00D3H {
            get {
                return ResourceManager.GetString("Name_00D3H", resourceCulture);
            }
        }
        
        public static string Name_00D4H {
            get {
                return ResourceManager.GetString("Name_00D4H", resourceCulture);
            }
        }
        
        public static string Name_00D5H {
            get {
                return ResourceManager.GetString("Name_00D5H", resourceCulture);
            }
        }
        
        public static string Name_00D6H {
            get {
                return ResourceManager.GetString("Name_00D6H", resourceCulture);
            }
        }
        
        public static string Name_00D8H {
            get {
                return ResourceManager.GetString("Name_00D8H", resourceCulture);
            }
        }
        
        public static string Name_00D9H {
            get {
                return ResourceManager.GetString("Name_00D9H", resourceCulture);
            }
        }
        
        public static string Name_00E0H {
            get {
                return ResourceManager.GetString("Name_00E0H", resourceCulture);
            }
        }
        
        public static string Name_00E1H {
            get {
                return ResourceManager.GetString("Name_00E1H", resourceCulture);
            }
        }
        
        public static string Name_00E2H {
            get {
                return ResourceManager.GetString("Name_00E2H", resourceCulture);
            }
        }
        
        public static string Name_00E3H {
            get {
                return ResourceManager.GetString("Name_00E3H", resourceCulture);
            }
        }
        
        public static string Name_00E4H {
            get {
                return ResourceManager.GetString("Name_00E4H", resourceCulture);
            }
        }
        
        public static string Name_00E5H {
            get {
                return ResourceManager.GetString("Name_00E5H", resourceCulture);
            }
        }
        
        public static string Name_00E6H {
            get {
                return ResourceManager.GetString("Name_00E6H", resourceCulture);
            }
        }
        
        public static string Name_00E7H {
            get {
                return ResourceManager.GetString("Name_00E7H", resourceCulture);
            }
        }
        
        public static string Name_00E8H {
            get {
                return ResourceManager.GetString("Name_00E8H", resourceCulture);
            }
        }
        
        public static string Name_00E9H {
            get {
                return ResourceManager.GetString("Name_00E9H", resourceCulture);
            }
        }
        
        public static string Name_00EAH {
            get {
                return ResourceManager.GetString("Name_00EAH", resourceCulture);
            }
        }
        
        public static string Name_00EBH {
            get {
                return ResourceManager.GetString("Name_00EBH", resourceCulture);
            }
        }
        
        public static string Name_03E8H {
            get {
                return ResourceManager.GetString("Name_03E8H", resourceCulture);
            }
        }
        
        public static string Name_03E9H {
            get {
                return ResourceManager.GetString("Name_03E9H", resourceCulture);
            }
        }
        
        public static string Name_03EAH {
            get {
                return ResourceManager.GetString("Name_03EAH", resourceCulture);
            }
        }
        
        public static string Name_03EBH {
            get {
                return ResourceManager.GetString("Name_03EBH", resourceCulture);
            }
        }
        
        public static string Name_03ECH {
            get {
                return ResourceManager.GetString("Name_03ECH", resourceCulture);
            }
        }
        
        public static string Name_03EDH {
            get {
                return ResourceManager.GetString("Name_03EDH", resourceCulture);
            }
        }
        
        public static string Name_03EEH {
            get {
                return ResourceManager.GetString("Name_03EEH", resourceCulture);
            }
        }
        
        public static string Name_03EFH {
            get {
                return ResourceManager.GetString("Name_03EFH", resourceCulture);
            }
        }
        
        public static string Name_03F0H {
            get {
                return ResourceManager.GetString("Name_03F0H", resourceCulture);
            }
        }
        
        public static string Name_03F1H {
            get {
                return ResourceManager.GetString("Name_03F1H", resourceCulture);
            }
        }
        
        public static string Name_03F2H {
            get {
                return ResourceManager.GetString("Name_03F2H", resourceCulture);
            }
        }
        
        public static string Name_03F3H {
            get {
                return ResourceManager.GetString("Name_03F3H", resourceCulture);
            }
        }
        
        public static string Name_03F4H {
            get {
                return ResourceManager.GetString("Name_03F4H", resourceCulture);
            }
        }
        
        public static string Name_03F5H {
            get {
                return ResourceManager.GetString("Name_03F5H", resourceCulture);
            }
        }
        
        public static string Name_03F6H {
            get {
                return ResourceManager.GetString("Name_03F6H", resourceCulture);
            }
        }
        
        public static string Name_03F7H {
            get {
                return ResourceManager.GetString("Name_03F7H", resourceCulture);
            }
        }
        
        public static string Name_03F8H {
            get {
                return ResourceManager.GetString("Name_03F8H", resourceCulture);
            }
        }
        
        public static string Name_03F9H {
            get {
                return ResourceManager.GetString("Name_03F9H", resourceCulture);
            }
        }
        
        public static string Name_03FAH {
            get {
                return ResourceManager.GetString("Name_03FAH", resourceCulture);
            }
        }
        
        public static string Name_03FBH {
            get {
                return ResourceManager.GetString("Name_03FBH", resourceCulture);
            }
        }
        
        public static string Name_03FCH {
            get {
                return ResourceManager.GetString("Name_03FCH", resourceCulture);
            }
        }
        
        public static string Name_03FDH {
            get {
                return ResourceManager.GetString("Name_03FDH", resourceCulture);
            }
        }
        
        public static string Name_0400H {
            get {
                return ResourceManager.GetString("Name_0400H", resourceCulture);
            }
        }
        
        public static string Name_0401H {
            get {
                return ResourceManager.GetString("Name_0401H", resourceCulture);
            }
        }
        
        public static string Name_0402H {
            get {
                return ResourceManager.GetString("Name_0402H", resourceCulture);
            }
        }
        
        public static string Name_0403H {
            get {
                return ResourceManager.GetString("Name_0403H", resourceCulture);
            }
        }
        
        public static string Name_0404H {
            get {
                return ResourceManager.GetString("Name_0404H", resourceCulture);
            }
        }
        
        public static string Name_0405H {
            get {
                return ResourceManager.GetString("Name_0405H", resourceCulture);
            }
        }
        
        public static string Name_0406H {
            get {
                return ResourceManager.GetString("Name_0406H", resourceCulture);
            }
        }
        
        public static string Name_0407H {
            get {
                return ResourceManager.GetString("Name_0407H", resourceCulture);
            }
        }
        
        public static string Name_0408H {
            get {
                return ResourceManager.GetString("Name_0408H", resourceCulture);
            }
        }
        
        public static string Name_0409H {
            get {
                return ResourceManager.GetString("Name_0409H", resourceCulture);
            }
        }
        
        public static string Name_040AH {
            get {
                return ResourceManager.GetString("Name_040AH", resourceCulture);
            }
        }
        
        public static string Name_040BH {
            get {
                return ResourceManager.GetString("Name_040BH", resourceCulture);
            }
        }
        
        public static string Name_040CH {
            get {
                return ResourceManager.GetString("Name_040CH", resourceCulture);
            }
        }
        
        public static string Name_040DH {
            get {
                return ResourceManager.GetString("Name_040DH", resourceCulture);
            }
        }
        
        public static string Name_040EH {
            get {
                return ResourceManager.GetString("Name_040EH", resourceCulture);
            }
        }
        
        public static string Name_040FH {
            get {
                return ResourceManager.GetString("Name_040FH", resourceCulture);
            }
        }
        
        public static string Name_0410H {
            get {
                return ResourceManager.GetString("Name_0410H", resourceCulture);
            }
        }
        
        public static string Name_0411H {
            get {
                return ResourceManager.GetString("Name_0411H", resourceCulture);
            }
        }
        
        public static string Name_0412H {
            get {
                return ResourceManager.GetString("Name_0412H", resourceCulture);
            }
        }
        
        public static string Name_0413H {
            get {
                return ResourceManager.GetString("Name_0413H", resourceCulture);
            }
        }
        
        public static string Name_1000H {
            get {
                return ResourceManager.GetString("Name_1000H", resourceCulture);
            }
        }
        
        public static string Name_1001H {
            get {
                return ResourceManager.GetString("Name_1001H", resourceCulture);
            }
        }
        
        public static string Name_1002H {
            get {
                return ResourceManager.GetString("Name_1002H", resourceCulture);
            }
        }
        
        public static string Name_1003H {
            get {
                return ResourceManager.GetString("Name_1003H", resourceCulture);
            }
        }
        
        public static string Name_1004H {
            get {
                return ResourceManager.GetString("Name_1004H", resourceCulture);
            }
        }
        
        public static string Name_1005H {
            get {
                return ResourceManager.GetString("Name_1005H", resourceCulture);
            }
        }
        
        public static string Name_1006H {
            get {
                return ResourceManager.GetString("Name_1006H", resourceCulture);
            }
        }
        
        public static string Name_1007H {
            get {
                return ResourceManager.GetString("Name_1007H", resourceCulture);
            }
        }
        
        public static string Name_1008H {
            get {
                return ResourceManager.GetString("Name_1008H", resourceCulture);
            }
        }
        
        public static string Name_1009H {
            get {
                return ResourceManager.GetString("Name_1009H", resourceCulture);
            }
        }
        
        public static string Name_100AH {
            get {
                return ResourceManager.GetString("Name_100AH", resourceCulture);
            }
        }
        
        public static string Name_100BH {
            get {
                return ResourceManager.GetString("Name_100BH", resourceCulture);
            }
        }
        
        public static string Name_100CH {
            get {
                return ResourceManager.GetString("Name_100CH", resourceCulture);
            }
        }
        
        public static string Name_100DH {
            get {
                return ResourceManager.GetString("Name_100DH", resourceCulture);
            }
        }
        
        public static string Name_100EH {
            get {
                return ResourceManager.GetString("Name_100EH", resourceCulture);
            }
        }
        
        public static string Name_100FH {
            get {
                return ResourceManager.GetString("Name_100FH", resourceCulture);
            }
        }
        
        public static string Name_1010H {
            get {
                return ResourceManager.GetString("Name_1010H", resourceCulture);
            }
        }
        
        public static string Name_1011H {
            get {
                return ResourceManager.GetString("Name_1011H", resourceCulture);
            }
        }
        
        public static string Name_1012H {
            get {
                return ResourceManager.GetString("Name_1012H", resourceCulture);
            }
        }
        
        public static string Name_1013H {
            get {
                return ResourceManager.GetString("Name_1013H", resourceCulture);
            }
        }
        
        public static string Name_1014H {
            get {
                return ResourceManager.GetString("Name_1014H", resourceCulture);
            }
        }
        
        public static string Name_1015H {
            get {
                return ResourceManager.GetString("Name_1015H", resourceCulture);
            }
        }
        
        public static string Name_1016H {
            get {
                return ResourceManager.GetString("Name_1016H", resourceCulture);
            }
        }
        
        public static string Name_1017H {
            get {
                return ResourceManager.GetString("Name_1017H", resourceCulture);
            }
        }
        
        public static string Name_1018H {
            get {
                return ResourceManager.GetString("Name_1018H", resourceCulture);
            }
        }
        
        public static string Name_1019H {
            get {
                return ResourceManager.GetString("Name_1019H", resourceCulture);
            }
        }
        
        public static string Name_101AH {
            get {
                return ResourceManager.GetString("Name_101AH", resourceCulture);
            }
        }
        
        public static string Name_101BH {
            get {
                return ResourceManager.GetString("Name_101BH", resourceCulture);
            }
        }
        
        public static string Name_101CH {
            get {
                return ResourceManager.GetString("Name_101CH", resourceCulture);
            }
        }
        
        public static string Name_101DH {
            get {
                return ResourceManager.GetString("Name_101DH", resourceCulture);
            }
        }
        
        public static string Name_101EH {
            get {
                return ResourceManager.GetString("Name_101EH", resourceCulture);
            }
        }
        
        public static string Name_101FH {
            get {
                return ResourceManager.GetString("Name_101FH", resourceCulture);
            }
        }
        
        public static string Name_1020H {
            get {
                return ResourceManager.GetString("Name_1020H", resourceCulture);
            }
        }
        
        public static string Name_1021H {
            get {
                return ResourceManager.GetString("Name_1021H", resourceCulture);
            }
        }
        
        public static string Name_1022H {
            get {
                return ResourceManager.GetString("Name_1022H", resourceCulture);
            }
        }
        
        public static string Name_1023H {
            get {
                return ResourceManager.GetString("Name_1023H", resourceCulture);
            }
        }
        
        public static string Name_1024H {
            get {
                return ResourceManager.GetString("Name_1024H", resourceCulture);
            }
        }
        
        public static string Name_1025H {
            get {
                return ResourceManager.GetString("Name_1025H", resourceCulture);
            }
        }
        
        public static string Name_1026H {
            get {
                return ResourceManager.GetString("Name_1026H", resourceCulture);
            }
        }
        
        public static string Name_1027H {
            get {
                return ResourceManager.GetString("Name_1027H", resourceCulture);
            }
        }
        
        public static string Name_1028H {
            get {
                return ResourceManager.GetString("Name_1028H", resourceCulture);
            }
        }
        
        public static string Name_1029H {
            get {
                return ResourceManager.GetString("Name_1029H", resourceCulture);
            }
        }
        
        public static string Name_102AH {
            get {
                return ResourceManager.GetString("Name_102AH", resourceCulture);
            }
        }
        
        public static string Name_102BH {
            get {
                return ResourceManager.GetString("Name_102BH", resourceCulture);
            }
        }
        
        public static string Name_102CH {
            get {
                return ResourceManager.GetString("Name_102CH", resourceCulture);
            }
        }
        
        public static string Name_102DH {
            get {
                return ResourceManager.GetString("Name_102DH", resourceCulture);
            }
        }
        
        public static string Name_102EH {
            get {
                return ResourceManager.GetString("Name_102EH", resourceCulture);
            }
        }
        
        public static string Name_102FH {
            get {
                return ResourceManager.GetString("Name_102FH", resourceCulture);
            }
        }
        
        public static string Name_1030H {
            get {
                return ResourceManager.GetString("Name_1030H", resourceCulture);
            }
        }
        
        public static string Name_1031H {
            get {
                return ResourceManager.GetString("Name_1031H", resourceCulture);
            }
        }
        
        public static string Name_1032H {
            get {
                return ResourceManager.GetString("Name_1032H", resourceCulture);
            }
        }
        
        public static string Name_1033H {
            get {
                return ResourceManager.GetString("Name_1033H", resourceCulture);
            }
        }
        
        public static string Name_1034H {
            get {
                return ResourceManager.GetString("Name_1034H", resourceCulture);
            }
        }
        
        public static string Name_1035H {
            get {
                return ResourceManager.GetString("Name_1035H", resourceCulture);
            }
        }
        
        public static string Name_1036H {
            get {
                return ResourceManager.GetString("Name_1036H", resourceCulture);
            }
        }
        
        public static string Name_1037H {
            get {
                return ResourceManager.GetString("Name_1037H", resourceCulture);
            }
        }
        
        public static string Name_1038H {
            get {
                return ResourceManager.GetString("Name_1038H", resourceCulture);
            }
        }
        
        public static string Name_1039H {
            get {
                return ResourceManager.GetString("Name_1039H", resourceCulture);
            }
        }
        
        public static string Name_103AH {
            get {
                return ResourceManager.GetString("Name_103AH", resourceCulture);
            }
        }
        
        public static string Name_103BH {
            get {
                return ResourceManager.GetString("Name_103BH", resourceCulture);
            }
        }
        
        public static string Name_103CH {
            get {
                return ResourceManager.GetString("Name_103CH", resourceCulture);
            }
        }
        
        public static string Name_103DH {
            get {
                return ResourceManager.GetString("Name_103DH", resourceCulture);
            }
        }
        
        public static string Name_103EH {
            get {
                return ResourceManager.GetString("Name_103EH", resourceCulture);
            }
        }
        
        public static string Name_103FH {
            get {
                return ResourceManager.GetString("Name_103FH", resourceCulture);
            }
        }
        
        public static string Name_1100H {
            get {
                return ResourceManager.GetString("Name_1100H", resourceCulture);
            }
        }
        
        public static string Name_1101H {
            get {
                return ResourceManager.GetString("Name_1101H", resourceCulture);
            }
        }
        
        public static string Name_1102H {
            get {
                return ResourceManager.GetString("Name_1102H", resourceCulture);
            }
        }
        
        public static string Name_1103H {
            get {
                return ResourceManager.GetString("Name_1103H", resourceCulture);
            }
        }
        
        public static string Name_1104H {
            get {
                return ResourceManager.GetString("Name_1104H", resourceCulture);
            }
        }
        
        public static string Name_1105H {
            get {
                return ResourceManager.GetString("Name_1105H", resourceCulture);
            }
        }
        
        public static string Name_1106H {
            get {
                return ResourceManager.GetString("Name_1106H", resourceCulture);
            }
        }
        
        public static string Name_1107H {
            get {
                return ResourceManager.GetString("Name_1107H", resourceCulture);
            }
        }
        
        public static string Name_1120H {
            get {
                return ResourceManager.GetString("Name_1120H", resourceCulture);
            }
        }
        
        public static string Name_1121H {
            get {
                return ResourceManager.GetString("Name_1121H", resourceCulture);
            }
        }
        
        public static string Name_1122H {
            get {
                return ResourceManager.GetString("Name_1122H", resourceCulture);
            }
        }
        
        public static string Name_1123H {
            get {
                return ResourceManager.GetString("Name_1123H", resourceCulture);
            }
        }
        
        public static string Name_1124H {
            get {
                return ResourceManager.GetString("Name_1124H", resourceCulture);
            }
        }
        
        public static string Name_1125H {
            get {
                return ResourceManager.GetString("Name_1125H", resourceCulture);
            }
        }
        
        public static string Name_1126H {
            get {
                return ResourceManager.GetString("Name_1126H", resourceCulture);
            }
        }
        
        public static string Name_1127H {
            get {
                return ResourceManager.GetString("Name_1127H", resourceCulture);
            }
        }
        
        public static string Name_1128H {
            get {
                return ResourceManager.GetString("Name_1128H", resourceCulture);
            }
        }
        
        public static string Name_1129H {
            get {
                return ResourceManager.GetString("Name_1129H", resourceCulture);
            }
        }
        
        public static string Name_112AH {
            get {
                return ResourceManager.GetString("Name_112AH", resourceCulture);
            }
        }
        
        public static string Name_112BH {
            get {
                return ResourceManager.GetString("Name_112BH", resourceCulture);
            }
        }
        
        public static string Name_112CH {
            get {
                return ResourceManager.GetString("Name_112CH", resourceCulture);
            }
        }
        
        public static string Name_112DH {
            get {
                return ResourceManager.GetString("Name_112DH", resourceCulture);
            }
        }
        
        public static string Name_112EH {
            get {
                return ResourceManager.GetString("Name_112EH", resourceCulture);
            }
        }
        
        public static string Name_112FH {
            get {
                return ResourceManager.GetString("Name_112FH", resourceCulture);
            }
        }
        
        public static string Name_1130H {
            get {
                return ResourceManager.GetString("Name_1130H", resourceCulture);
            }
        }
        
        public static string Name_1131H {
            get {
                return ResourceManager.GetString("Name_1131H", resourceCulture);
            }
        }
        
        public static string Name_1132H {
            get {
                return ResourceManager.GetString("Name_1132H", resourceCulture);
            }
        }
        
        public static string Name_1133H {
            get {
                return ResourceManager.GetString("Name_1133H", resourceCulture);
            }
        }
        
        public static string Name_1134H {
            get {
                return ResourceManager.GetString("Name_1134H", resourceCulture);
            }
        }
        
        public static string Name_1135H {
            get {
                return ResourceManager.GetString("Name_1135H", resourceCulture);
            }
        }
        
        public static string Name_1136H {
            get {
                return ResourceManager.GetString("Name_1136H", resourceCulture);
            }
        }
        
        public static string Name_1137H {
            get {
                return ResourceManager.GetString("Name_1137H", resourceCulture);
            }
        }
        
        public static string Name_1138H {
            get {
                return ResourceManager.GetString("Name_1138H", resourceCulture);
            }
        }
        
        public static string Name_1139H {
            get {
                return ResourceManager.GetString("Name_1139H", resourceCulture);
            }
        }
        
        public static string Name_113AH {
            get {
                return ResourceManager.GetString("Name_113AH", resourceCulture);
            }
        }
        
        public static string Name_113BH {
            get {
                return ResourceManager.GetString("Name_113BH", resourceCulture);
            }
        }
        
        public static string Name_113CH {
            get {
                return ResourceManager.GetString("Name_113CH", resourceCulture);
            }
        }
        
        public static string Name_113DH {
            get {
                return ResourceManager.GetString("Name_113DH", resourceCulture);
            }
        }
        
        public static string Name_113EH {
            get {
                return ResourceManager.GetString("Name_113EH", resourceCulture);
            }
        }
        
        public static string Name_113FH {
            get {
                return ResourceManager.GetString("Name_113FH", resourceCulture);
            }
        }
        
        public static string Name_1140H {
            get {
                return ResourceManager.GetString("Name_1140H", resourceCulture);
            }
        }
        
        public static string Name_1141H {
            get {
                return ResourceManager.GetString("Name_1141H", resourceCulture);
            }
        }
        
        public static string Name_1142H {
            get {
                return ResourceManager.GetString("Name_1142H", resourceCulture);
            }
        }
        
        public static string Name_1143H {
            get {
                return ResourceManager.GetString("Name_1143H", resourceCulture);
            }
        }
        
        public static string Name_1144H {
            get {
                return ResourceManager.GetString("Name_1144H", resourceCulture);
            }
        }
        
        public static string Name_1145H {
            get {
                return ResourceManager.GetString("Name_1145H", resourceCulture);
            }
        }
        
        public static string Name_1146H {
            get {
                return ResourceManager.GetString("Name_1146H", resourceCulture);
            }
        }
        
        public static string Name_1147H {
            get {
                return ResourceManager.GetString("Name_1147H", resourceCulture);
            }
        }
        
        public static string Name_1148H {
            get {
                return ResourceManager.GetString("Name_1148H", resourceCulture);
            }
        }
        
        public static string Name_1149H {
            get {
                return ResourceManager.GetString("Name_1149H", resourceCulture);
            }
        }
        
        public static string Name_114AH {
            get {
                return ResourceManager.GetString("Name_114AH", resourceCulture);
            }
        }
        
        public static string Name_114BH {
            get {
                return ResourceManager.GetString("Name_114BH", resourceCulture);
            }
        }
        
        public static string Name_114CH {
            get {
                return ResourceManager.GetString("Name_114CH", resourceCulture);
            }
        }
        
        public static string Name_114DH {
            get {
                return ResourceManager.GetString("Name_114DH", resourceCulture);
            }
        }
        
        public static string Name_114EH {
            get {
                return ResourceManager.GetString("Name_114EH", resourceCulture);
            }
        }
        
        public static string Name_114FH {
            get {
                return ResourceManager.GetString("Name_114FH", resourceCulture);
            }
        }
        
        public static string Name_1150H {
            get {
                return ResourceManager.GetString("Name_1150H", resourceCulture);
            }
        }
        
        public static string Name_1151H {
            get {
                return ResourceManager.GetString("Name_1151H", resourceCulture);
            }
        }
        
        public static string Name_1152H {
            get {
                return ResourceManager.GetString("Name_1152H", resourceCulture);
            }
        }
        
        public static string Name_1153H {
            get {
                return ResourceManager.GetString("Name_1153H", resourceCulture);
            }
        }
        
        public static string Name_1154H {
            get {
                return ResourceManager.GetString("Name_1154H", resourceCulture);
            }
        }
        
        public static string Name_1155H {
            get {
                return ResourceManager.GetString("Name_1155H", resourceCulture);
            }
        }
        
        public static string Name_1156H {
            get {
                return ResourceManager.GetString("Name_1156H", resourceCulture);
            }
        }
        
        public static string Name_1157H {
            get {
                return ResourceManager.GetString("Name_1157H", resourceCulture);
            }
        }
        
        public static string Name_1158H {
            get {
                return ResourceManager.GetString("Name_1158H", resourceCulture);
            }
        }
        
        public static string Name_1159H {
            get {
                return ResourceManager.GetString("Name_1159H", resourceCulture);
            }
        }
        
        public static string Name_115AH {
            get {
                return ResourceManager.GetString("Name_115AH", resourceCulture);
            }
        }
        
        public static string Name_115BH {
            get {
                return ResourceManager.GetString("Name_115BH", resourceCulture);
            }
        }
        
        public static string Name_115CH {
            get {
                return ResourceManager.GetString("Name_115CH", resourceCulture);
            }
        }
        
        public static string Name_115DH {
            get {
                return ResourceManager.GetString("Name_115DH", resourceCulture);
            }
        }
        
        public static string Name_115EH {
            get {
                return ResourceManager.GetString("Name_115EH", resourceCulture);
            }
        }
        
        public static string Name_115FH {
            get {
                return ResourceManager.GetString("Name_115FH", resourceCulture);
            }
        }
        
        public static string Name_F000H {
            get {
                return ResourceManager.GetString("Name_F000H", resourceCulture);
            }
        }
        
        public static string Name_F001H {
            get {
                return ResourceManager.GetString("Name_F001H", resourceCulture);
            }
        }
        
        public static string Name_F002H {
            get {
                return ResourceManager.GetString("Name_F002H", resourceCulture);
            }
        }
        
        public static string Name_F003H {
            get {
                return ResourceManager.GetString("Name_F003H", resourceCulture);
            }
        }
        
        public static string Name_F004H {
            get {
                return ResourceManager.GetString("Name_F004H", resourceCulture);
            }
        }
        
        public static string Name_F100H {
            get {
                return ResourceManager.GetString("Name_F100H", resourceCulture);
            }
        }
        
        public static string Name_F101H {
            get {
                return ResourceManager.GetString("Name_F101H", resourceCulture);
            }
        }
        
        public static string Name_F102H {
            get {
                return ResourceManager.GetString("Name_F102H", resourceCulture);
            }
        }
        
        public static string Name_F103H {
            get {
                return ResourceManager.GetString("Name_F103H", resourceCulture);
            }
        }
        
        public static string Name_F104H {
            get {
                return ResourceManager.GetString("Name_F104H", resourceCulture);
            }
        }
        
        public static string Name_F105H {
            get {
                return ResourceManager.GetString("Name_F105H", resourceCulture);
            }
        }
        
        public static string Name_F106H {
            get {
                return ResourceManager.GetString("Name_F106H", resourceCulture);
            }
        }
        
        public static string Name_F107H {
            get {
                return ResourceManager.GetString("Name_F107H", resourceCulture);
            }
        }
        
        public static string Name_F108H {
            get {
                return ResourceManager.GetString("Name_F108H", resourceCulture);
            }
        }
        
        public static string Name_F109H {
            get {
                return ResourceManager.GetString("Name_F109H", resourceCulture);
            }
        }
        
        public static string Name_F110H {
            get {
                return ResourceManager.GetString("Name_F110H", resourceCulture);
            }
        }
        
        public static string Name_F111H {
            get {
                return ResourceManager.GetString("Name_F111H", resourceCulture);
            }
        }
        
        public static string Name_F112H {
            get {
                return ResourceManager.GetString("Name_F112H", resourceCulture);
            }
        }
        
        public static string Name_F113H {
            get {
                return ResourceManager.GetString("Name_F113H", resourceCulture);
            }
        }
        
        public static string Name_F114H {
            get {
                return ResourceManager.GetString("Name_F114H", resourceCulture);
            }
        }
        
        public static string Name_F115H {
            get {
                return ResourceManager.GetString("Name_F115H", resourceCulture);
            }
        }
        
        public static string Name_F116H {
            get {
                return ResourceManager.GetString("Name_F116H", resourceCulture);
            }
        }
        
        public static string Name_F117H {
            get {
                return ResourceManager.GetString("Name_F117H", resourceCulture);
            }
        }
        
        public static string Name_F118H {
            get {
                return ResourceManager.GetString("Name_F118H", resourceCulture);
            }
        }
        
        public static string Name_F119H {
            get {
                return ResourceManager.GetString("Name_F119H", resourceCulture);
            }
        }
        
        public static string Name_F11AH {
            get {
                return ResourceManager.GetString("Name_F11AH", resourceCulture);
            }
        }
        
        public static string Name_F11BH {
            get {
                return ResourceManager.GetString("Name_F11BH", resourceCulture);
            }
        }
        
        public static string Name_F11CH {
            get {
                return ResourceManager.GetString("Name_F11CH", resourceCulture);
            }
        }
        
        public static string Name_F11DH {
            get {
                return ResourceManager.GetString("Name_F11DH", resourceCulture);
            }
        }
        
        public static string Name_F11EH {
            get {
                return ResourceManager.GetString("Name_F11EH", resourceCulture);
            }
        }
        
        public static string Name_F11FH {
            get {
                return ResourceManager.GetString("Name_F11FH", resourceCulture);
            }
        }
        
        public static string Name_F120H {
            get {
                return ResourceManager.GetString("Name_F120H", resourceCulture);
            }
        }
        
        public static string Name_F121H {
            get {
                return ResourceManager.GetString("Name_F121H", resourceCulture);
            }
        }
        
        public static string OptionSet_01 {
            get {
                return ResourceManager.GetString("OptionSet_01", resourceCulture);
            }
        }
        
        public static string OptionSet_02 {
            get {
                return ResourceManager.GetString("OptionSet_02", resourceCulture);
            }
        }
        
        public static string OptionSet_03 {
            get {
                return ResourceManager.GetString("OptionSet_03", resourceCulture);
            }
        }
        
        public static string OptionSet_04 {
            get {
                return ResourceManager.GetString("OptionSet_04", resourceCulture);
            }
        }
        
        public static string OptionSet_05 {
            get {
                return ResourceManager.GetString("OptionSet_05", resourceCulture);
            }
        }
        
        public static string OptionSet_06 {
            get {
                return ResourceManager.GetString("OptionSet_06", resourceCulture);
            }
        }
        
        public static string OptionSet_07 {
            get {
                return ResourceManager.GetString("OptionSet_07", resourceCulture);
            }
        }
        
        public static string OptionSet_08 {
            get {
                return ResourceManager.GetString("OptionSet_08", resourceCulture);
            }
        }
        
        public static string OptionSet_09 {
            get {
                return ResourceManager.GetString("OptionSet_09", resourceCulture);
            }
        }
        
        public static string OptionSet_10 {
            get {
                return ResourceManager.GetString("OptionSet_10", resourceCulture);
            }
        }
        
        public static string OptionSet_11 {
            get {
                return ResourceManager.GetString("OptionSet_11", resourceCulture);
            }
        }
        
        public static string OptionSet_12 {
            get {
                return ResourceManager.GetString("OptionSet_12", resourceCulture);
            }
        }
        
        public static string OptionSet_13 {
            get {
                return ResourceManager.GetString("OptionSet_13", resourceCulture);
            }
        }
        
        public static string OptionSet_14 {
            get {
                return ResourceManager.GetString("OptionSet_14", resourceCulture);
            }
        }
        
        public static string OptionSet_15 {
            get {
                return ResourceManager.GetString("OptionSet_15", resourceCulture);
            }
        }
        
        public static string OptionSet_16 {
            get {
                return ResourceManager.GetString("OptionSet_16", resourceCulture);
            }
        }
        
        public static string OptionSet_17 {
            get {
                return ResourceManager.GetString("OptionSet_17", resourceCulture);
            }
        }
        
        public static string OptionSet_18 {
            get {
                return ResourceManager.GetString("OptionSet_18", resourceCulture);
            }
        }
        
        public static string OptionSet_19 {
            get {
                return ResourceManager.GetString("OptionSet_19", resourceCulture);
            }
        }
        
        public static string OptionSet_20 {
            get {
                return ResourceManager.GetString("OptionSet_20", resourceCulture);
            }
        }
        
        public static string OptionSet_21 {
            get {
                return ResourceManager.GetString("OptionSet_21", resourceCulture);
            }
        }
        
        public static string OptionSet_22 {
            get {
                return ResourceManager.GetString("OptionSet_22", resourceCulture);
            }
        }
        
        public static string OptionSet_23 {
            get {
                return ResourceManager.GetString("OptionSet_23", resourceCulture);
            }
        }
    }
}
