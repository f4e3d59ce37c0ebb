using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.ObjectModel;

namespace WpfBrisaToProChart.Model
{
    /// <summary>
    /// One program series of an instrument (four per instrument, ComIndex 0..3), with its steps.
    /// </summary>
    public partial class ProCom : ObservableObject
    {
        [ObservableProperty]
        private string proComName = string.Empty;

        [ObservableProperty]
        private int comIndex;

        [ObservableProperty]
        private ObservableCollection<ProStep> proSteps = new ObservableCollection<ProStep>();
    }
}
