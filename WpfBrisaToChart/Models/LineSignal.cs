using BrisaToDataBase;
using CommunityToolkit.Mvvm.ComponentModel;

namespace WpfBrisaToChart.Models
{
    /// <summary>
    /// One signal of one instrument that the trend chart can draw (PV, SV, MV1, MV2, FLG1, FLG2).
    /// </summary>
    public partial class LineSignal : ObservableObject
    {
        [ObservableProperty]
        private int _id;

        /// <summary>Title of the signal's left axis.</summary>
        [ObservableProperty]
        private string _leftAxesTitle = string.Empty;

        /// <summary>The instrument setting the signal reads.</summary>
        [ObservableProperty]
        private ItemCommonInfo? _dataInfo;

        [ObservableProperty]
        private bool _isVisibility = true;
    }
}
