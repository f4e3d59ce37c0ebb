using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WpfBrisaToChart.Models;

namespace WpfBrisaToChart
{
    /// <summary>
    /// View model of the trend chart: the instrument names and signals, one line per signal kind,
    /// the logging folder and the run state.
    /// </summary>
    public partial class TalvilioGraphViewModel : ObservableObject
    {
        [ObservableProperty]
        private string _softType = string.Empty;

        [ObservableProperty]
        private string _softName = string.Empty;

        [ObservableProperty]
        private string _softVer = string.Empty;

        [ObservableProperty]
        private string _logDirPathDisplay = string.Empty;

        [ObservableProperty]
        private string _appDirPath = string.Empty;

        /// <summary>The folder the trend logs are written to.</summary>
        [ObservableProperty]
        private string _logDirPath = string.Empty;

        /// <summary>Raised by the chart to ask the host for a colour for LineDataSelected.</summary>
        [ObservableProperty]
        private bool _isRequestColorChange;

        [ObservableProperty]
        private LineData? _lineDataSelected;

        [ObservableProperty]
        private int _commType;

        [ObservableProperty]
        private ushort _softMode;

        [ObservableProperty]
        private bool _isStart;

        [ObservableProperty]
        private bool _isOnline;

        /// <summary>Instrument names, indexed by instrument number.</summary>
        [ObservableProperty]
        private ObservableCollection<string> _productNames = new();

        [ObservableProperty]
        private ObservableCollection<LineData> _lineDatas = new();

        [RelayCommand]
        private void InitializeProNameDef(ObservableCollection<string> names)
        {
            ProductNames = names;
        }

        /// <summary>
        /// Builds one line per signal Id found in the instruments' signal lists. Each line holds
        /// every instrument with its signal of that Id, named from ProductNames.
        /// </summary>
        [RelayCommand]
        private void InitializeProSignalDef(ObservableCollection<ObservableCollection<LineSignal>> signals)
        {
            ObservableCollection<LineData> lines = new();

            foreach (var id in signals.SelectMany(s => s).Select(s => s.Id).Distinct().OrderBy(i => i))
            {
                LineSignal first = signals.SelectMany(s => s).First(s => s.Id == id);
                LineData line = new()
                {
                    Id = id,
                    LeftAxesTitle = first.LeftAxesTitle,
                    IsVisibility = first.IsVisibility,
                };

                for (int i = 0; i < signals.Count; i++)
                {
                    line.Products.Add(new ProductData()
                    {
                        Name = i < ProductNames.Count ? ProductNames[i] : string.Empty,
                        Signal = signals[i].FirstOrDefault(s => s.Id == id),
                    });
                }
                lines.Add(line);
            }

            LineDatas = lines;
            LineDataSelected = lines.FirstOrDefault();
        }

        [RelayCommand]
        private void InitLogDirPath(string path)
        {
            Directory.CreateDirectory(path);
            LogDirPath = path;
        }

        /// <summary>
        /// After a communication-state change, each line keeps its instrument while it is in the
        /// connection list, otherwise takes the first listed instrument, and with none listed the
        /// first instrument.
        /// </summary>
        [RelayCommand]
        private void GetDefaultProduct(object obj)
        {
            foreach (var line in LineDatas)
            {
                if (line.Products.Count == 0)
                    continue;
                if (line.ProductSelected is not null && line.ProductSelected.ComStatus != 0)
                    continue;

                line.ProductSelected = line.Products.FirstOrDefault(p => p.ComStatus != 0)
                    ?? line.ProductSelected ?? line.Products[0];
            }
        }
    }
}
