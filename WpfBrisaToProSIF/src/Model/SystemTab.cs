/*
 * Holds the settings shown on the system tab as bindable values: product name, per-item settings,
 * counts, limits, instrument number and font. The toolkit's source generator turns each attributed
 * field into a public property that raises change notices. HontaiName has no field of its own and
 * is computed from ProductName.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using BrisaToDataBase;

namespace WpfBrisaToProSIF.Model
{
    /// <summary>
    /// システムタブ情報
    /// </summary>
    public partial class SystemTab : ObservableObject
    {
        /// <summary>
        /// Setting ProductName also raises a change notice for HontaiName, so bound views refresh
        /// the computed name. Without this, HontaiName would look stale.
        /// </summary>
        [ObservableProperty]
        [NotifyPropertyChangedFor(nameof(HontaiName))]
        private string productName = $"ACS2";

        /// <summary>
        /// モジュール数を取得します。
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfoSIF moduleNum;

        /// <summary>
        /// PLC応答受信タイムアウト時間を取得します。
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfoSIF plcResTimeWait;

        /// <summary>
        /// PLC起動完了時間(応答)を取得します。
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfoSIF plcStartTimeWait;

        /// <summary>
        /// PLCレジスタ開始アドレスを取得します。
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfoSIF plcRegisterStartAdd;


        /// <summary>
        /// These counts start at 0 until assigned.
        /// </summary>
        [ObservableProperty]
        private ushort maxModuleNum;

        [ObservableProperty]
        private ushort sIFkmkCount;

        [ObservableProperty]
        private ushort sIFSetkmkCount;

        [ObservableProperty]
        private ushort sIFSystemkmkDisplayCount;

        [ObservableProperty]
        private ushort sIFMonitorkmkDisplayCount;

        [ObservableProperty]
        private ushort sIFSetteikmkDisplayCount;

        /// <summary>
        /// This and the next field are nullable and start as null, unlike the counts above.
        /// </summary>
        [ObservableProperty]
        private ushort? monitorItemMax;

        [ObservableProperty]
        private ushort? setItemMax;

        /// <summary>
        /// The instrument the selected module reads and writes; kept equal to its InstrumentNum.
        /// </summary>
        [ObservableProperty]
        private ushort instrumentNo;

        /// <summary>
        /// 本体名を取得します。
        /// </summary>
        public string HontaiName
        {
            // Rebuilt on each read by putting ProductName into the resource format string.
            get => string.Format(Properties.Resources.FormSIF_10, ProductName);
        }

        /// <summary>
        /// 基本フォント
        /// </summary>
        [ObservableProperty]
        private string fontFamily = "Yu Gothic UI";
    }
}
