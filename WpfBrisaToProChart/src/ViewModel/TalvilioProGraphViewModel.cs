using BrisaToDataBase;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ScottPlot.Plottables;
using ScottPlot.WPF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using WpfBrisaToProChart.Model;

namespace WpfBrisaToProChart.ViewModel
{
    /// <summary>
    /// Draws the program steps of the monitored instrument (MyData) on the plot: one line per
    /// program series (series 0 and 1; series 2 and 3 hold the WAIT and PID block numbers), with x
    /// the step index and y the step value scaled by its decimal point. The running step is
    /// flashed while the program runs.
    /// </summary>
    public partial class TalvilioProGraphViewModel : ObservableObject
    {
        /// <summary>
        /// The series drawn as lines.
        /// </summary>
        private const int LineSeriesCount = 2;

        private readonly WpfPlot wpfPlot;

        /// <summary>
        /// Marks the running step; shown only while blinking on and the program runs.
        /// </summary>
        private HorizontalSpan runStepSpan;

        /// <summary>
        /// Step settings of MyData whose changes redraw the lines.
        /// </summary>
        private readonly List<ItemCommonInfo> watchedItems = new List<ItemCommonInfo>();

        #region ObservableProperty

        /// <summary>
        /// Lower Y limit. The Y limits apply once YMax is above YMin; until then Y is autoscaled.
        /// </summary>
        [ObservableProperty]
        private double yMin;

        [ObservableProperty]
        private double yMax;

        /// <summary>
        /// Y tick interval; 0 or less keeps automatic ticks.
        /// </summary>
        [ObservableProperty]
        private double yDiv;

        /// <summary>
        /// Space above the data, as a fraction of the data area (0 tight, 1 lots).
        /// </summary>
        [ObservableProperty]
        private double topMargin = 0.1;

        [ObservableProperty]
        private double bottomMargin = 0.1;

        [ObservableProperty]
        private List<Scatter> lineScatters = new List<Scatter>();

        /// <summary>
        /// The step table shown under the chart: one column per line, one row per step.
        /// </summary>
        [ObservableProperty]
        private DataView stepTable;

        [ObservableProperty]
        private bool isBlink;

        [ObservableProperty]
        private bool isOnline;

        [ObservableProperty]
        private int commType;

        [ObservableProperty]
        private ushort softMode;

        /// <summary>
        /// Continuous-pattern display; reset by InitPatterRenDisplay.
        /// </summary>
        [ObservableProperty]
        private bool patterRenDisplay;

        /// <summary>
        /// Pattern-name display: when set, the legend names each line.
        /// </summary>
        [ObservableProperty]
        private bool patterNoDisplay;

        /// <summary>
        /// The monitored instrument; setting it redraws the chart.
        /// </summary>
        [ObservableProperty]
        private ProGraphData myData;

        /// <summary>
        /// All instruments, indexed by instrument number.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ProGraphData> myDatas;

        #endregion

        public TalvilioProGraphViewModel(WpfPlot plot)
        {
            wpfPlot = plot;
        }

        #region Command

        [RelayCommand]
        private void InitPatterRenDisplay(bool value)
        {
            PatterRenDisplay = value;
        }

        [RelayCommand]
        private void InitPatterNoDisplay(bool value)
        {
            PatterNoDisplay = value;
            Redraw();
        }

        /// <summary>
        /// Takes the data of all instruments. The monitored one is picked by GetDefaultProduct.
        /// </summary>
        [RelayCommand]
        private void InitProGraph(ObservableCollection<ProGraphData> items)
        {
            MyDatas = items;
        }

        /// <summary>
        /// Picks the monitored instrument after a communication-state change: the current one is
        /// kept while it is in the connection list, otherwise the first listed instrument is taken,
        /// and with none listed the first instrument.
        /// </summary>
        [RelayCommand]
        private void GetDefaultProduct(object obj)
        {
            if (MyDatas is null || MyDatas.Count == 0)
                return;

            if (MyData is not null && MyData.ComStatus != 0)
                return;

            MyData = MyDatas.FirstOrDefault(d => d.ComStatus != 0) ?? MyData ?? MyDatas[0];
        }

        #endregion

        #region Changed

        partial void OnMyDataChanged(ProGraphData value)
        {
            foreach (var item in watchedItems)
            {
                item.PropertyChanged -= Item_PropertyChanged;
            }
            watchedItems.Clear();

            if (value is not null)
            {
                foreach (var com in value.ProComItems.Take(LineSeriesCount))
                {
                    watchedItems.AddRange(com.ProSteps.Select(s => s.ItemPara).Where(p => p is not null));
                }
                if (value.StepRun is not null)
                    watchedItems.Add(value.StepRun);
                if (value.ProgramFlag is not null)
                    watchedItems.Add(value.ProgramFlag);

                foreach (var item in watchedItems)
                {
                    item.PropertyChanged += Item_PropertyChanged;
                }
            }

            Redraw();
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ItemCommonInfo.Value) || e.PropertyName == nameof(ItemCommonInfo.DecimalPoint))
            {
                if (MyData is not null && (sender == MyData.StepRun || sender == MyData.ProgramFlag))
                    UpdateRunStep();
                else
                    Redraw();
            }
        }

        partial void OnYMinChanged(double value) => ApplyAxes();

        partial void OnYMaxChanged(double value) => ApplyAxes();

        partial void OnYDivChanged(double value) => ApplyAxes();

        partial void OnTopMarginChanged(double value) => ApplyAxes();

        partial void OnBottomMarginChanged(double value) => ApplyAxes();

        partial void OnIsBlinkChanged(bool value) => UpdateRunStep();

        #endregion

        #region Drawing

        /// <summary>
        /// Rebuilds the lines and the step table from MyData.
        /// </summary>
        private void Redraw()
        {
            wpfPlot.Dispatcher.Invoke(() =>
            {
                var plot = wpfPlot.Plot;
                plot.Clear();
                var scatters = new List<Scatter>();
                var table = new DataTable();

                if (MyData is not null)
                {
                    var series = MyData.ProComItems.Take(LineSeriesCount).ToList();
                    int steps = series.Count > 0 ? series.Max(c => c.ProSteps.Count) : 0;
                    for (int i = 0; i < steps; i++)
                    {
                        table.Rows.Add(table.NewRow());
                    }

                    foreach (var com in series)
                    {
                        double[] xs = com.ProSteps.Select(s => (double)s.StepIndex).ToArray();
                        double[] ys = com.ProSteps.Select(s => StepValue(s)).ToArray();
                        var scatter = plot.Add.Scatter(xs, ys);
                        scatter.LegendText = com.ProComName;
                        scatters.Add(scatter);

                        var column = table.Columns.Add(com.ProComName, typeof(string));
                        for (int i = 0; i < com.ProSteps.Count; i++)
                        {
                            ushort dp = com.ProSteps[i].ItemPara?.DecimalPoint ?? 0;
                            table.Rows[i][column] = ys[i].ToString("F" + dp);
                        }
                    }
                }

                runStepSpan = plot.Add.HorizontalSpan(0, 0);
                runStepSpan.EnableAutoscale = false;
                runStepSpan.IsVisible = false;

                if (PatterNoDisplay)
                    plot.ShowLegend();
                else
                    plot.HideLegend();

                LineScatters = scatters;
                StepTable = table.DefaultView;
                ApplyAxes();
                UpdateRunStep();
            });
        }

        private static double StepValue(ProStep step)
        {
            if (step.ItemPara is null)
                return 0;
            return step.ItemPara.Value / Math.Pow(10, step.ItemPara.DecimalPoint);
        }

        /// <summary>
        /// Applies the margins, the Y limits and the Y tick interval, then redraws.
        /// </summary>
        private void ApplyAxes()
        {
            wpfPlot.Dispatcher.Invoke(() =>
            {
                var plot = wpfPlot.Plot;
                plot.Axes.Margins(0.05, 0.05, BottomMargin, TopMargin);
                plot.Axes.AutoScale();
                if (YMax > YMin)
                {
                    plot.Axes.SetLimitsY(YMin, YMax);
                }

                if (YDiv > 0)
                    plot.Axes.Left.TickGenerator = new ScottPlot.TickGenerators.NumericFixedInterval(YDiv);
                else
                    plot.Axes.Left.TickGenerator = new ScottPlot.TickGenerators.NumericAutomatic();

                wpfPlot.Refresh();
            });
        }

        /// <summary>
        /// Shows the running step's band while IsBlink is on and the program-run bit is set.
        /// </summary>
        private void UpdateRunStep()
        {
            wpfPlot.Dispatcher.Invoke(() =>
            {
                if (runStepSpan is null)
                    return;

                bool running = MyData?.ProgramFlag is not null
                    && (MyData.ProgramFlag.Value & MyData.BitRun) != 0
                    && MyData.StepRun is not null;
                bool show = running && IsBlink;

                if (running)
                {
                    // StepRun is 1-based; below 1 is taken as the first step.
                    long step = Math.Max(MyData.StepRun.Value - 1, 0);
                    runStepSpan.X1 = step - 0.5;
                    runStepSpan.X2 = step + 0.5;
                }

                if (runStepSpan.IsVisible != show)
                {
                    runStepSpan.IsVisible = show;
                    wpfPlot.Refresh();
                }
            });
        }

        #endregion
    }
}
