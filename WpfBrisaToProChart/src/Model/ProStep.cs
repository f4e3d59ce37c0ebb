using BrisaToDataBase;
using CommunityToolkit.Mvvm.ComponentModel;

namespace WpfBrisaToProChart.Model
{
    /// <summary>
    /// One step of one program series: its 0-based index and the instrument setting that holds it.
    /// </summary>
    public partial class ProStep : ObservableObject
    {
        [ObservableProperty]
        private int stepIndex;

        [ObservableProperty]
        private ItemCommonInfo itemPara;
    }
}
