// Stand-in for FastReport.Report: Load reads the .frx template (XML), RegisterData registers the
// tables, Prepare lays the template's bands out on pages of text (data bands once per row of their
// data source, "[Source.Column]" replaced by the row's value) for an export to write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FastReport.Data;

namespace FastReport
{
    internal class PreparedText
    {
        public float X, Y, Size;
        public bool Bold;
        public string Text;
    }

    internal class PreparedPage
    {
        public float Width, Height;
        public List<PreparedText> Texts = new List<PreparedText>();
    }

    public class Report : IDisposable
    {
        const float PxToPt = 0.75f, MmToPt = 72f / 25.4f;
        /// <summary>
        /// Only [Source.Column] is evaluated, and Expand throws on anything without a dot before
        /// the column, whereas FastReport compiles its bracketed expressions; so system variables
        /// such as [Page#] or [Date], totals and code in brackets fail here.
        /// </summary>
        static readonly Regex Expression = new Regex(@"\[([^\[\]]+)\]");

        XElement template;
        readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, TableDataSource> sources = new Dictionary<string, TableDataSource>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<PreparedPage> PreparedPages = new List<PreparedPage>();

        public string FileName { get; private set; }

        public void Load(string fileName)
        {
            var root = XDocument.Load(fileName).Root;
            if (root == null || root.Name.LocalName != "Report")
                throw new InvalidDataException($"{fileName} is not a report template (.frx).");
            template = root;
            FileName = fileName;
            PreparedPages.Clear();
            // The dictionary may name a registered table under another name: Name="X" ReferenceName="Data.Y".
            aliases.Clear();
            foreach (var ds in root.Descendants("TableDataSource"))
            {
                var name = (string)ds.Attribute("Name");
                var reference = (string)ds.Attribute("ReferenceName") ?? name;
                if (name != null)
                    aliases[name] = reference.Substring(reference.LastIndexOf('.') + 1);
            }
        }

        /// <summary>Registers every table of the set under its TableName.</summary>
        public void RegisterData(DataSet data)
        {
            foreach (DataTable table in data.Tables)
                RegisterData(table, table.TableName);
        }

        public void RegisterData(DataTable data, string name)
        {
            sources[name] = new TableDataSource(name, data);
        }

        /// <summary>Registers objects as a table of their public properties of simple types.</summary>
        public void RegisterData(IEnumerable data, string name)
        {
            // Only readable, non-indexed properties of the types IsSimple accepts become columns,
            // and nested objects and child collections are dropped, where FastReport turns them
            // into related data sources. The row type comes from IEnumerable<T>, else from the
            // first item, so an untyped empty list gives a table with no columns.
            var type = data.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0]
                ?? data.Cast<object>().FirstOrDefault()?.GetType() ?? typeof(object);
            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType)).ToArray();
            var table = new DataTable(name);
            foreach (var p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (var item in data)
                table.Rows.Add(props.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            RegisterData(table, name);
        }

        static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(Guid);
        }

        /// <summary>Fills the template's bands from the registered data into prepared pages.</summary>
        public void Prepare()
        {
            if (template == null)
                throw new InvalidOperationException("Load a report template before Prepare.");
            PreparedPages.Clear();
            foreach (var page in template.Elements("ReportPage"))
                new Layout(this, page).Build();
        }

        internal TableDataSource Source(string name)
        {
            if (name != null && (sources.TryGetValue(aliases.TryGetValue(name, out var real) ? real : name, out var source)
                || sources.TryGetValue(name, out source)))
                return source;
            throw new InvalidOperationException($"Report '{FileName}': no data registered for data source '{name}'.");
        }

        /// <summary>Replaces each [Source.Column] in text with the current row's value.</summary>
        internal string Expand(string text, XElement textObject)
        {
            return Expression.Replace(text ?? "", m =>
            {
                var expr = m.Groups[1].Value.Trim();
                var dot = expr.IndexOf('.');
                if (dot <= 0)
                    throw new InvalidOperationException($"Report '{FileName}': unsupported expression [{expr}].");
                return Format(Source(expr.Substring(0, dot))[expr.Substring(dot + 1)], textObject);
            });
        }

        static string Format(object value, XElement textObject)
        {
            if (value == null || value is DBNull)
                return "";
            // Only the Number, Currency and Date format kinds are read, with two decimals when
            // Format.DecimalDigits is absent. Other FastReport formats, such as Percent, Time or
            // Custom, fall through to the value's plain ToString in the current culture.
            var digits = (int?)textObject?.Attribute("Format.DecimalDigits") ?? 2;
            var culture = CultureInfo.CurrentCulture;
            switch ((string)textObject?.Attribute("Format"))
            {
                case "Number": return ((IFormattable)value).ToString("N" + digits, culture);
                case "Currency": return ((IFormattable)value).ToString("C" + digits, culture);
                case "Date": return ((IFormattable)value).ToString("d", culture);
            }
            if (value is DateTime date && date.TimeOfDay == TimeSpan.Zero)
                return date.ToString("d", culture);
            return value is IFormattable f ? f.ToString(null, culture) : value.ToString();
        }

        public void Dispose()
        {
            PreparedPages.Clear();
            sources.Clear();
        }

        /// <summary>Places one ReportPage's bands top to bottom, breaking pages when they fill.</summary>
        sealed class Layout
        {
            readonly Report report;
            readonly XElement page;
            readonly float width, height, left, top, bottom;
            PreparedPage current;
            float y;
            bool hasBody;

            public Layout(Report report, XElement page)
            {
                this.report = report;
                this.page = page;
                width = Mm("PaperWidth", 210);
                height = Mm("PaperHeight", 297);
                left = Mm("LeftMargin", 10);
                top = Mm("TopMargin", 10);
                bottom = height - Mm("BottomMargin", 10);
            }

            float Mm(string name, float fallback) => ((float?)page.Attribute(name) ?? fallback) * MmToPt;

            public void Build()
            {
                NewPage(false);
                foreach (var band in page.Elements("ReportTitleBand")) Print(band);
                foreach (var band in page.Elements("PageHeaderBand")) Print(band);
                foreach (var band in page.Elements())
                {
                    switch (band.Name.LocalName)
                    {
                        case "ReportTitleBand":
                        case "PageHeaderBand":
                            break;
                        case "DataBand":
                            PrintData(band, null, null);
                            break;
                        case "GroupHeaderBand":
                            PrintData(band.Element("DataBand"), band, band.Element("GroupFooterBand"));
                            break;
                        case "ReportSummaryBand":
                            Print(band);
                            break;
                        // Bands that FastReport lays out, such as PageFooterBand or
                        // ColumnHeaderBand, throw here instead.
                        default:
                            throw new NotSupportedException($"Report '{report.FileName}': band {band.Name.LocalName} is not supported.");
                    }
                }
            }

            void NewPage(bool header)
            {
                current = new PreparedPage { Width = width, Height = height };
                report.PreparedPages.Add(current);
                y = top;
                hasBody = false;
                if (header)
                    foreach (var band in page.Elements("PageHeaderBand")) Print(band);
            }

            /// <summary>One data band line per row; a group header before each new value of its Condition.</summary>
            void PrintData(XElement data, XElement group, XElement footer)
            {
                if (data == null)
                    throw new InvalidOperationException($"Report '{report.FileName}': group {(string)group?.Attribute("Name")} has no DataBand.");
                var source = report.Source((string)data.Attribute("DataSource"));
                string last = null;
                DataRow previous = null;
                foreach (DataRow row in source.Table.Rows)
                {
                    source.CurrentRow = row;
                    if (group != null)
                    {
                        var key = report.Expand((string)group.Attribute("Condition"), null);
                        if (previous == null || key != last)
                        {
                            if (previous != null && footer != null)
                            {
                                source.CurrentRow = previous;
                                Print(footer, true);
                                source.CurrentRow = row;
                            }
                            if ((bool?)group.Attribute("StartNewPage") == true && hasBody)
                                NewPage(true);
                            Print(group, true);
                            last = key;
                        }
                    }
                    Print(data, true);
                    previous = row;
                }
                if (previous != null && footer != null)
                {
                    source.CurrentRow = previous;
                    Print(footer, true);
                }
                source.CurrentRow = null;
            }

            void Print(XElement band, bool body = false)
            {
                var bandHeight = Math.Max(((float?)band.Attribute("Height") ?? 18.9f) * PxToPt, 8f);
                if (y + bandHeight > bottom && y > top)
                    NewPage(true);
                foreach (var obj in band.Elements("TextObject"))
                {
                    var text = report.Expand((string)obj.Attribute("Text"), obj);
                    var font = (string)obj.Attribute("Font") ?? "";
                    // Only the point size and the word Bold are taken from Font. The face,
                    // italics, colour, alignment and object width are ignored, unlike in
                    // FastReport, and text never wraps; it only breaks at its own line breaks.
                    var size = Regex.Match(font, @"([\d.]+)\s*pt") is Match m && m.Success
                        ? float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 10f;
                    var lineY = y + ((float?)obj.Attribute("Top") ?? 0) * PxToPt;
                    foreach (var line in text.Replace("\r\n", "\n").Split('\n'))
                    {
                        if (line.Trim().Length > 0)
                            current.Texts.Add(new PreparedText
                            {
                                X = left + ((float?)obj.Attribute("Left") ?? 0) * PxToPt,
                                Y = lineY,
                                Size = size,
                                Bold = font.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0,
                                Text = line
                            });
                        lineY += size * 1.2f;
                    }
                }
                y += bandHeight;
                hasBody |= body;
            }
        }
    }
}
