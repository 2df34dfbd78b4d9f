// Stand-in for FastReport.Export.Pdf.PDFExport: writes the prepared pages as a plain PDF 1.4 file
// with the standard Helvetica fonts (WinAnsi encoding), one text run per prepared text.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace FastReport.Export.Pdf
{
    public class PDFExport
    {
        public void Export(Report report, string fileName)
        {
            using (var file = File.Create(fileName))
                Export(report, file);
        }

        /// <summary>Writes the PDF at the stream's position and leaves the stream there, open.</summary>
        public void Export(Report report, Stream stream)
        {
            // Without Prepare there is nothing laid out: one blank A4 page.
            var pages = report.PreparedPages.Count > 0 ? report.PreparedPages
                : new List<PreparedPage> { new PreparedPage { Width = 595.28f, Height = 841.89f } };
            var pdf = new StringBuilder("%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
            var offsets = new List<int>();
            void Add(string body)
            {
                offsets.Add(pdf.Length);
                pdf.Append(offsets.Count).Append(" 0 obj\n").Append(body).Append("\nendobj\n");
            }

            // 1 catalog, 2 page tree, 3 and 4 fonts, then for each page its page and content objects.
            var kids = string.Join(" ", pages.Select((p, i) => (5 + 2 * i) + " 0 R"));
            Add("<< /Type /Catalog /Pages 2 0 R >>");
            Add($"<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>");
            Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            foreach (var page in pages)
            {
                Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {N(page.Width)} {N(page.Height)}] " +
                    $"/Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {offsets.Count + 2} 0 R >>");
                var content = new StringBuilder();
                foreach (var t in page.Texts)
                    content.Append($"BT /{(t.Bold ? "F2" : "F1")} {N(t.Size)} Tf 1 0 0 1 {N(t.X)} {N(page.Height - t.Y - t.Size)} Tm ({Escape(t.Text)}) Tj ET\n");
                Add($"<< /Length {content.Length} >>\nstream\n{content}endstream");
            }

            var xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(offsets.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append($"trailer\n<< /Size {offsets.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");

            // Every character is below 256 here, so one byte each (Latin-1, as WinAnsi for accents).
            var bytes = pdf.ToString().Select(c => (byte)c).ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        static string N(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

        static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (var c in text)
            {
                if (c == '\\' || c == '(' || c == ')') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append(' ');
                else sb.Append(c > '\u00ff' ? '?' : c);
            }
            return sb.ToString();
        }
    }
}
