using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace WpfBrisaToChart.Models
{
    /// <summary>
    /// One trend line: one signal kind (by Id) over all instruments, the instrument it shows and
    /// its colour.
    /// </summary>
    public partial class LineData : ObservableObject
    {
        [ObservableProperty]
        private int _id;

        [ObservableProperty]
        private string _leftAxesTitle = string.Empty;

        [ObservableProperty]
        private bool _isVisibility = true;

        /// <summary>Line colour as ARGB.</summary>
        [ObservableProperty]
        private int _colorCode;

        /// <summary>All instruments, indexed by instrument number.</summary>
        [ObservableProperty]
        private ObservableCollection<ProductData> _products = new();

        [ObservableProperty]
        private ProductData? _productSelected;
    }
}
