using CommunityToolkit.Mvvm.ComponentModel;

namespace WpfBrisaToChart.Models
{
    /// <summary>
    /// One instrument as a line can show it: its name, the line's signal on it and its
    /// communication state (0 = not in the connection list).
    /// </summary>
    public partial class ProductData : ObservableObject
    {
        [ObservableProperty]
        private string _name = string.Empty;

        [ObservableProperty]
        private LineSignal? _signal;

        [ObservableProperty]
        private int _comStatus;
    }
}
