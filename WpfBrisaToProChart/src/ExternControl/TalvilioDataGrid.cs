using System.Windows.Controls;

namespace WpfBrisaToProChart.ExternControl
{
    /// <summary>
    /// Table under the program chart: one column per drawn program line, one row per step.
    /// </summary>
    public class TalvilioDataGrid : DataGrid
    {
    }
}
