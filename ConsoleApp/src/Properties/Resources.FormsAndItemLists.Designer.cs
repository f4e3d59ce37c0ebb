namespace ConsoleApp.Properties {
    using System;
    
    
    /// <summary>
    ///   指定された型の、ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    public partial class Resources {
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_04 {
            get {
                return ResourceManager.GetString("formSensor_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_05 {
            get {
                return ResourceManager.GetString("formSensor_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_06 {
            get {
                return ResourceManager.GetString("formSensor_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_07 {
            get {
                return ResourceManager.GetString("formSensor_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_08 {
            get {
                return ResourceManager.GetString("formSensor_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_09 {
            get {
                return ResourceManager.GetString("formSensor_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_10 {
            get {
                return ResourceManager.GetString("formSensor_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_11 {
            get {
                return ResourceManager.GetString("formSensor_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_12 {
            get {
                return ResourceManager.GetString("formSensor_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_13 {
            get {
                return ResourceManager.GetString("formSensor_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_14 {
            get {
                return ResourceManager.GetString("formSensor_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_15 {
            get {
                return ResourceManager.GetString("formSensor_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_16 {
            get {
                return ResourceManager.GetString("formSensor_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_17 {
            get {
                return ResourceManager.GetString("formSensor_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_18 {
            get {
                return ResourceManager.GetString("formSensor_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensor_19 {
            get {
                return ResourceManager.GetString("formSensor_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorDP_00 {
            get {
                return ResourceManager.GetString("formSensorDP_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorDP_01 {
            get {
                return ResourceManager.GetString("formSensorDP_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorDP_02 {
            get {
                return ResourceManager.GetString("formSensorDP_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorDP_03 {
            get {
                return ResourceManager.GetString("formSensorDP_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorDP_04 {
            get {
                return ResourceManager.GetString("formSensorDP_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorUnit_00 {
            get {
                return ResourceManager.GetString("formSensorUnit_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSensorUnit_01 {
            get {
                return ResourceManager.GetString("formSensorUnit_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string FormSIF_00 {
            get {
                return ResourceManager.GetString("FormSIF_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSIF_01 {
            get {
                return ResourceManager.GetString("formSIF_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatus_00 {
            get {
                return ResourceManager.GetString("formStatus_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatus_01 {
            get {
                return ResourceManager.GetString("formStatus_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatus_02 {
            get {
                return ResourceManager.GetString("formStatus_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatus_03 {
            get {
                return ResourceManager.GetString("formStatus_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatus_04 {
            get {
                return ResourceManager.GetString("formStatus_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatus_05 {
            get {
                return ResourceManager.GetString("formStatus_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_00 {
            get {
                return ResourceManager.GetString("formStatusFlg1_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_01 {
            get {
                return ResourceManager.GetString("formStatusFlg1_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_02 {
            get {
                return ResourceManager.GetString("formStatusFlg1_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_03 {
            get {
                return ResourceManager.GetString("formStatusFlg1_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_04 {
            get {
                return ResourceManager.GetString("formStatusFlg1_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_05 {
            get {
                return ResourceManager.GetString("formStatusFlg1_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_06 {
            get {
                return ResourceManager.GetString("formStatusFlg1_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_07 {
            get {
                return ResourceManager.GetString("formStatusFlg1_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_08 {
            get {
                return ResourceManager.GetString("formStatusFlg1_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_09 {
            get {
                return ResourceManager.GetString("formStatusFlg1_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_10 {
            get {
                return ResourceManager.GetString("formStatusFlg1_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_11 {
            get {
                return ResourceManager.GetString("formStatusFlg1_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_12 {
            get {
                return ResourceManager.GetString("formStatusFlg1_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_13 {
            get {
                return ResourceManager.GetString("formStatusFlg1_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_14 {
            get {
                return ResourceManager.GetString("formStatusFlg1_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_15 {
            get {
                return ResourceManager.GetString("formStatusFlg1_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg1_All {
            get {
                return ResourceManager.GetString("formStatusFlg1_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_00 {
            get {
                return ResourceManager.GetString("formStatusFlg2_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_01 {
            get {
                return ResourceManager.GetString("formStatusFlg2_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_02 {
            get {
                return ResourceManager.GetString("formStatusFlg2_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_03 {
            get {
                return ResourceManager.GetString("formStatusFlg2_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_04 {
            get {
                return ResourceManager.GetString("formStatusFlg2_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_05 {
            get {
                return ResourceManager.GetString("formStatusFlg2_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_06 {
            get {
                return ResourceManager.GetString("formStatusFlg2_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_07 {
            get {
                return ResourceManager.GetString("formStatusFlg2_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_08 {
            get {
                return ResourceManager.GetString("formStatusFlg2_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_09 {
            get {
                return ResourceManager.GetString("formStatusFlg2_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_10 {
            get {
                return ResourceManager.GetString("formStatusFlg2_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_11 {
            get {
                return ResourceManager.GetString("formStatusFlg2_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_12 {
            get {
                return ResourceManager.GetString("formStatusFlg2_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_13 {
            get {
                return ResourceManager.GetString("formStatusFlg2_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_14 {
            get {
                return ResourceManager.GetString("formStatusFlg2_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_15 {
            get {
                return ResourceManager.GetString("formStatusFlg2_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg2_All {
            get {
                return ResourceManager.GetString("formStatusFlg2_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_00 {
            get {
                return ResourceManager.GetString("formStatusFlg3_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_01 {
            get {
                return ResourceManager.GetString("formStatusFlg3_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_02 {
            get {
                return ResourceManager.GetString("formStatusFlg3_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_03 {
            get {
                return ResourceManager.GetString("formStatusFlg3_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_04 {
            get {
                return ResourceManager.GetString("formStatusFlg3_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_05 {
            get {
                return ResourceManager.GetString("formStatusFlg3_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_06 {
            get {
                return ResourceManager.GetString("formStatusFlg3_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_07 {
            get {
                return ResourceManager.GetString("formStatusFlg3_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_08 {
            get {
                return ResourceManager.GetString("formStatusFlg3_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_09 {
            get {
                return ResourceManager.GetString("formStatusFlg3_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_10 {
            get {
                return ResourceManager.GetString("formStatusFlg3_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_11 {
            get {
                return ResourceManager.GetString("formStatusFlg3_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_12 {
            get {
                return ResourceManager.GetString("formStatusFlg3_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_13 {
            get {
                return ResourceManager.GetString("formStatusFlg3_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_14 {
            get {
                return ResourceManager.GetString("formStatusFlg3_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_15 {
            get {
                return ResourceManager.GetString("formStatusFlg3_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formStatusFlg3_All {
            get {
                return ResourceManager.GetString("formStatusFlg3_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSubDispUpDown_00 {
            get {
                return ResourceManager.GetString("formSubDispUpDown_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSubDispUpDown_01 {
            get {
                return ResourceManager.GetString("formSubDispUpDown_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSubDispUpDown_02 {
            get {
                return ResourceManager.GetString("formSubDispUpDown_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSubDispUpDown_03 {
            get {
                return ResourceManager.GetString("formSubDispUpDown_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string formSubDispUpDown_04 {
            get {
                return ResourceManager.GetString("formSubDispUpDown_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_03 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_04 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_05 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_06 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_07 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_08 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_09 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_10 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_11 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_12 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_13 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_14 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_15 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_16 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_17 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_18 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_19 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_20 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_21 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_22 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020H_23 {
            get {
                return ResourceManager.GetString("Itemlist_0020H_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_00 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_01 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_02 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_03 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_04 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_05 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_06 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_07 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_08 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_09 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_10 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_11 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_12 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_13 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_14 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_15 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_16 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_17 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_18 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_19 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_20 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_21 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_22 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0020HF_23 {
            get {
                return ResourceManager.GetString("Itemlist_0020HF_23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0021H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0021H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0021H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0021H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0024H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0024H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0024H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0024H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0024H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0024H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0024H_03 {
            get {
                return ResourceManager.GetString("Itemlist_0024H_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0024H_04 {
            get {
                return ResourceManager.GetString("Itemlist_0024H_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0025H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0025H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0025H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0025H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0025H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0025H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0030H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0030H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0030H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0030H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0030H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0030H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0036H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0036H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0036H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0036H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0036H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0036H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0037H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0037H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0037H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0037H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0037H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0037H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_003CH_00 {
            get {
                return ResourceManager.GetString("Itemlist_003CH_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_003CH_01 {
            get {
                return ResourceManager.GetString("Itemlist_003CH_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_003FH_00 {
            get {
                return ResourceManager.GetString("Itemlist_003FH_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_003FH_01 {
            get {
                return ResourceManager.GetString("Itemlist_003FH_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0040H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0040H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0040H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0040H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_03 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_04 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_05 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_06 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_07 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_08 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_09 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_10 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_11 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_12 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_13 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_14 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_15 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_16 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_17 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_18 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0050H_19 {
            get {
                return ResourceManager.GetString("Itemlist_0050H_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0051H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0051H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0051H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0051H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0054H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0054H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0054H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0054H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0055H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0055H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0055H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0055H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_03 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_04 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_05 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_06 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_07 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_08 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_09 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_10 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_11 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_12 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_13 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_14 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_15 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_16 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_17 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_18 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_19 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_20 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0059H_21 {
            get {
                return ResourceManager.GetString("Itemlist_0059H_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_005AH_00 {
            get {
                return ResourceManager.GetString("Itemlist_005AH_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_005AH_01 {
            get {
                return ResourceManager.GetString("Itemlist_005AH_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_005DH_00 {
            get {
                return ResourceManager.GetString("Itemlist_005DH_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_005DH_01 {
            get {
                return ResourceManager.GetString("Itemlist_005DH_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_005EH_00 {
            get {
                return ResourceManager.GetString("Itemlist_005EH_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_005EH_01 {
            get {
                return ResourceManager.GetString("Itemlist_005EH_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_00 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_00", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_01 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_02 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_03 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_04 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_05 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.String に似たローカライズされた文字列を検索します。
        /// </summary>
        public static string Itemlist_0062H_06 {
            get {
                return ResourceManager.GetString("Itemlist_0062H_06", resourceCulture);
            }
        }
    }
}
