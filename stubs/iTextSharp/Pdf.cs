// Stand-in for iTextSharp 5 (not served): the members the code calls to stamp a comment on a page
// and to read a page's text. Stamping hands on to iTextSharp.LGPLv2.Core (the LGPL iText 4 line,
// served), reading to PdfPig.
extern alias lgpl;

using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using L = lgpl::iTextSharp.text;
using LP = lgpl::iTextSharp.text.pdf;

namespace iTextSharp.text
{
    public interface IElement
    {
    }

    public static class Element
    {
        public const int ALIGN_LEFT = 0;
        public const int ALIGN_CENTER = 1;
        public const int ALIGN_RIGHT = 2;
    }

    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(0, 0, 0);

        public BaseColor(int red, int green, int blue)
        {
            Inner = new L.BaseColor(red, green, blue);
        }

        internal L.BaseColor Inner { get; }
    }

    public class Rectangle
    {
        public const int BOX = 15;

        public Rectangle(float llx, float lly, float urx, float ury)
        {
            Inner = new L.Rectangle(llx, lly, urx, ury);
        }

        internal L.Rectangle Inner { get; }

        public int Border { get => Inner.Border; set => Inner.Border = value; }

        public BaseColor BorderColor { get; set; }

        public float BorderWidth { get => Inner.BorderWidth; set => Inner.BorderWidth = value; }

        internal L.Rectangle Applied()
        {
            if (BorderColor != null)
                Inner.BorderColor = BorderColor.Inner;
            return Inner;
        }
    }

    public class Font
    {
        public const int NORMAL = 0;

        public Font(pdf.BaseFont bf, float size, int style)
        {
            Inner = new L.Font(bf.Inner, size, style);
        }

        internal L.Font Inner { get; }
    }

    public class Phrase : IElement
    {
        public Phrase(string text, Font font)
        {
            Inner = new L.Phrase(text, font.Inner);
        }

        protected Phrase(L.Phrase inner)
        {
            Inner = inner;
        }

        internal L.Phrase Inner { get; }
    }

    public class Paragraph : Phrase
    {
        public Paragraph(Phrase phrase) : base(new L.Paragraph(phrase.Inner))
        {
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class BaseFont
    {
        public const string TIMES_ROMAN = "Times-Roman";
        public const string CP1252 = "Cp1252";

        private BaseFont(LP.BaseFont inner)
        {
            Inner = inner;
        }

        internal LP.BaseFont Inner { get; }

        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            return new BaseFont(LP.BaseFont.CreateFont(name, encoding, embedded));
        }
    }

    public class PdfReader
    {
        public PdfReader(string filename)
        {
            FileName = filename;
            Inner = new LP.PdfReader(filename);
        }

        internal string FileName { get; }

        internal LP.PdfReader Inner { get; }

        public int NumberOfPages => Inner.NumberOfPages;

        public void Close() => Inner.Close();
    }

    public class PdfStamper
    {
        private readonly LP.PdfStamper inner;

        public PdfStamper(PdfReader reader, Stream os)
        {
            inner = new LP.PdfStamper(reader.Inner, os);
        }

        /// <summary>Drawing above the page's own content.</summary>
        public PdfContentByte GetOverContent(int pageNum) => new PdfContentByte(inner.GetOverContent(pageNum));

        /// <summary>Drawing below the page's own content.</summary>
        public PdfContentByte GetUnderContent(int pageNum) => new PdfContentByte(inner.GetUnderContent(pageNum));

        public void Close() => inner.Close();
    }

    public class PdfContentByte
    {
        internal PdfContentByte(LP.PdfContentByte inner)
        {
            Inner = inner;
        }

        internal LP.PdfContentByte Inner { get; }

        public void Rectangle(text.Rectangle rectangle) => Inner.Rectangle(rectangle.Applied());
    }

    public class ColumnText
    {
        private readonly LP.ColumnText inner;

        public ColumnText(PdfContentByte canvas)
        {
            inner = new LP.ColumnText(canvas.Inner);
        }

        public void SetSimpleColumn(text.Rectangle rect)
        {
            var r = rect.Inner;
            inner.SetSimpleColumn(r.Left, r.Bottom, r.Right, r.Top);
        }

        public void AddElement(text.IElement element) => inner.AddElement(((text.Phrase)element).Inner);

        public int Go() => inner.Go();

        public static void ShowTextAligned(PdfContentByte canvas, int alignment, text.Phrase phrase, float x, float y, float rotation)
        {
            LP.ColumnText.ShowTextAligned(canvas.Inner, alignment, phrase.Inner, x, y, rotation);
        }
    }
}

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        /// <summary>The text of page pageNumber (from 1), lines in reading order.</summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            using (var document = PdfDocument.Open(reader.FileName))
                return ContentOrderTextExtractor.GetText(document.GetPage(pageNumber));
        }
    }
}
