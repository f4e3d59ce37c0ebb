// Stand-in for Microsoft.Reporting.NETCore.ReportParameter (the real package is not served here):
// a named text value that the RDLC reads as =Parameters!Name.Value.
namespace Microsoft.Reporting.NETCore
{
    public class ReportParameter
    {
        public string Name { get; set; }
        public string? Value { get; set; }

        public ReportParameter(string name, string? value)
        {
            Name = name;
            Value = value;
        }
    }
}
