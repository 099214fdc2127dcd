// Stands in for Telerik Reporting (commercial, not served by any registry): report processing. Not a
// renderer: RenderReport raises the report's NeedDataSource, then writes the text of the report's
// visible items, with data-bound tables and graphs listed row by row from their data, as a plain
// document in the asked format (PDF: a minimal valid PDF of text lines; other formats: UTF-8 text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Telerik.Reporting.Processing
{
    public class Parameter
    {
        public object Value { get; set; }
    }

    /// <summary>The processing instance of a report definition; the sender of NeedDataSource.</summary>
    public class Report
    {
        internal Report(Telerik.Reporting.Report definition, Dictionary<string, Parameter> parameters)
        {
            Parameters = parameters;
        }

        public IDictionary<string, Parameter> Parameters { get; }
    }

    public class RenderingResult
    {
        public byte[] DocumentBytes { get; internal set; }
        internal Exception[] Errors { get; set; } = new Exception[0];
        public bool HasErrors => Errors.Length > 0;
    }

    public class ReportProcessor
    {
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            var definition = reportSource.CreateReport();
            var parameters = new Dictionary<string, Parameter>();
            foreach (var p in definition.ReportParameters)
                parameters[p.Name] = new Parameter { Value = p.Value };
            foreach (var p in reportSource.Parameters)
                if (p.Name != null) parameters[p.Name] = new Parameter { Value = ToDeclaredType(definition, p.Name, p.Value) };

            var processing = new Report(definition, parameters);
            var errors = new List<Exception>();
            try { definition.OnNeedDataSource(processing); }
            catch (Exception e) { errors.Add(e); }

            var lines = new TextLines(parameters).Write(definition);
            foreach (var e in errors) lines.Add("Error: " + e.Message);

            var name = definition.DocumentName ?? definition.Name ?? definition.GetType().Name;
            return new RenderingResult
            {
                Errors = errors.ToArray(),
                DocumentBytes = string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase)
                    ? PdfText.Write(name, lines)
                    : Encoding.UTF8.GetBytes(string.Join("\r\n", lines)),
            };
        }

        /// <summary>A value set for a parameter the report declares with a type other than String
        /// becomes a value of that type (a string read in the current culture).</summary>
        private static object ToDeclaredType(Telerik.Reporting.Report definition, string name, object value)
        {
            var declared = definition.ReportParameters.FirstOrDefault(d => d.Name == name);
            if (declared == null || value == null || declared.Type == ReportParameterType.String) return value;
            var type = declared.Type == ReportParameterType.DateTime ? typeof(DateTime)
                : declared.Type == ReportParameterType.Integer ? typeof(int)
                : declared.Type == ReportParameterType.Float ? typeof(double) : typeof(bool);
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>Turns a processed report definition into lines of text.</summary>
    internal class TextLines
    {
        private readonly IDictionary<string, Parameter> parameters;
        private readonly List<string> lines = new List<string>();

        public TextLines(IDictionary<string, Parameter> parameters) { this.parameters = parameters; }

        public List<string> Write(Telerik.Reporting.Report report)
        {
            var rows = Rows(report.DataSource);
            foreach (var section in report.Items)
            {
                if (section is DetailSection && rows != null)
                    foreach (var row in rows) Item(section, row);
                else
                    Item(section, null);
            }
            return lines;
        }

        private void Item(ReportItemBase item, object row)
        {
            if (item == null || !item.Visible || !item.Style.Visible) return;
            switch (item)
            {
                case Table table when table.DataSource != null:
                    WriteTable(table);
                    return;
                case Graph graph when graph.DataSource != null:
                    WriteGraph(graph);
                    return;
                case HtmlTextBox html:
                    Add(System.Net.WebUtility.HtmlDecode(Regex.Replace(Evaluate(html.Value, row), "<[^>]*>", "")));
                    break;
                case TextItemBase text:
                    Add(Evaluate(text.Value, row));
                    break;
            }
            if (!(item is Table) && !(item is Graph))
                foreach (var child in item.Items) Item(child, row);
        }

        private void WriteTable(Table table)
        {
            var headers = table.ColumnGroups.Select(g => g.ReportItem).OfType<TextItemBase>().Select(t => Evaluate(t.Value, null));
            Add(string.Join(" | ", headers.Where(h => h.Length > 0)));
            var cells = table.Body.Cells.Where(c => c.ReportItem is TextItemBase).OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).ToList();
            var rowHeaders = table.RowGroups.Select(g => g.ReportItem).OfType<TextItemBase>().ToList();
            foreach (var row in Rows(table.DataSource) ?? new List<object>())
            {
                var values = rowHeaders.Select(t => Evaluate(t.Value, row))
                    .Concat(cells.Select(c => Evaluate(((TextItemBase)c.ReportItem).Value, row)));
                Add(string.Join(" | ", values));
            }
        }

        private void WriteGraph(Graph graph)
        {
            var category = graph.CategoryGroups.SelectMany(g => g.Groupings).Select(g => g.Expression).FirstOrDefault(e => e != null);
            foreach (var row in Rows(graph.DataSource) ?? new List<object>())
            {
                var values = new List<string>();
                if (category != null) values.Add(Evaluate(category, row));
                foreach (var s in graph.Series)
                {
                    if (s.X != null) values.Add(Evaluate(s.X, row));
                    if (s.Y != null) values.Add(Evaluate(s.Y, row));
                }
                Add(string.Join(" | ", values));
            }
        }

        private void Add(string line)
        {
            if (!string.IsNullOrWhiteSpace(line)) lines.Add(line.Trim());
        }

        internal static List<object> Rows(object dataSource)
        {
            if (dataSource is ObjectDataSource ods) dataSource = ods.DataSource;
            if (dataSource == null) return null;
            if (dataSource is System.Data.DataTable table) return table.Rows.Cast<object>().ToList();
            if (dataSource is IEnumerable list && !(dataSource is string)) return list.Cast<object>().ToList();
            return new List<object> { dataSource };
        }

        private static readonly Regex FieldRef = new Regex(@"Fields\.(\[(?<n>[^\]]+)\]|(?<n>[A-Za-z_][A-Za-z0-9_]*))");
        private static readonly Regex ParameterRef = new Regex(@"Parameters\.(?<n>[A-Za-z_][A-Za-z0-9_]*)\.Value");
        private static readonly Regex FormatCall = new Regex(@"^Format\(\s*'(?<f>[^']*)'\s*,\s*(?<a>.*)\)$");
        private static readonly Regex Aggregate = new Regex(@"^(Sum|Avg|Min|Max|First|Last)\((?<a>.*)\)$", RegexOptions.IgnoreCase);

        /// <summary>Values a text item's expression: literal text as is; "=..." with its field and
        /// parameter references replaced by their values, an outer aggregate dropped and a single
        /// Format('...', x) applied.</summary>
        internal string Evaluate(string value, object row)
        {
            if (string.IsNullOrEmpty(value) || value[0] != '=') return value ?? "";
            var expression = Unwrap(value.Substring(1));
            var format = FormatCall.Match(expression);
            if (format.Success)
            {
                var arg = Single(Unwrap(format.Groups["a"].Value), row);
                if (arg != null) return string.Format(CultureInfo.CurrentCulture, format.Groups["f"].Value, arg);
            }
            var single = Single(expression, row);
            if (single != null) return Convert.ToString(single, CultureInfo.CurrentCulture);
            expression = FieldRef.Replace(expression, m => Convert.ToString(Field(row, m.Groups["n"].Value), CultureInfo.CurrentCulture));
            return ParameterRef.Replace(expression, m => Convert.ToString(Param(m.Groups["n"].Value), CultureInfo.CurrentCulture));
        }

        /// <summary>Rows are listed one by one, so an aggregate stands for its row's value.</summary>
        private static string Unwrap(string expression)
        {
            expression = expression.Trim();
            var aggregate = Aggregate.Match(expression);
            return aggregate.Success ? aggregate.Groups["a"].Value.Trim() : expression;
        }

        /// <summary>The value of an expression that is one field or parameter reference, else null.</summary>
        private object Single(string expression, object row)
        {
            var f = FieldRef.Match(expression);
            if (f.Success && f.Length == expression.Length) return Field(row, f.Groups["n"].Value) ?? "";
            var p = ParameterRef.Match(expression);
            if (p.Success && p.Length == expression.Length) return Param(p.Groups["n"].Value) ?? "";
            return null;
        }

        private object Param(string name) => parameters.TryGetValue(name, out var p) ? p.Value : null;

        internal static object Field(object row, string name)
        {
            switch (row)
            {
                case null: return null;
                case System.Data.DataRow r: return r.Table.Columns.Contains(name) ? r[name] : null;
                case IDictionary d: return d.Contains(name) ? d[name] : null;
            }
            var prop = row.GetType().GetProperty(name);
            if (prop != null) return prop.GetValue(row);
            return row.GetType().GetField(name)?.GetValue(row);
        }
    }

    /// <summary>Writes lines of text as a minimal PDF 1.4: A4 pages, Helvetica, WinAnsi text.</summary>
    internal static class PdfText
    {
        private const int LinesPerPage = 60;

        public static byte[] Write(string title, IList<string> lines)
        {
            var pages = new List<IList<string>>();
            for (int i = 0; i < lines.Count; i += LinesPerPage) pages.Add(lines.Skip(i).Take(LinesPerPage).ToList());
            if (pages.Count == 0) pages.Add(new List<string>());

            var objects = new List<string>();
            // 1 catalog, 2 page tree, 3 font, 4 info, then for each page: page object and content stream.
            int first = 5;
            var kids = string.Join(" ", pages.Select((p, i) => (first + 2 * i) + " 0 R"));
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Title (" + Escape(title) + ") /Producer (Telerik Reporting stand-in) >>");
            for (int i = 0; i < pages.Count; i++)
            {
                var content = new StringBuilder("BT /F1 10 Tf 40 800 Td 13 TL\n");
                foreach (var line in pages[i]) content.Append("(").Append(Escape(line)).Append(") '\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (first + 2 * i + 1) + " 0 R >>");
                objects.Add("<< /Length " + Latin(content.ToString()).Length + " >>\nstream\n" + content + "\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            foreach (var (body, n) in objects.Select((o, i) => (o, i + 1)))
            {
                offsets.Add(Latin(pdf.ToString()).Length);
                pdf.Append(n).Append(" 0 obj\n").Append(body).Append("\nendobj\n");
            }
            int xref = Latin(pdf.ToString()).Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R /Info 4 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Latin(pdf.ToString());
        }

        private static byte[] Latin(string s) => Encoding.GetEncoding(1252).GetBytes(s);

        /// <summary>Escapes a PDF literal string; characters WinAnsi lacks become '?'.</summary>
        private static string Escape(string s)
        {
            var sb = new StringBuilder();
            var enc = Encoding.GetEncoding(1252, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
            foreach (var c in s ?? "")
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else if (c < 32) sb.Append(' ');
                else sb.Append(enc.GetString(enc.GetBytes(c.ToString())));
            }
            return sb.ToString();
        }
    }
}
