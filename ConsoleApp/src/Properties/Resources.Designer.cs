namespace ConsoleApp.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ConsoleApp.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string DataUpdate_ErrComment_00 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_00", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_01 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_01", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_02 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_02", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_03 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_03", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_04 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_04", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_05 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_05", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_06 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_06", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_07 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_07", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_08 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_08", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_09 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_09", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_10 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_10", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_11 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_11", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_12 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_12", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_13 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_13", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_14 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_14", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_15 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_15", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_16 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_16", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_17 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_17", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_18 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_18", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_19 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_19", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_20 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_20", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_21 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_21", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_22 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_22", resourceCulture);
            }
        }

        public static string DataUpdate_ErrComment_23 {
            get {
                return ResourceManager.GetString("DataUpdate_ErrComment_23", resourceCulture);
            }
        }

        public static string DataUpdate_ErrControlOff {
            get {
                return ResourceManager.GetString("DataUpdate_ErrControlOff", resourceCulture);
            }
        }

        public static string DataUpdate_form_00 {
            get {
                return ResourceManager.GetString("DataUpdate_form_00", resourceCulture);
            }
        }

        public static string DataUpdate_form_01_lblwritefile {
            get {
                return ResourceManager.GetString("DataUpdate_form_01_lblwritefile", resourceCulture);
            }
        }

        public static string DataUpdate_form_02_HexFileButton {
            get {
                return ResourceManager.GetString("DataUpdate_form_02_HexFileButton", resourceCulture);
            }
        }

        public static string DataUpdate_form_03_Restart {
            get {
                return ResourceManager.GetString("DataUpdate_form_03_Restart", resourceCulture);
            }
        }

        public static string DataUpdate_form_04_WriteBtn {
            get {
                return ResourceManager.GetString("DataUpdate_form_04_WriteBtn", resourceCulture);
            }
        }

        public static string DataUpdate_form_08 {
            get {
                return ResourceManager.GetString("DataUpdate_form_08", resourceCulture);
            }
        }

        public static string DataUpdate_form_09 {
            get {
                return ResourceManager.GetString("DataUpdate_form_09", resourceCulture);
            }
        }

        public static string DataUpdate_form_10 {
            get {
                return ResourceManager.GetString("DataUpdate_form_10", resourceCulture);
            }
        }

        public static string DataUpdate_form_11 {
            get {
                return ResourceManager.GetString("DataUpdate_form_11", resourceCulture);
            }
        }

        public static string DataUpdate_form_12 {
            get {
                return ResourceManager.GetString("DataUpdate_form_12", resourceCulture);
            }
        }

        public static string DataUpdate_form_13 {
            get {
                return ResourceManager.GetString("DataUpdate_form_13", resourceCulture);
            }
        }

        public static string DataUpdate_form_14 {
            get {
                return ResourceManager.GetString("DataUpdate_form_14", resourceCulture);
            }
        }

        public static string DataUpdate_form_15 {
            get {
                return ResourceManager.GetString("DataUpdate_form_15", resourceCulture);
            }
        }

        public static string DataUpdate_form_16 {
            get {
                return ResourceManager.GetString("DataUpdate_form_16", resourceCulture);
            }
        }

        public static string DataUpdate_form_17 {
            get {
                return ResourceManager.GetString("DataUpdate_form_17", resourceCulture);
            }
        }

        public static string DataUpdate_form_18 {
            get {
                return ResourceManager.GetString("DataUpdate_form_18", resourceCulture);
            }
        }

        public static string DataUpdate_form_19 {
            get {
                return ResourceManager.GetString("DataUpdate_form_19", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_00 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_00", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_01 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_01", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_02 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_02", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_03 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_03", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_04 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_04", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_05 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_05", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_06 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_06", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_07 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_07", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_08 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_08", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_09 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_09", resourceCulture);
            }
        }

        public static string DataUpdate_nowMessage_10 {
            get {
                return ResourceManager.GetString("DataUpdate_nowMessage_10", resourceCulture);
            }
        }

        public static string DataUpdate_ShowMesBox_00 {
            get {
                return ResourceManager.GetString("DataUpdate_ShowMesBox_00", resourceCulture);
            }
        }

        public static string DataUpdate_ShowMesBox_01 {
            get {
                return ResourceManager.GetString("DataUpdate_ShowMesBox_01", resourceCulture);
            }
        }

        public static string DataUpdate_ShowMesBox_02 {
            get {
                return ResourceManager.GetString("DataUpdate_ShowMesBox_02", resourceCulture);
            }
        }

        public static string DataUpdate_ShowMesBox_03 {
            get {
                return ResourceManager.GetString("DataUpdate_ShowMesBox_03", resourceCulture);
            }
        }

        public static string DataUpdate_ToolStriptext_00 {
            get {
                return ResourceManager.GetString("DataUpdate_ToolStriptext_00", resourceCulture);
            }
        }

        public static string DataUpdate_ToolStriptext_01 {
            get {
                return ResourceManager.GetString("DataUpdate_ToolStriptext_01", resourceCulture);
            }
        }

        public static string DataUpdate_ToolStriptext_02 {
            get {
                return ResourceManager.GetString("DataUpdate_ToolStriptext_02", resourceCulture);
            }
        }

        public static string Explanation_0000H {
            get {
                return ResourceManager.GetString("Explanation_0000H", resourceCulture);
            }
        }

        public static string Explanation_0001H {
            get {
                return ResourceManager.GetString("Explanation_0001H", resourceCulture);
            }
        }

        public static string Explanation_0002H {
            get {
                return ResourceManager.GetString("Explanation_0002H", resourceCulture);
            }
        }

        public static string Explanation_0003H {
            get {
                return ResourceManager.GetString("Explanation_0003H", resourceCulture);
            }
        }

        public static string Explanation_0004H {
            get {
                return ResourceManager.GetString("Explanation_0004H", resourceCulture);
            }
        }

        public static string Explanation_0005H {
            get {
                return ResourceManager.GetString("Explanation_0005H", resourceCulture);
            }
        }

        public static string Explanation_0006H {
            get {
                return ResourceManager.GetString("Explanation_0006H", resourceCulture);
            }
        }

        public static string Explanation_0007H {
            get {
                return ResourceManager.GetString("Explanation_0007H", resourceCulture);
            }
        }

        public static string Explanation_0008H {
            get {
                return ResourceManager.GetString("Explanation_0008H", resourceCulture);
            }
        }

        public static string Explanation_0020H {
            get {
                return ResourceManager.GetString("Explanation_0020H", resourceCulture);
            }
        }

        public static string Explanation_0021H {
            get {
                return ResourceManager.GetString("Explanation_0021H", resourceCulture);
            }
        }

        public static string Explanation_0022H {
            get {
                return ResourceManager.GetString("Explanation_0022H", resourceCulture);
            }
        }

        public static string Explanation_0023H {
            get {
                return ResourceManager.GetString("Explanation_0023H", resourceCulture);
            }
        }

        public static string Explanation_0024H {
            get {
                return ResourceManager.GetString("Explanation_0024H", resourceCulture);
            }
        }

        public static string Explanation_0025H {
            get {
                return ResourceManager.GetString("Explanation_0025H", resourceCulture);
            }
        }

        public static string Explanation_0026H {
            get {
                return ResourceManager.GetString("Explanation_0026H", resourceCulture);
            }
        }

        public static string Explanation_0027H {
            get {
                return ResourceManager.GetString("Explanation_0027H", resourceCulture);
            }
        }

        public static string Explanation_0028H {
            get {
                return ResourceManager.GetString("Explanation_0028H", resourceCulture);
            }
        }

        public static string Explanation_0029H {
            get {
                return ResourceManager.GetString("Explanation_0029H", resourceCulture);
            }
        }

        public static string Explanation_0030H {
            get {
                return ResourceManager.GetString("Explanation_0030H", resourceCulture);
            }
        }

        public static string Explanation_0031H {
            get {
                return ResourceManager.GetString("Explanation_0031H", resourceCulture);
            }
        }

        public static string Explanation_0032H {
            get {
                return ResourceManager.GetString("Explanation_0032H", resourceCulture);
            }
        }

        public static string Explanation_0033H {
            get {
                return ResourceManager.GetString("Explanation_0033H", resourceCulture);
            }
        }

        public static string Explanation_0034H {
            get {
                return ResourceManager.GetString("Explanation_0034H", resourceCulture);
            }
        }

        public static string Explanation_0035H {
            get {
                return ResourceManager.GetString("Explanation_0035H", resourceCulture);
            }
        }

        public static string Explanation_0036H {
            get {
                return ResourceManager.GetString("Explanation_0036H", resourceCulture);
            }
        }

        public static string Explanation_0037H {
            get {
                return ResourceManager.GetString("Explanation_0037H", resourceCulture);
            }
        }

        public static string Explanation_0038H {
            get {
                return ResourceManager.GetString("Explanation_0038H", resourceCulture);
            }
        }

        public static string Explanation_0039H {
            get {
                return ResourceManager.GetString("Explanation_0039H", resourceCulture);
            }
        }

        public static string Explanation_003AH {
            get {
                return ResourceManager.GetString("Explanation_003AH", resourceCulture);
            }
        }

        public static string Explanation_003BH {
            get {
                return ResourceManager.GetString("Explanation_003BH", resourceCulture);
            }
        }

        public static string Explanation_003CH {
            get {
                return ResourceManager.GetString("Explanation_003CH", resourceCulture);
            }
        }

        public static string Explanation_003DH {
            get {
                return ResourceManager.GetString("Explanation_003DH", resourceCulture);
            }
        }

        public static string Explanation_003EH {
            get {
                return ResourceManager.GetString("Explanation_003EH", resourceCulture);
            }
        }

        public static string Explanation_003FH {
            get {
                return ResourceManager.GetString("Explanation_003FH", resourceCulture);
            }
        }

        public static string Explanation_0040H {
            get {
                return ResourceManager.GetString("Explanation_0040H", resourceCulture);
            }
        }

        public static string Explanation_0041H {
            get {
                return ResourceManager.GetString("Explanation_0041H", resourceCulture);
            }
        }

        public static string Explanation_0042H {
            get {
                return ResourceManager.GetString("Explanation_0042H", resourceCulture);
            }
        }

        public static string Explanation_0050H {
            get {
                return ResourceManager.GetString("Explanation_0050H", resourceCulture);
            }
        }

        public static string Explanation_0051H {
            get {
                return ResourceManager.GetString("Explanation_0051H", resourceCulture);
            }
        }

        public static string Explanation_0052H {
            get {
                return ResourceManager.GetString("Explanation_0052H", resourceCulture);
            }
        }

        public static string Explanation_0053H {
            get {
                return ResourceManager.GetString("Explanation_0053H", resourceCulture);
            }
        }

        public static string Explanation_0054H {
            get {
                return ResourceManager.GetString("Explanation_0054H", resourceCulture);
            }
        }

        public static string Explanation_0055H {
            get {
                return ResourceManager.GetString("Explanation_0055H", resourceCulture);
            }
        }

        public static string Explanation_0056H {
            get {
                return ResourceManager.GetString("Explanation_0056H", resourceCulture);
            }
        }

        public static string Explanation_0057H {
            get {
                return ResourceManager.GetString("Explanation_0057H", resourceCulture);
            }
        }

        public static string Explanation_0058H {
            get {
                return ResourceManager.GetString("Explanation_0058H", resourceCulture);
            }
        }

        public static string Explanation_0059H {
            get {
                return ResourceManager.GetString("Explanation_0059H", resourceCulture);
            }
        }

        public static string Explanation_005AH {
            get {
                return ResourceManager.GetString("Explanation_005AH", resourceCulture);
            }
        }

        public static string Explanation_005BH {
            get {
                return ResourceManager.GetString("Explanation_005BH", resourceCulture);
            }
        }

        public static string Explanation_005CH {
            get {
                return ResourceManager.GetString("Explanation_005CH", resourceCulture);
            }
        }

        public static string Explanation_005DH {
            get {
                return ResourceManager.GetString("Explanation_005DH", resourceCulture);
            }
        }

        public static string Explanation_005EH {
            get {
                return ResourceManager.GetString("Explanation_005EH", resourceCulture);
            }
        }

        public static string Explanation_005FH {
            get {
                return ResourceManager.GetString("Explanation_005FH", resourceCulture);
            }
        }

        public static string Explanation_0060H {
            get {
                return ResourceManager.GetString("Explanation_0060H", resourceCulture);
            }
        }

        public static string Explanation_0061H {
            get {
                return ResourceManager.GetString("Explanation_0061H", resourceCulture);
            }
        }

        public static string Explanation_0062H {
            get {
                return ResourceManager.GetString("Explanation_0062H", resourceCulture);
            }
        }

        public static string Explanation_0063H {
            get {
                return ResourceManager.GetString("Explanation_0063H", resourceCulture);
            }
        }

        public static string Explanation_0064H {
            get {
                return ResourceManager.GetString("Explanation_0064H", resourceCulture);
            }
        }

        public static string Explanation_0065H {
            get {
                return ResourceManager.GetString("Explanation_0065H", resourceCulture);
            }
        }

        public static string Explanation_0066H {
            get {
                return ResourceManager.GetString("Explanation_0066H", resourceCulture);
            }
        }

        public static string Explanation_0067H {
            get {
                return ResourceManager.GetString("Explanation_0067H", resourceCulture);
            }
        }

        public static string Explanation_0068H {
            get {
                return ResourceManager.GetString("Explanation_0068H", resourceCulture);
            }
        }

        public static string Explanation_0069H {
            get {
                return ResourceManager.GetString("Explanation_0069H", resourceCulture);
            }
        }

        public static string Explanation_006AH {
            get {
                return ResourceManager.GetString("Explanation_006AH", resourceCulture);
            }
        }

        public static string Explanation_0080H {
            get {
                return ResourceManager.GetString("Explanation_0080H", resourceCulture);
            }
        }

        public static string Explanation_0081H {
            get {
                return ResourceManager.GetString("Explanation_0081H", resourceCulture);
            }
        }

        public static string Explanation_0082H {
            get {
                return ResourceManager.GetString("Explanation_0082H", resourceCulture);
            }
        }

        public static string Explanation_0083H {
            get {
                return ResourceManager.GetString("Explanation_0083H", resourceCulture);
            }
        }

        public static string Explanation_0084H {
            get {
                return ResourceManager.GetString("Explanation_0084H", resourceCulture);
            }
        }

        public static string Explanation_0085H {
            get {
                return ResourceManager.GetString("Explanation_0085H", resourceCulture);
            }
        }

        public static string Explanation_0086H {
            get {
                return ResourceManager.GetString("Explanation_0086H", resourceCulture);
            }
        }

        public static string Explanation_0087H {
            get {
                return ResourceManager.GetString("Explanation_0087H", resourceCulture);
            }
        }

        public static string Explanation_0088H {
            get {
                return ResourceManager.GetString("Explanation_0088H", resourceCulture);
            }
        }

        public static string Explanation_0089H {
            get {
                return ResourceManager.GetString("Explanation_0089H", resourceCulture);
            }
        }

        public static string Explanation_008AH {
            get {
                return ResourceManager.GetString("Explanation_008AH", resourceCulture);
            }
        }

        public static string Explanation_0090H {
            get {
                return ResourceManager.GetString("Explanation_0090H", resourceCulture);
            }
        }

        public static string Explanation_0091H {
            get {
                return ResourceManager.GetString("Explanation_0091H", resourceCulture);
            }
        }

        public static string Explanation_0092H {
            get {
                return ResourceManager.GetString("Explanation_0092H", resourceCulture);
            }
        }

        public static string Explanation_0093H {
            get {
                return ResourceManager.GetString("Explanation_0093H", resourceCulture);
            }
        }

        public static string Explanation_0094H {
            get {
                return ResourceManager.GetString("Explanation_0094H", resourceCulture);
            }
        }

        public static string Explanation_0095H {
            get {
                return ResourceManager.GetString("Explanation_0095H", resourceCulture);
            }
        }

        public static string Explanation_0098H {
            get {
                return ResourceManager.GetString("Explanation_0098H", resourceCulture);
            }
        }

        public static string Explanation_0099H {
            get {
                return ResourceManager.GetString("Explanation_0099H", resourceCulture);
            }
        }

        public static string Explanation_009AH {
            get {
                return ResourceManager.GetString("Explanation_009AH", resourceCulture);
            }
        }

        public static string Explanation_009BH {
            get {
                return ResourceManager.GetString("Explanation_009BH", resourceCulture);
            }
        }

        public static string Explanation_009CH {
            get {
                return ResourceManager.GetString("Explanation_009CH", resourceCulture);
            }
        }

        public static string Explanation_00A0H {
            get {
                return ResourceManager.GetString("Explanation_00A0H", resourceCulture);
            }
        }

        public static string Explanation_00A1H {
            get {
                return ResourceManager.GetString("Explanation_00A1H", resourceCulture);
            }
        }

        public static string Explanation_00A2H {
            get {
                return ResourceManager.GetString("Explanation_00A2H", resourceCulture);
            }
        }

        public static string Explanation_00A3H {
            get {
                return ResourceManager.GetString("Explanation_00A3H", resourceCulture);
            }
        }

        public static string Explanation_00A8H {
            get {
                return ResourceManager.GetString("Explanation_00A8H", resourceCulture);
            }
        }

        public static string Explanation_00A9H {
            get {
                return ResourceManager.GetString("Explanation_00A9H", resourceCulture);
            }
        }

        public static string Explanation_00AAH {
            get {
                return ResourceManager.GetString("Explanation_00AAH", resourceCulture);
            }
        }

        public static string Explanation_00ACH {
            get {
                return ResourceManager.GetString("Explanation_00ACH", resourceCulture);
            }
        }

        public static string Explanation_00ADH {
            get {
                return ResourceManager.GetString("Explanation_00ADH", resourceCulture);
            }
        }

        public static string Explanation_00AEH {
            get {
                return ResourceManager.GetString("Explanation_00AEH", resourceCulture);
            }
        }

        public static string Explanation_00AFH {
            get {
                return ResourceManager.GetString("Explanation_00AFH", resourceCulture);
            }
        }

        public static string Explanation_00B0H {
            get {
                return ResourceManager.GetString("Explanation_00B0H", resourceCulture);
            }
        }

        public static string Explanation_00B1H {
            get {
                return ResourceManager.GetString("Explanation_00B1H", resourceCulture);
            }
        }

        public static string Explanation_00B2H {
            get {
                return ResourceManager.GetString("Explanation_00B2H", resourceCulture);
            }
        }

        public static string Explanation_00B3H {
            get {
                return ResourceManager.GetString("Explanation_00B3H", resourceCulture);
            }
        }

        public static string Explanation_00B4H {
            get {
                return ResourceManager.GetString("Explanation_00B4H", resourceCulture);
            }
        }

        public static string Explanation_00B5H {
            get {
                return ResourceManager.GetString("Explanation_00B5H", resourceCulture);
            }
        }

        public static string Explanation_00B6H {
            get {
                return ResourceManager.GetString("Explanation_00B6H", resourceCulture);
            }
        }

        public static string Explanation_00B8H {
            get {
                return ResourceManager.GetString("Explanation_00B8H", resourceCulture);
            }
        }

        public static string Explanation_00C0H {
            get {
                return ResourceManager.GetString("Explanation_00C0H", resourceCulture);
            }
        }

        public static string Explanation_00C1H {
            get {
                return ResourceManager.GetString("Explanation_00C1H", resourceCulture);
            }
        }

        public static string Explanation_00C2H {
            get {
                return ResourceManager.GetString("Explanation_00C2H", resourceCulture);
            }
        }

        public static string Explanation_00C3H {
            get {
                return ResourceManager.GetString("Explanation_00C3H", resourceCulture);
            }
        }

        public static string Explanation_00C4H {
            get {
                return ResourceManager.GetString("Explanation_00C4H", resourceCulture);
            }
        }

        public static string Explanation_00C5H {
            get {
                return ResourceManager.GetString("Explanation_00C5H", resourceCulture);
            }
        }

        public static string Explanation_00C6H {
            get {
                return ResourceManager.GetString("Explanation_00C6H", resourceCulture);
            }
        }

        public static string Explanation_00C7H {
            get {
                return ResourceManager.GetString("Explanation_00C7H", resourceCulture);
            }
        }

        public static string Explanation_00C8H {
            get {
                return ResourceManager.GetString("Explanation_00C8H", resourceCulture);
            }
        }

        public static string Explanation_00C9H {
            get {
                return ResourceManager.GetString("Explanation_00C9H", resourceCulture);
            }
        }

        public static string Explanation_00CAH {
            get {
                return ResourceManager.GetString("Explanation_00CAH", resourceCulture);
            }
        }

        public static string Explanation_00CBH {
            get {
                return ResourceManager.GetString("Explanation_00CBH", resourceCulture);
            }
        }

        public static string Explanation_00CCH {
            get {
                return ResourceManager.GetString("Explanation_00CCH", resourceCulture);
            }
        }

        public static string Explanation_00CDH {
            get {
                return ResourceManager.GetString("Explanation_00CDH", resourceCulture);
            }
        }

        public static string Explanation_00CEH {
            get {
                return ResourceManager.GetString("Explanation_00CEH", resourceCulture);
            }
        }

        public static string Explanation_00D0H {
            get {
                return ResourceManager.GetString("Explanation_00D0H", resourceCulture);
            }
        }

        public static string Explanation_00D1H {
            get {
                return ResourceManager.GetString("Explanation_00D1H", resourceCulture);
            }
        }

        public static string Explanation_00D2H {
            get {
                return ResourceManager.GetString("Explanation_00D2H", resourceCulture);
            }
        }

        public static string Explanation_00D3H {
            get {
                return ResourceManager.GetString("Explanation_00D3H", resourceCulture);
            }
        }

        public static string Explanation_00D4H {
            get {
                return ResourceManager.GetString("Explanation_00D4H", resourceCulture);
            }
        }

        public static string Explanation_00D5H {
            get {
                return ResourceManager.GetString("Explanation_00D5H", resourceCulture);
            }
        }

        public static string Explanation_00D6H {
            get {
                return ResourceManager.GetString("Explanation_00D6H", resourceCulture);
            }
        }

        public static string Explanation_00D8H {
            get {
                return ResourceManager.GetString("Explanation_00D8H", resourceCulture);
            }
        }

        public static string Explanation_00D9H {
            get {
                return ResourceManager.GetString("Explanation_00D9H", resourceCulture);
            }
        }

        public static string Explanation_00E0H {
            get {
                return ResourceManager.GetString("Explanation_00E0H", resourceCulture);
            }
        }

        public static string Explanation_00E1H {
            get {
                return ResourceManager.GetString("Explanation_00E1H", resourceCulture);
            }
        }

        public static string Explanation_00E2H {
            get {
                return ResourceManager.GetString("Explanation_00E2H", resourceCulture);
            }
        }

        public static string Explanation_00E3H {
            get {
                return ResourceManager.GetString("Explanation_00E3H", resourceCulture);
            }
        }

        public static string Explanation_00E4H {
            get {
                return ResourceManager.GetString("Explanation_00E4H", resourceCulture);
            }
        }

        public static string Explanation_00E5H {
            get {
                return ResourceManager.GetString("Explanation_00E5H", resourceCulture);
            }
        }

        public static string Explanation_00E6H {
            get {
                return ResourceManager.GetString("Explanation_00E6H", resourceCulture);
            }
        }

        public static string Explanation_00E7H {
            get {
                return ResourceManager.GetString("Explanation_00E7H", resourceCulture);
            }
        }

        public static string Explanation_00E8H {
            get {
                return ResourceManager.GetString("Explanation_00E8H", resourceCulture);
            }
        }

        public static string Explanation_00E9H {
            get {
                return ResourceManager.GetString("Explanation_00E9H", resourceCulture);
            }
        }

        public static string Explanation_00EAH {
            get {
                return ResourceManager.GetString("Explanation_00EAH", resourceCulture);
            }
        }

        public static string Explanation_00EBH {
            get {
                return ResourceManager.GetString("Explanation_00EBH", resourceCulture);
            }
        }

        public static string Explanation_03E8H {
            get {
                return ResourceManager.GetString("Explanation_03E8H", resourceCulture);
            }
        }

        public static string Explanation_03E9H {
            get {
                return ResourceManager.GetString("Explanation_03E9H", resourceCulture);
            }
        }

        public static string Explanation_03EAH {
            get {
                return ResourceManager.GetString("Explanation_03EAH", resourceCulture);
            }
        }

        public static string Explanation_03EBH {
            get {
                return ResourceManager.GetString("Explanation_03EBH", resourceCulture);
            }
        }

        public static string Explanation_03ECH {
            get {
                return ResourceManager.GetString("Explanation_03ECH", resourceCulture);
            }
        }

        public static string Explanation_03EDH {
            get {
                return ResourceManager.GetString("Explanation_03EDH", resourceCulture);
            }
        }

        public static string Explanation_03EEH {
            get {
                return ResourceManager.GetString("Explanation_03EEH", resourceCulture);
            }
        }

        public static string Explanation_03EFH {
            get {
                return ResourceManager.GetString("Explanation_03EFH", resourceCulture);
            }
        }

        public static string Explanation_03F0H {
            get {
                return ResourceManager.GetString("Explanation_03F0H", resourceCulture);
            }
        }

        public static string Explanation_03F1H {
            get {
                return ResourceManager.GetString("Explanation_03F1H", resourceCulture);
            }
        }

        public static string Explanation_03F2H {
            get {
                return ResourceManager.GetString("Explanation_03F2H", resourceCulture);
            }
        }

        public static string Explanation_03F3H {
            get {
                return ResourceManager.GetString("Explanation_03F3H", resourceCulture);
            }
        }

        public static string Explanation_03F4H {
            get {
                return ResourceManager.GetString("Explanation_03F4H", resourceCulture);
            }
        }

        public static string Explanation_03F5H {
            get {
                return ResourceManager.GetString("Explanation_03F5H", resourceCulture);
            }
        }

        public static string Explanation_03F6H {
            get {
                return ResourceManager.GetString("Explanation_03F6H", resourceCulture);
            }
        }

        public static string Explanation_03F7H {
            get {
                return ResourceManager.GetString("Explanation_03F7H", resourceCulture);
            }
        }

        public static string Explanation_03F8H {
            get {
                return ResourceManager.GetString("Explanation_03F8H", resourceCulture);
            }
        }

        public static string Explanation_03F9H {
            get {
                return ResourceManager.GetString("Explanation_03F9H", resourceCulture);
            }
        }

        public static string Explanation_03FAH {
            get {
                return ResourceManager.GetString("Explanation_03FAH", resourceCulture);
            }
        }
    }
}
