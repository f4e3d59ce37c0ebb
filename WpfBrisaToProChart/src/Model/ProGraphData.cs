using BrisaToDataBase;
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace WpfBrisaToProChart.Model
{
    /// <summary>
    /// The program data of one instrument shown by the program chart.
    /// </summary>
    public partial class ProGraphData : ObservableObject
    {
        [ObservableProperty]
        private string productType = string.Empty;

        [ObservableProperty]
        private string productName = string.Empty;

        [ObservableProperty]
        private ItemCommonInfo controlMode;

        [ObservableProperty]
        private ItemCommonInfo tempStart;

        [ObservableProperty]
        private ItemCommonInfo repeatWrite;

        [ObservableProperty]
        private ItemCommonInfo repeatRead;

        [ObservableProperty]
        private ItemCommonInfo limitH;

        [ObservableProperty]
        private ItemCommonInfo limitL;

        /// <summary>
        /// The running step number, 1-based.
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfo stepRun;

        /// <summary>
        /// Status word tested with BitMode, BitRun and BitPtEnd.
        /// </summary>
        [ObservableProperty]
        private ItemCommonInfo programFlag;

        [ObservableProperty]
        private int bitMode;

        [ObservableProperty]
        private int bitRun;

        [ObservableProperty]
        private int bitPtEnd;

        [ObservableProperty]
        private ObservableCollection<ProCom> proComItems = new ObservableCollection<ProCom>();

        /// <summary>
        /// Communication state of the instrument; 0 means it is not in the connection list.
        /// </summary>
        [ObservableProperty]
        private int comStatus;
    }
}
