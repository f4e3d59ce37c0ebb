// Stand-in for Microsoft.Reporting.NETCore.LocalReport (the real package is not served here), written
// from its one caller (ConsoleApp MainViewModel.AllDataReportOneDeviceModule): load an RDLC, add
// data sources and parameters, Render("PDF"). It draws, on A4 pages through PDFsharp, the body's text
// boxes one per line, then each table: rows without field references once (repeated on each page),
// rows with =Fields!X.Value once per data row. Expressions understood: =Parameters!X.Value,
// =Fields!X.Value and plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.NETCore
{
    public class LocalReport
    {
        private const double Margin = 40;
        private const double CellPad = 3;

        private XDocument? _definition;
        private readonly Dictionary<string, string?> _parameters = new Dictionary<string, string?>();

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        static LocalReport()
        {
            if (OperatingSystem.IsWindows()) GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            GlobalFontSettings.FallbackFontResolver ??= new ReportFontResolver();
        }

        public void LoadReportDefinition(Stream stream)
        {
            _definition = XDocument.Load(stream);
        }

        public void SetParameters(params ReportParameter[] parameters)
        {
            foreach (ReportParameter p in parameters) _parameters[p.Name] = p.Value;
        }

        public byte[] Render(string format)
        {
            // Other formats throw here. The real LocalReport also renders Excel, Word and image
            // output.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("This stand-in renders PDF only: " + format);
            if (_definition == null) throw new InvalidOperationException("No report definition loaded.");

            XElement body = Desc(_definition.Root!, "Body").First();
            XElement items = Child(body, "ReportItems") ?? new XElement("ReportItems");
            string family = Desc(_definition.Root!, "FontFamily").Select(e => e.Value).FirstOrDefault() ?? "Arial";

            var page = new Pager(family);
            // Only text boxes and tables are drawn, one after another, ignoring their positions.
            // The real renderer places every report item where the definition puts it.
            foreach (XElement item in items.Elements())
            {
                if (item.Name.LocalName == "Textbox")
                    page.Line(Eval(TextOf(item), null, null), page.HeadFont);
                else if (item.Name.LocalName == "Tablix")
                    DrawTable(page, item);
            }
            return page.Save();
        }

        private void DrawTable(Pager page, XElement tablix)
        {
            string setName = Child(tablix, "DataSetName")?.Value ?? "";
            Dictionary<string, string> fields = Desc(_definition!.Root!, "DataSet")
                .Where(d => (string?)d.Attribute("Name") == setName)
                .SelectMany(d => Desc(d, "Field"))
                .ToDictionary(f => (string)f.Attribute("Name")!, f => Child(f, "DataField")?.Value ?? (string)f.Attribute("Name")!);
            IEnumerable rows = DataSources.FirstOrDefault(s => s.Name == setName)?.Value as IEnumerable ?? Array.Empty<object>();

            double[] widths = Desc(tablix, "TablixColumn").Select(c => ToPoints(Child(c, "Width")?.Value)).ToArray();
            double scale = Math.Min(1, (page.Width - 2 * Margin) / Math.Max(1, widths.Sum()));
            widths = widths.Select(w => w * scale).ToArray();

            List<List<string>> cellRows = Desc(tablix, "TablixRow")
                .Select(r => Desc(r, "TablixCell").Select(c => Desc(c, "Textbox").Select(TextOf).FirstOrDefault() ?? "").ToList())
                .ToList();
            List<List<string>> fixedRows = cellRows.Where(r => !r.Any(IsFieldRef)).ToList();
            List<List<string>> detailRows = cellRows.Where(r => r.Any(IsFieldRef)).ToList();

            page.Repeat.Clear();
            foreach (List<string> r in fixedRows)
            {
                string[] h = r.Select(v => Eval(v, null, null)).ToArray();
                page.Row(widths, h, true);
                page.Repeat.Add((widths, h));
            }
            foreach (object? row in rows)
                foreach (List<string> d in detailRows)
                    page.Row(widths, d.Select(v => Eval(v, row, fields)).ToArray(), false);
            page.Repeat.Clear();
        }

        private static bool IsFieldRef(string expr) => expr.StartsWith("=Fields!", StringComparison.Ordinal);

        private string Eval(string expr, object? row, Dictionary<string, string>? fields)
        {
            if (!expr.StartsWith("=", StringComparison.Ordinal)) return expr;
            Match m = Regex.Match(expr, @"^=\s*(Parameters|Fields)!(\w+)\.Value\s*$");
            // Anything beyond a single parameter or field reference throws here. The real engine
            // evaluates full expressions with functions and operators.
            if (!m.Success) throw new NotSupportedException("Expression not supported by this stand-in: " + expr);
            string name = m.Groups[2].Value;
            if (m.Groups[1].Value == "Parameters")
                return _parameters.TryGetValue(name, out string? v) ? v ?? "" : "";
            if (row == null || fields == null) return "";
            string prop = fields.TryGetValue(name, out string? f) ? f : name;
            return row.GetType().GetProperty(prop)?.GetValue(row)?.ToString() ?? "";
        }

        private static string TextOf(XElement textbox) =>
            string.Concat(Desc(textbox, "TextRun").Select(t => Child(t, "Value")?.Value ?? ""));

        private static IEnumerable<XElement> Desc(XElement e, string localName) =>
            e.Descendants().Where(d => d.Name.LocalName == localName);

        private static XElement? Child(XElement e, string localName) =>
            e.Elements().FirstOrDefault(d => d.Name.LocalName == localName);

        /// <summary>RDL size ("2.5cm", "25mm", "1in", "72pt") in points.</summary>
        private static double ToPoints(string? size)
        {
            Match m = Regex.Match(size ?? "", @"^\s*([\d.]+)\s*(cm|mm|in|pt)\s*$");
            if (!m.Success) return 72;
            double v = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            return m.Groups[2].Value switch { "cm" => v * 72 / 2.54, "mm" => v * 72 / 25.4, "in" => v * 72, _ => v };
        }

        /// <summary>Lays lines and table rows down A4 pages.</summary>
        private sealed class Pager
        {
            private readonly PdfDocument _doc = new PdfDocument();
            private XGraphics _gfx = null!;
            private double _y;
            /// <summary>Rows drawn again at the top of each page a table runs onto.</summary>
            public readonly List<(double[] Widths, string[] Cells)> Repeat = new List<(double[], string[])>();
            public readonly XFont HeadFont;
            public readonly XFont CellFont;
            public readonly XFont CellBoldFont;
            public double Width;
            private double Height;

            public Pager(string family)
            {
                HeadFont = new XFont(family, 10);
                CellFont = new XFont(family, 9);
                CellBoldFont = new XFont(family, 9, XFontStyleEx.Bold);
                NewPage();
            }

            private void NewPage()
            {
                _gfx?.Dispose();
                PdfPage p = _doc.AddPage();
                // Always A4 here. The real renderer takes the page size from the report
                // definition.
                p.Size = PdfSharp.PageSize.A4;
                Width = p.Width.Point;
                Height = p.Height.Point;
                _gfx = XGraphics.FromPdfPage(p);
                _y = Margin;
            }

            public void Line(string text, XFont font)
            {
                double h = font.GetHeight() + 2;
                if (_y + h > Height - Margin) NewPage();
                _gfx.DrawString(text, font, XBrushes.Black, new XRect(Margin, _y, Width - 2 * Margin, h), XStringFormats.TopLeft);
                _y += h;
            }

            /// <summary>Draws one row of wrapped cells, beginning a new page (with the Repeat rows) where it does not fit.</summary>
            public void Row(double[] widths, string[] cells, bool bold)
            {
                XFont font = bold ? CellBoldFont : CellFont;
                double lineH = font.GetHeight();
                List<List<string>> wrapped = cells.Take(widths.Length).Select((c, i) => Wrap(c, font, widths[i] - 2 * CellPad)).ToList();
                double h = (wrapped.Count == 0 ? 1 : wrapped.Max(w => w.Count)) * lineH + 2 * CellPad;
                if (_y + h > Height - Margin && _y > Margin)
                {
                    NewPage();
                    foreach ((double[] w, string[] c) in Repeat) Row(w, c, true);
                }
                double x = Margin;
                for (int i = 0; i < widths.Length; i++)
                {
                    _gfx.DrawRectangle(XPens.Black, x, _y, widths[i], h);
                    if (i < wrapped.Count)
                        for (int l = 0; l < wrapped[i].Count; l++)
                            _gfx.DrawString(wrapped[i][l], font, XBrushes.Black,
                                new XRect(x + CellPad, _y + CellPad + l * lineH, widths[i] - 2 * CellPad, lineH), XStringFormats.TopLeft);
                    x += widths[i];
                }
                _y += h;
            }

            private List<string> Wrap(string text, XFont font, double width)
            {
                var lines = new List<string>();
                foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
                {
                    string line = "";
                    foreach (char ch in para)
                    {
                        if (line.Length > 0 && _gfx.MeasureString(line + ch, font).Width > width)
                        {
                            lines.Add(line);
                            line = "";
                        }
                        line += ch;
                    }
                    lines.Add(line);
                }
                return lines;
            }

            public byte[] Save()
            {
                _gfx.Dispose();
                using var ms = new MemoryStream();
                _doc.Save(ms, false);
                return ms.ToArray();
            }
        }
    }
}
