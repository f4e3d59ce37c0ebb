// Stand-in for Microsoft.Reporting.NETCore.ReportDataSource (the real package is not served here):
// a named data set for LocalReport, Value being the rows (an IEnumerable of objects whose properties
// the RDLC's fields name).
namespace Microsoft.Reporting.NETCore
{
    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
