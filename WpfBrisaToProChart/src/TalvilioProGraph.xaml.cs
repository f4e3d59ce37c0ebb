/*
 * Hosts a ScottPlot chart and a data grid, builds the view model around the plot, and feeds it
 * axis settings typed into text boxes. Keystrokes are filtered to number-like text. Pressing
 * Return in one of five boxes parses the text and, only on success, writes it to the matching
 * view-model property. A width change spreads the grid's columns evenly over the space beside
 * dev_name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ScottPlot.Plottables;
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WpfBrisaToProChart.ViewModel;

namespace WpfBrisaToProChart
{
    /// <summary>
    /// TalvilioProGraph.xaml の相互作用ロジック
    /// </summary>
    public partial class TalvilioProGraph : UserControl
    {
        public TalvilioProGraph()
        {
            InitializeComponent();
            // InitializeComponent must run first so that myPlot exists when the view model
            // receives it.
            this.DataContext = new TalvilioProGraphViewModel(myPlot);
        }

        /// <summary>
        /// The cast runs on every access, so a DataContext of another type makes this throw and a
        /// null one returns null.
        /// </summary>
        public TalvilioProGraphViewModel ViewModel => (TalvilioProGraphViewModel)this.DataContext;

        private void NumericOnly(object sender, TextCompositionEventArgs e)
        {
            // Only the newly typed text is tested, not the whole box: any run of '-' or '?'
            // characters, then digits, then an optional point with digits, so "5", "-" and "."
            // pass while "a" fails.
            var regex = new Regex("^[-?]*[0-9]*(?:\\.[0-9]*)?$");
            if (!regex.IsMatch(e.Text.ToString()))
            {
                // Marking the event handled keeps the character out of the text box.
                e.Handled = true;
            }
        }

        private void yMin_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            switch (e.Key)
            {
                case Key.Return:
                    double value = double.NaN;
                    // When parsing fails, as for empty text or a lone "-", YMin keeps its old
                    // value; the NaN start value is never assigned.
                    if (double.TryParse(tb.Text, out value))
                    {
                        this.ViewModel.YMin = value;
                    }
                    // Called on the UI thread, this runs at once and leaves the caret after the
                    // last character with nothing selected.
                    this.Dispatcher.Invoke(() => {
                        tb.Select(tb.Text.Length, 0);
                    });
                    break;
            }
        }

        /// <summary>
        /// Same Return handling as yMin_KeyDown, writing YMax.
        /// </summary>
        private void yMax_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            switch (e.Key)
            {
                case Key.Return:
                    double value = double.NaN;
                    if (double.TryParse(tb.Text, out value))
                    {
                        this.ViewModel.YMax = value;
                    }
                    this.Dispatcher.Invoke(() => {
                        tb.Select(tb.Text.Length, 0);
                    });
                    break;
            }
        }

        /// <summary>
        /// Same Return handling, writing YDiv.
        /// </summary>
        private void yDiv_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            switch (e.Key)
            {
                case Key.Return:
                    double value = double.NaN;
                    if (double.TryParse(tb.Text, out value))
                    {
                        this.ViewModel.YDiv = value;
                    }
                    this.Dispatcher.Invoke(() => {
                        tb.Select(tb.Text.Length, 0);
                    });
                    break;
            }
        }

        /// <summary>
        /// Same Return handling, writing TopMargin.
        /// </summary>
        private void yTopMargin_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            switch (e.Key)
            {
                case Key.Return:
                    double value = double.NaN;
                    if (double.TryParse(tb.Text, out value))
                    {
                        this.ViewModel.TopMargin = value;
                    }
                    this.Dispatcher.Invoke(() => {
                        tb.Select(tb.Text.Length, 0);
                    });
                    break;
            }
        }

        /// <summary>
        /// Same Return handling, writing BottomMargin.
        /// </summary>
        private void yBottomMargin_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            switch (e.Key)
            {
                case Key.Return:
                    double value = double.NaN;
                    if (double.TryParse(tb.Text, out value))
                    {
                        this.ViewModel.BottomMargin = value;
                    }
                    this.Dispatcher.Invoke(() => {
                        tb.Select(tb.Text.Length, 0);
                    });
                    break;
            }
        }


        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                // The pool task hands the work back to the UI thread, which is busy in this
                // handler, so the resize runs only after the handler returns.
                Task.Factory.StartNew(() =>
                {
                    // UI-Thread used for that
                    Dispatcher.Invoke(() => {
                        if (ViewModel != null
                            && ViewModel.LineScatters?.Count > 0)
                        {
                            // The Count > 0 check above keeps this from dividing by zero; with DG
                            // at 602, dev_name at 100 and three scatters, (602 - 100 - 2) / 3
                            // gives about 166.7 for every column in DG.
                            var width = (DG.ActualWidth - dev_name.ActualWidth-2) / ViewModel.LineScatters.Count();
                            foreach (var column in DG.Columns)
                            {
                                column.Width = width;
                            }
                        }
                    });
                });
            }
        }
    }
}
