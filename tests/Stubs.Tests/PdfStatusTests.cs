using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TormeTo.Enums;
using TormeTo.Services.CompositeService;
using Xunit;

namespace Stubs.Tests
{
    /// <summary>
    /// The generated-report check (FFCompositeService.pdfText) on pages stamped the way the report
    /// comment is stamped (a Times-Roman phrase on the page's content), read back through the
    /// iTextSharp stand-in.
    /// </summary>
    public class PdfStatusTests
    {
        /// <summary>A one-page PDF with nothing on its page.</summary>
        static void BlankPage(string path)
        {
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << >> >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = objects.Select((o, i) => { int at = pdf.Length; pdf.Append(i + 1).Append(" 0 obj\n").Append(o).Append("\nendobj\n"); return at; }).ToList();
            int xref = pdf.Length;
            pdf.Append("xref\n0 4\n0000000000 65535 f \n");
            offsets.ForEach(o => pdf.Append(o.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append("trailer\n<< /Size 4 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }

        static string Stamped(string text)
        {
            string blank = Path.GetTempFileName(), stamped = Path.GetTempFileName();
            BlankPage(blank);
            if (text == null)
                return blank;
            var reader = new PdfReader(blank);
            var stamper = new PdfStamper(reader, new FileStream(stamped, FileMode.Create));
            var font = new Font(BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false), 9, Font.NORMAL);
            ColumnText.ShowTextAligned(stamper.GetOverContent(reader.NumberOfPages), Element.ALIGN_LEFT, new Phrase(text, font), 50, 700, 0);
            stamper.Close();
            reader.Close();
            return stamped;
        }

        /// <summary>
        /// pdfText reads no field; the constructor is skipped because its field initialisers touch
        /// HttpRuntime, after which Mono reads the web configuration instead of this App.config.
        /// </summary>
        static FFCompositeService Service() =>
            (FFCompositeService)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FFCompositeService));

        [Theory]
        [InlineData("Server Error in '/' Application.", PDFStatus.ServerError)]
        [InlineData("No data due to counter offline", PDFStatus.NoData)]
        [InlineData("Store Daily Report for Main Street: 1,204 visitors came in and 1,187 went out today.", PDFStatus.OK)]
        [InlineData(null, PDFStatus.LowContent)]
        public void AReportIsClassedByTheTextOnItsPages(string text, PDFStatus expected)
        {
            Assert.Equal(expected, Service().pdfText(Stamped(text)));
        }
    }
}
