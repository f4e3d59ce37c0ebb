namespace ConsoleApp.Properties {
    public partial class Resources {
        
        public static string Explanation_03FBH {
            get {
                return ResourceManager.GetString("Explanation_03FBH", resourceCulture);
            }
        }
        
        public static string Explanation_03FCH {
            get {
                return ResourceManager.GetString("Explanation_03FCH", resourceCulture);
            }
        }
        
        public static string Explanation_03FDH {
            get {
                return ResourceManager.GetString("Explanation_03FDH", resourceCulture);
            }
        }
        
        public static string Explanation_0400H {
            get {
                return ResourceManager.GetString("Explanation_0400H", resourceCulture);
            }
        }
        
        public static string Explanation_0401H {
            get {
                return ResourceManager.GetString("Explanation_0401H", resourceCulture);
            }
        }
        
        public static string Explanation_0402H {
            get {
                return ResourceManager.GetString("Explanation_0402H", resourceCulture);
            }
        }
        
        public static string Explanation_0403H {
            get {
                return ResourceManager.GetString("Explanation_0403H", resourceCulture);
            }
        }
        
        public static string Explanation_0404H {
            get {
                return ResourceManager.GetString("Explanation_0404H", resourceCulture);
            }
        }
        
        public static string Explanation_0405H {
            get {
                return ResourceManager.GetString("Explanation_0405H", resourceCulture);
            }
        }
        
        public static string Explanation_0406H {
            get {
                return ResourceManager.GetString("Explanation_0406H", resourceCulture);
            }
        }
        
        public static string Explanation_0407H {
            get {
                return ResourceManager.GetString("Explanation_0407H", resourceCulture);
            }
        }
        
        public static string Explanation_0408H {
            get {
                return ResourceManager.GetString("Explanation_0408H", resourceCulture);
            }
        }
        
        public static string Explanation_0409H {
            get {
                return ResourceManager.GetString("Explanation_0409H", resourceCulture);
            }
        }
        
        public static string Explanation_040AH {
            get {
                return ResourceManager.GetString("Explanation_040AH", resourceCulture);
            }
        }
        
        public static string Explanation_040BH {
            get {
                return ResourceManager.GetString("Explanation_040BH", resourceCulture);
            }
        }
        
        public static string Explanation_040CH {
            get {
                return ResourceManager.GetString("Explanation_040CH", resourceCulture);
            }
        }
        
        public static string Explanation_040DH {
            get {
                return ResourceManager.GetString("Explanation_040DH", resourceCulture);
            }
        }
        
        public static string Explanation_040EH {
            get {
                return ResourceManager.GetString("Explanation_040EH", resourceCulture);
            }
        }
        
        public static string Explanation_040FH {
            get {
                return ResourceManager.GetString("Explanation_040FH", resourceCulture);
            }
        }
        
        public static string Explanation_0410H {
            get {
                return ResourceManager.GetString("Explanation_0410H", resourceCulture);
            }
        }
        
        public static string Explanation_0411H {
            get {
                return ResourceManager.GetString("Explanation_0411H", resourceCulture);
            }
        }
        
        public static string Explanation_0412H {
            get {
                return ResourceManager.GetString("Explanation_0412H", resourceCulture);
            }
        }
        
        public static string Explanation_0413H {
            get {
                return ResourceManager.GetString("Explanation_0413H", resourceCulture);
            }
        }
        
        public static string Explanation_1000H {
            get {
                return ResourceManager.GetString("Explanation_1000H", resourceCulture);
            }
        }
        
        public static string Explanation_1001H {
            get {
                return ResourceManager.GetString("Explanation_1001H", resourceCulture);
            }
        }
        
        public static string Explanation_1002H {
            get {
                return ResourceManager.GetString("Explanation_1002H", resourceCulture);
            }
        }
        
        public static string Explanation_1003H {
            get {
                return ResourceManager.GetString("Explanation_1003H", resourceCulture);
            }
        }
        
        public static string Explanation_1004H {
            get {
                return ResourceManager.GetString("Explanation_1004H", resourceCulture);
            }
        }
        
        public static string Explanation_1005H {
            get {
                return ResourceManager.GetString("Explanation_1005H", resourceCulture);
            }
        }
        
        public static string Explanation_1006H {
            get {
                return ResourceManager.GetString("Explanation_1006H", resourceCulture);
            }
        }
        
        public static string Explanation_1007H {
            get {
                return ResourceManager.GetString("Explanation_1007H", resourceCulture);
            }
        }
        
        public static string Explanation_1008H {
            get {
                return ResourceManager.GetString("Explanation_1008H", resourceCulture);
            }
        }
        
        public static string Explanation_1009H {
            get {
                return ResourceManager.GetString("Explanation_1009H", resourceCulture);
            }
        }
        
        public static string Explanation_100AH {
            get {
                return ResourceManager.GetString("Explanation_100AH", resourceCulture);
            }
        }
        
        public static string Explanation_100BH {
            get {
                return ResourceManager.GetString("Explanation_100BH", resourceCulture);
            }
        }
        
        public static string Explanation_100CH {
            get {
                return ResourceManager.GetString("Explanation_100CH", resourceCulture);
            }
        }
        
        public static string Explanation_100DH {
            get {
                return ResourceManager.GetString("Explanation_100DH", resourceCulture);
            }
        }
        
        public static string Explanation_100EH {
            get {
                return ResourceManager.GetString("Explanation_100EH", resourceCulture);
            }
        }
        
        public static string Explanation_100FH {
            get {
                return ResourceManager.GetString("Explanation_100FH", resourceCulture);
            }
        }
        
        public static string Explanation_1010H {
            get {
                return ResourceManager.GetString("Explanation_1010H", resourceCulture);
            }
        }
        
        public static string Explanation_1011H {
            get {
                return ResourceManager.GetString("Explanation_1011H", resourceCulture);
            }
        }
        
        public static string Explanation_1012H {
            get {
                return ResourceManager.GetString("Explanation_1012H", resourceCulture);
            }
        }
        
        public static string Explanation_1013H {
            get {
                return ResourceManager.GetString("Explanation_1013H", resourceCulture);
            }
        }
        
        public static string Explanation_1014H {
            get {
                return ResourceManager.GetString("Explanation_1014H", resourceCulture);
            }
        }
        
        public static string Explanation_1015H {
            get {
                return ResourceManager.GetString("Explanation_1015H", resourceCulture);
            }
        }
        
        public static string Explanation_1016H {
            get {
                return ResourceManager.GetString("Explanation_1016H", resourceCulture);
            }
        }
        
        public static string Explanation_1017H {
            get {
                return ResourceManager.GetString("Explanation_1017H", resourceCulture);
            }
        }
        
        public static string Explanation_1018H {
            get {
                return ResourceManager.GetString("Explanation_1018H", resourceCulture);
            }
        }
        
        public static string Explanation_1019H {
            get {
                return ResourceManager.GetString("Explanation_1019H", resourceCulture);
            }
        }
        
        public static string Explanation_101AH {
            get {
                return ResourceManager.GetString("Explanation_101AH", resourceCulture);
            }
        }
        
        public static string Explanation_101BH {
            get {
                return ResourceManager.GetString("Explanation_101BH", resourceCulture);
            }
        }
        
        public static string Explanation_101CH {
            get {
                return ResourceManager.GetString("Explanation_101CH", resourceCulture);
            }
        }
        
        public static string Explanation_101DH {
            get {
                return ResourceManager.GetString("Explanation_101DH", resourceCulture);
            }
        }
        
        public static string Explanation_101EH {
            get {
                return ResourceManager.GetString("Explanation_101EH", resourceCulture);
            }
        }
        
        public static string Explanation_101FH {
            get {
                return ResourceManager.GetString("Explanation_101FH", resourceCulture);
            }
        }
        
        public static string Explanation_1020H {
            get {
                return ResourceManager.GetString("Explanation_1020H", resourceCulture);
            }
        }
        
        public static string Explanation_1021H {
            get {
                return ResourceManager.GetString("Explanation_1021H", resourceCulture);
            }
        }
        
        public static string Explanation_1022H {
            get {
                return ResourceManager.GetString("Explanation_1022H", resourceCulture);
            }
        }
        
        public static string Explanation_1023H {
            get {
                return ResourceManager.GetString("Explanation_1023H", resourceCulture);
            }
        }
        
        public static string Explanation_1024H {
            get {
                return ResourceManager.GetString("Explanation_1024H", resourceCulture);
            }
        }
        
        public static string Explanation_1025H {
            get {
                return ResourceManager.GetString("Explanation_1025H", resourceCulture);
            }
        }
        
        public static string Explanation_1026H {
            get {
                return ResourceManager.GetString("Explanation_1026H", resourceCulture);
            }
        }
        
        public static string Explanation_1027H {
            get {
                return ResourceManager.GetString("Explanation_1027H", resourceCulture);
            }
        }
        
        public static string Explanation_1028H {
            get {
                return ResourceManager.GetString("Explanation_1028H", resourceCulture);
            }
        }
        
        public static string Explanation_1029H {
            get {
                return ResourceManager.GetString("Explanation_1029H", resourceCulture);
            }
        }
        
        public static string Explanation_102AH {
            get {
                return ResourceManager.GetString("Explanation_102AH", resourceCulture);
            }
        }
        
        public static string Explanation_102BH {
            get {
                return ResourceManager.GetString("Explanation_102BH", resourceCulture);
            }
        }
        
        public static string Explanation_102CH {
            get {
                return ResourceManager.GetString("Explanation_102CH", resourceCulture);
            }
        }
        
        public static string Explanation_102DH {
            get {
                return ResourceManager.GetString("Explanation_102DH", resourceCulture);
            }
        }
        
        public static string Explanation_102EH {
            get {
                return ResourceManager.GetString("Explanation_102EH", resourceCulture);
            }
        }
        
        public static string Explanation_102FH {
            get {
                return ResourceManager.GetString("Explanation_102FH", resourceCulture);
            }
        }
        
        public static string Explanation_1030H {
            get {
                return ResourceManager.GetString("Explanation_1030H", resourceCulture);
            }
        }
        
        public static string Explanation_1031H {
            get {
                return ResourceManager.GetString("Explanation_1031H", resourceCulture);
            }
        }
        
        public static string Explanation_1032H {
            get {
                return ResourceManager.GetString("Explanation_1032H", resourceCulture);
            }
        }
        
        public static string Explanation_1033H {
            get {
                return ResourceManager.GetString("Explanation_1033H", resourceCulture);
            }
        }
        
        public static string Explanation_1034H {
            get {
                return ResourceManager.GetString("Explanation_1034H", resourceCulture);
            }
        }
        
        public static string Explanation_1035H {
            get {
                return ResourceManager.GetString("Explanation_1035H", resourceCulture);
            }
        }
        
        public static string Explanation_1036H {
            get {
                return ResourceManager.GetString("Explanation_1036H", resourceCulture);
            }
        }
        
        public static string Explanation_1037H {
            get {
                return ResourceManager.GetString("Explanation_1037H", resourceCulture);
            }
        }
        
        public static string Explanation_1038H {
            get {
                return ResourceManager.GetString("Explanation_1038H", resourceCulture);
            }
        }
        
        public static string Explanation_1039H {
            get {
                return ResourceManager.GetString("Explanation_1039H", resourceCulture);
            }
        }
        
        public static string Explanation_103AH {
            get {
                return ResourceManager.GetString("Explanation_103AH", resourceCulture);
            }
        }
        
        public static string Explanation_103BH {
            get {
                return ResourceManager.GetString("Explanation_103BH", resourceCulture);
            }
        }
        
        public static string Explanation_103CH {
            get {
                return ResourceManager.GetString("Explanation_103CH", resourceCulture);
            }
        }
        
        public static string Explanation_103DH {
            get {
                return ResourceManager.GetString("Explanation_103DH", resourceCulture);
            }
        }
        
        public static string Explanation_103EH {
            get {
                return ResourceManager.GetString("Explanation_103EH", resourceCulture);
            }
        }
        
        public static string Explanation_103FH {
            get {
                return ResourceManager.GetString("Explanation_103FH", resourceCulture);
            }
        }
        
        public static string Explanation_1100H {
            get {
                return ResourceManager.GetString("Explanation_1100H", resourceCulture);
            }
        }
        
        public static string Explanation_1101H {
            get {
                return ResourceManager.GetString("Explanation_1101H", resourceCulture);
            }
        }
        
        public static string Explanation_1102H {
            get {
                return ResourceManager.GetString("Explanation_1102H", resourceCulture);
            }
        }
        
        public static string Explanation_1103H {
            get {
                return ResourceManager.GetString("Explanation_1103H", resourceCulture);
            }
        }
        
        public static string Explanation_1104H {
            get {
                return ResourceManager.GetString("Explanation_1104H", resourceCulture);
            }
        }
        
        public static string Explanation_1105H {
            get {
                return ResourceManager.GetString("Explanation_1105H", resourceCulture);
            }
        }
        
        public static string Explanation_1106H {
            get {
                return ResourceManager.GetString("Explanation_1106H", resourceCulture);
            }
        }
        
        public static string Explanation_1107H {
            get {
                return ResourceManager.GetString("Explanation_1107H", resourceCulture);
            }
        }
        
        public static string Explanation_1120H {
            get {
                return ResourceManager.GetString("Explanation_1120H", resourceCulture);
            }
        }
        
        public static string Explanation_1121H {
            get {
                return ResourceManager.GetString("Explanation_1121H", resourceCulture);
            }
        }
        
        public static string Explanation_1122H {
            get {
                return ResourceManager.GetString("Explanation_1122H", resourceCulture);
            }
        }
        
        public static string Explanation_1123H {
            get {
                return ResourceManager.GetString("Explanation_1123H", resourceCulture);
            }
        }
        
        public static string Explanation_1124H {
            get {
                return ResourceManager.GetString("Explanation_1124H", resourceCulture);
            }
        }
        
        public static string Explanation_1125H {
            get {
                return ResourceManager.GetString("Explanation_1125H", resourceCulture);
            }
        }
        
        public static string Explanation_1126H {
            get {
                return ResourceManager.GetString("Explanation_1126H", resourceCulture);
            }
        }
        
        public static string Explanation_1127H {
            get {
                return ResourceManager.GetString("Explanation_1127H", resourceCulture);
            }
        }
        
        public static string Explanation_1128H {
            get {
                return ResourceManager.GetString("Explanation_1128H", resourceCulture);
            }
        }
        
        public static string Explanation_1129H {
            get {
                return ResourceManager.GetString("Explanation_1129H", resourceCulture);
            }
        }
        
        public static string Explanation_112AH {
            get {
                return ResourceManager.GetString("Explanation_112AH", resourceCulture);
            }
        }
        
        public static string Explanation_112BH {
            get {
                return ResourceManager.GetString("Explanation_112BH", resourceCulture);
            }
        }
        
        public static string Explanation_112CH {
            get {
                return ResourceManager.GetString("Explanation_112CH", resourceCulture);
            }
        }
        
        public static string Explanation_112DH {
            get {
                return ResourceManager.GetString("Explanation_112DH", resourceCulture);
            }
        }
        
        public static string Explanation_112EH {
            get {
                return ResourceManager.GetString("Explanation_112EH", resourceCulture);
            }
        }
        
        public static string Explanation_112FH {
            get {
                return ResourceManager.GetString("Explanation_112FH", resourceCulture);
            }
        }
        
        public static string Explanation_1130H {
            get {
                return ResourceManager.GetString("Explanation_1130H", resourceCulture);
            }
        }
        
        public static string Explanation_1131H {
            get {
                return ResourceManager.GetString("Explanation_1131H", resourceCulture);
            }
        }
        
        public static string Explanation_1132H {
            get {
                return ResourceManager.GetString("Explanation_1132H", resourceCulture);
            }
        }
        
        public static string Explanation_1133H {
            get {
                return ResourceManager.GetString("Explanation_1133H", resourceCulture);
            }
        }
        
        public static string Explanation_1134H {
            get {
                return ResourceManager.GetString("Explanation_1134H", resourceCulture);
            }
        }
        
        public static string Explanation_1135H {
            get {
                return ResourceManager.GetString("Explanation_1135H", resourceCulture);
            }
        }
        
        public static string Explanation_1136H {
            get {
                return ResourceManager.GetString("Explanation_1136H", resourceCulture);
            }
        }
        
        public static string Explanation_1137H {
            get {
                return ResourceManager.GetString("Explanation_1137H", resourceCulture);
            }
        }
        
        public static string Explanation_1138H {
            get {
                return ResourceManager.GetString("Explanation_1138H", resourceCulture);
            }
        }
        
        public static string Explanation_1139H {
            get {
                return ResourceManager.GetString("Explanation_1139H", resourceCulture);
            }
        }
        
        public static string Explanation_113AH {
            get {
                return ResourceManager.GetString("Explanation_113AH", resourceCulture);
            }
        }
        
        public static string Explanation_113BH {
            get {
                return ResourceManager.GetString("Explanation_113BH", resourceCulture);
            }
        }
        
        public static string Explanation_113CH {
            get {
                return ResourceManager.GetString("Explanation_113CH", resourceCulture);
            }
        }
        
        public static string Explanation_113DH {
            get {
                return ResourceManager.GetString("Explanation_113DH", resourceCulture);
            }
        }
        
        public static string Explanation_113EH {
            get {
                return ResourceManager.GetString("Explanation_113EH", resourceCulture);
            }
        }
        
        public static string Explanation_113FH {
            get {
                return ResourceManager.GetString("Explanation_113FH", resourceCulture);
            }
        }
        
        public static string Explanation_1140H {
            get {
                return ResourceManager.GetString("Explanation_1140H", resourceCulture);
            }
        }
        
        public static string Explanation_1141H {
            get {
                return ResourceManager.GetString("Explanation_1141H", resourceCulture);
            }
        }
        
        public static string Explanation_1142H {
            get {
                return ResourceManager.GetString("Explanation_1142H", resourceCulture);
            }
        }
        
        public static string Explanation_1143H {
            get {
                return ResourceManager.GetString("Explanation_1143H", resourceCulture);
            }
        }
        
        public static string Explanation_1144H {
            get {
                return ResourceManager.GetString("Explanation_1144H", resourceCulture);
            }
        }
        
        public static string Explanation_1145H {
            get {
                return ResourceManager.GetString("Explanation_1145H", resourceCulture);
            }
        }
        
        public static string Explanation_1146H {
            get {
                return ResourceManager.GetString("Explanation_1146H", resourceCulture);
            }
        }
        
        public static string Explanation_1147H {
            get {
                return ResourceManager.GetString("Explanation_1147H", resourceCulture);
            }
        }
        
        public static string Explanation_1148H {
            get {
                return ResourceManager.GetString("Explanation_1148H", resourceCulture);
            }
        }
        
        public static string Explanation_1149H {
            get {
                return ResourceManager.GetString("Explanation_1149H", resourceCulture);
            }
        }
        
        public static string Explanation_114AH {
            get {
                return ResourceManager.GetString("Explanation_114AH", resourceCulture);
            }
        }
        
        public static string Explanation_114BH {
            get {
                return ResourceManager.GetString("Explanation_114BH", resourceCulture);
            }
        }
        
        public static string Explanation_114CH {
            get {
                return ResourceManager.GetString("Explanation_114CH", resourceCulture);
            }
        }
        
        public static string Explanation_114DH {
            get {
                return ResourceManager.GetString("Explanation_114DH", resourceCulture);
            }
        }
        
        public static string Explanation_114EH {
            get {
                return ResourceManager.GetString("Explanation_114EH", resourceCulture);
            }
        }
        
        public static string Explanation_114FH {
            get {
                return ResourceManager.GetString("Explanation_114FH", resourceCulture);
            }
        }
        
        public static string Explanation_1150H {
            get {
                return ResourceManager.GetString("Explanation_1150H", resourceCulture);
            }
        }
        
        public static string Explanation_1151H {
            get {
                return ResourceManager.GetString("Explanation_1151H", resourceCulture);
            }
        }
        
        public static string Explanation_1152H {
            get {
                return ResourceManager.GetString("Explanation_1152H", resourceCulture);
            }
        }
        
        public static string Explanation_1153H {
            get {
                return ResourceManager.GetString("Explanation_1153H", resourceCulture);
            }
        }
        
        public static string Explanation_1154H {
            get {
                return ResourceManager.GetString("Explanation_1154H", resourceCulture);
            }
        }
        
        public static string Explanation_1155H {
            get {
                return ResourceManager.GetString("Explanation_1155H", resourceCulture);
            }
        }
        
        public static string Explanation_1156H {
            get {
                return ResourceManager.GetString("Explanation_1156H", resourceCulture);
            }
        }
        
        public static string Explanation_1157H {
            get {
                return ResourceManager.GetString("Explanation_1157H", resourceCulture);
            }
        }
        
        public static string Explanation_1158H {
            get {
                return ResourceManager.GetString("Explanation_1158H", resourceCulture);
            }
        }
        
        public static string Explanation_1159H {
            get {
                return ResourceManager.GetString("Explanation_1159H", resourceCulture);
            }
        }
        
        public static string Explanation_115AH {
            get {
                return ResourceManager.GetString("Explanation_115AH", resourceCulture);
            }
        }
        
        public static string Explanation_115BH {
            get {
                return ResourceManager.GetString("Explanation_115BH", resourceCulture);
            }
        }
        
        public static string Explanation_115CH {
            get {
                return ResourceManager.GetString("Explanation_115CH", resourceCulture);
            }
        }
        
        public static string Explanation_115DH {
            get {
                return ResourceManager.GetString("Explanation_115DH", resourceCulture);
            }
        }
        
        public static string Explanation_115EH {
            get {
                return ResourceManager.GetString("Explanation_115EH", resourceCulture);
            }
        }
        
        public static string Explanation_115FH {
            get {
                return ResourceManager.GetString("Explanation_115FH", resourceCulture);
            }
        }
        
        public static string Explanation_F000H {
            get {
                return ResourceManager.GetString("Explanation_F000H", resourceCulture);
            }
        }
        
        public static string Explanation_F001H {
            get {
                return ResourceManager.GetString("Explanation_F001H", resourceCulture);
            }
        }
        
        public static string Explanation_F002H {
            get {
                return ResourceManager.GetString("Explanation_F002H", resourceCulture);
            }
        }
        
        public static string Explanation_F003H {
            get {
                return ResourceManager.GetString("Explanation_F003H", resourceCulture);
            }
        }
        
        public static string Explanation_F004H {
            get {
                return ResourceManager.GetString("Explanation_F004H", resourceCulture);
            }
        }
        
        public static string Explanation_F100H {
            get {
                return ResourceManager.GetString("Explanation_F100H", resourceCulture);
            }
        }
        
        public static string Explanation_F101H {
            get {
                return ResourceManager.GetString("Explanation_F101H", resourceCulture);
            }
        }
        
        public static string Explanation_F102H {
            get {
                return ResourceManager.GetString("Explanation_F102H", resourceCulture);
            }
        }
        
        public static string Explanation_F103H {
            get {
                return ResourceManager.GetString("Explanation_F103H", resourceCulture);
            }
        }
        
        public static string Explanation_F104H {
            get {
                return ResourceManager.GetString("Explanation_F104H", resourceCulture);
            }
        }
        
        public static string Explanation_F105H {
            get {
                return ResourceManager.GetString("Explanation_F105H", resourceCulture);
            }
        }
        
        public static string Explanation_F106H {
            get {
                return ResourceManager.GetString("Explanation_F106H", resourceCulture);
            }
        }
        
        public static string Explanation_F107H {
            get {
                return ResourceManager.GetString("Explanation_F107H", resourceCulture);
            }
        }
        
        public static string Explanation_F108H {
            get {
                return ResourceManager.GetString("Explanation_F108H", resourceCulture);
            }
        }
        
        public static string Explanation_F109H {
            get {
                return ResourceManager.GetString("Explanation_F109H", resourceCulture);
            }
        }
        
        public static string Explanation_F110H {
            get {
                return ResourceManager.GetString("Explanation_F110H", resourceCulture);
            }
        }
        
        public static string Explanation_F111H {
            get {
                return ResourceManager.GetString("Explanation_F111H", resourceCulture);
            }
        }
        
        public static string Explanation_F112H {
            get {
                return ResourceManager.GetString("Explanation_F112H", resourceCulture);
            }
        }
        
        public static string Explanation_F113H {
            get {
                return ResourceManager.GetString("Explanation_F113H", resourceCulture);
            }
        }
        
        public static string Explanation_F114H {
            get {
                return ResourceManager.GetString("Explanation_F114H", resourceCulture);
            }
        }
        
        public static string Explanation_F115H {
            get {
                return ResourceManager.GetString("Explanation_F115H", resourceCulture);
            }
        }
        
        public static string Explanation_F116H {
            get {
                return ResourceManager.GetString("Explanation_F116H", resourceCulture);
            }
        }
        
        public static string Explanation_F117H {
            get {
                return ResourceManager.GetString("Explanation_F117H", resourceCulture);
            }
        }
        
        public static string Explanation_F118H {
            get {
                return ResourceManager.GetString("Explanation_F118H", resourceCulture);
            }
        }
        
        public static string Explanation_F119H {
            get {
                return ResourceManager.GetString("Explanation_F119H", resourceCulture);
            }
        }
        
        public static string Explanation_F11AH {
            get {
                return ResourceManager.GetString("Explanation_F11AH", resourceCulture);
            }
        }
        
        public static string Explanation_F11BH {
            get {
                return ResourceManager.GetString("Explanation_F11BH", resourceCulture);
            }
        }
        
        public static string Explanation_F11CH {
            get {
                return ResourceManager.GetString("Explanation_F11CH", resourceCulture);
            }
        }
        
        public static string Explanation_F11DH {
            get {
                return ResourceManager.GetString("Explanation_F11DH", resourceCulture);
            }
        }
        
        public static string Explanation_F11EH {
            get {
                return ResourceManager.GetString("Explanation_F11EH", resourceCulture);
            }
        }
        
        public static string Explanation_F11FH {
            get {
                return ResourceManager.GetString("Explanation_F11FH", resourceCulture);
            }
        }
        
        public static string Explanation_F120H {
            get {
                return ResourceManager.GetString("Explanation_F120H", resourceCulture);
            }
        }
        
        public static string Explanation_F121H {
            get {
                return ResourceManager.GetString("Explanation_F121H", resourceCulture);
            }
        }
        
        public static string formAbout_00 {
            get {
                return ResourceManager.GetString("formAbout_00", resourceCulture);
            }
        }
        
        public static string formAbout_01 {
            get {
                return ResourceManager.GetString("formAbout_01", resourceCulture);
            }
        }
        
        public static string formAbout_02 {
            get {
                return ResourceManager.GetString("formAbout_02", resourceCulture);
            }
        }
        
        public static string formAbout_03 {
            get {
                return ResourceManager.GetString("formAbout_03", resourceCulture);
            }
        }
        
        public static string formAbout_04 {
            get {
                return ResourceManager.GetString("formAbout_04", resourceCulture);
            }
        }
        
        public static string formAbout_05 {
            get {
                return ResourceManager.GetString("formAbout_05", resourceCulture);
            }
        }
        
        public static string formAbout_06 {
            get {
                return ResourceManager.GetString("formAbout_06", resourceCulture);
            }
        }
        
        public static string formAllDataReport_00 {
            get {
                return ResourceManager.GetString("formAllDataReport_00", resourceCulture);
            }
        }
        
        public static string formAllDataReport_01 {
            get {
                return ResourceManager.GetString("formAllDataReport_01", resourceCulture);
            }
        }
        
        public static string formAllDataReport_02 {
            get {
                return ResourceManager.GetString("formAllDataReport_02", resourceCulture);
            }
        }
        
        public static string formAllDataReport_03 {
            get {
                return ResourceManager.GetString("formAllDataReport_03", resourceCulture);
            }
        }
        
        public static string formAllDataReport_04 {
            get {
                return ResourceManager.GetString("formAllDataReport_04", resourceCulture);
            }
        }
        
        public static string formAllDataReport_05 {
            get {
                return ResourceManager.GetString("formAllDataReport_05", resourceCulture);
            }
        }
        
        public static string formAllDataReport_06 {
            get {
                return ResourceManager.GetString("formAllDataReport_06", resourceCulture);
            }
        }
        
        public static string formAllDataReport_07 {
            get {
                return ResourceManager.GetString("formAllDataReport_07", resourceCulture);
            }
        }
        
        public static string formAllDataReport_08 {
            get {
                return ResourceManager.GetString("formAllDataReport_08", resourceCulture);
            }
        }
        
        public static string formAllDataReport_09 {
            get {
                return ResourceManager.GetString("formAllDataReport_09", resourceCulture);
            }
        }
        
        public static string formAllDataReport_10 {
            get {
                return ResourceManager.GetString("formAllDataReport_10", resourceCulture);
            }
        }
        
        public static string formAllDataReport_11 {
            get {
                return ResourceManager.GetString("formAllDataReport_11", resourceCulture);
            }
        }
        
        public static string formComAutoSearch_00 {
            get {
                return ResourceManager.GetString("formComAutoSearch_00", resourceCulture);
            }
        }
        
        public static string formComAutoSearch_01 {
            get {
                return ResourceManager.GetString("formComAutoSearch_01", resourceCulture);
            }
        }
        
        public static string formComAutoSearch_02 {
            get {
                return ResourceManager.GetString("formComAutoSearch_02", resourceCulture);
            }
        }
        
        public static string formComAutoSearch_03 {
            get {
                return ResourceManager.GetString("formComAutoSearch_03", resourceCulture);
            }
        }
        
        public static string formConnectSet_00 {
            get {
                return ResourceManager.GetString("formConnectSet_00", resourceCulture);
            }
        }
        
        public static string formConnectSet_01 {
            get {
                return ResourceManager.GetString("formConnectSet_01", resourceCulture);
            }
        }
        
        public static string formConnectSet_02 {
            get {
                return ResourceManager.GetString("formConnectSet_02", resourceCulture);
            }
        }
        
        public static string formConnectSet_03 {
            get {
                return ResourceManager.GetString("formConnectSet_03", resourceCulture);
            }
        }
        
        public static string formConnectSet_04 {
            get {
                return ResourceManager.GetString("formConnectSet_04", resourceCulture);
            }
        }
        
        public static string formError_00 {
            get {
                return ResourceManager.GetString("formError_00", resourceCulture);
            }
        }
        
        public static string formError_01 {
            get {
                return ResourceManager.GetString("formError_01", resourceCulture);
            }
        }
        
        public static string formError_02 {
            get {
                return ResourceManager.GetString("formError_02", resourceCulture);
            }
        }
        
        public static string formError_03 {
            get {
                return ResourceManager.GetString("formError_03", resourceCulture);
            }
        }
        
        public static string formError_04 {
            get {
                return ResourceManager.GetString("formError_04", resourceCulture);
            }
        }
        
        public static string formError_05 {
            get {
                return ResourceManager.GetString("formError_05", resourceCulture);
            }
        }
        
        public static string formError_06 {
            get {
                return ResourceManager.GetString("formError_06", resourceCulture);
            }
        }
        
        public static string formError_07 {
            get {
                return ResourceManager.GetString("formError_07", resourceCulture);
            }
        }
        
        public static string formError_08 {
            get {
                return ResourceManager.GetString("formError_08", resourceCulture);
            }
        }
        
        public static string formError_09 {
            get {
                return ResourceManager.GetString("formError_09", resourceCulture);
            }
        }
        
        public static string formError_ComError_00 {
            get {
                return ResourceManager.GetString("formError_ComError_00", resourceCulture);
            }
        }
        
        public static string formError_ComError_01 {
            get {
                return ResourceManager.GetString("formError_ComError_01", resourceCulture);
            }
        }
        
        public static string formError_ComError_02 {
            get {
                return ResourceManager.GetString("formError_ComError_02", resourceCulture);
            }
        }
        
        public static string formError_ComError_03 {
            get {
                return ResourceManager.GetString("formError_ComError_03", resourceCulture);
            }
        }
        
        public static string formError_ComError_04 {
            get {
                return ResourceManager.GetString("formError_ComError_04", resourceCulture);
            }
        }
        
        public static string formError_ComError_05 {
            get {
                return ResourceManager.GetString("formError_ComError_05", resourceCulture);
            }
        }
        
        public static string formError_memo_01 {
            get {
                return ResourceManager.GetString("formError_memo_01", resourceCulture);
            }
        }
        
        public static string formLicense_00 {
            get {
                return ResourceManager.GetString("formLicense_00", resourceCulture);
            }
        }
        
        public static string formLicense_01 {
            get {
                return ResourceManager.GetString("formLicense_01", resourceCulture);
            }
        }
        
        public static string formLicense_02 {
            get {
                return ResourceManager.GetString("formLicense_02", resourceCulture);
            }
        }
        
        public static string formSensor_00 {
            get {
                return ResourceManager.GetString("formSensor_00", resourceCulture);
            }
        }
        
        public static string formSensor_01 {
            get {
                return ResourceManager.GetString("formSensor_01", resourceCulture);
            }
        }
        
        public static string formSensor_02 {
            get {
                return ResourceManager.GetString("formSensor_02", resourceCulture);
            }
        }
        
        public static string formSensor_03 {
            get {
                return ResourceManager.GetString("formSensor_03", resourceCulture);
            }
        }
    }
}
