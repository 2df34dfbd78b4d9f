// Stand-in for FastReport.Export.PdfSimple.PDFSimpleExport: the same plain PDF writer as PDFExport.
namespace FastReport.Export.PdfSimple
{
    public class PDFSimpleExport : FastReport.Export.Pdf.PDFExport
    {
    }
}
