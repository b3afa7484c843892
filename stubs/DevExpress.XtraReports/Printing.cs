// Stand-in for DevExpress.XtraPrinting: one page of text lines, drawn on a Graphics or written as a one-page PDF.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public class TextPage
    {
        private const int PageWidth = 612, PageHeight = 792, Margin = 50, FontSize = 10, LineHeight = 14;

        internal TextPage(IEnumerable<string> lines)
        {
            Lines = new List<string>(lines);
        }

        internal List<string> Lines { get; private set; }

        /// <summary>Draws the lines from the top of bounds, as many as fit.</summary>
        internal void Draw(Graphics graphics, Rectangle bounds, Font font)
        {
            float y = bounds.Top;
            foreach (string line in Lines)
            {
                if (y + font.Height > bounds.Bottom)
                    break;
                graphics.DrawString(line, font, Brushes.Black, bounds.Left, y);
                y += font.Height;
            }
        }

        /// <summary>Writes a one-page US Letter PDF with the lines in Helvetica, as many as fit.</summary>
        internal void WritePdf(Stream stream)
        {
            StringBuilder text = new StringBuilder();
            text.AppendFormat("BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, LineHeight, Margin, PageHeight - Margin);
            // Only one page is written, so lines after the first (792 - 2*50) / 14 = 49 are
            // dropped, unlike DevExpress's own PDF export, which continues onto further pages.
            int fit = (PageHeight - 2 * Margin) / LineHeight;
            for (int i = 0; i < Lines.Count && i < fit; i++)
                text.Append('(').Append(Escape(Lines[i])).Append(") Tj T*\n");
            text.Append("ET\n");

            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>", PageWidth, PageHeight),
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                string.Format("<< /Length {0} >>\nstream\n{1}endstream", text.Length, text),
            };
            Encoding latin1 = Encoding.GetEncoding(28591);
            MemoryStream pdf = new MemoryStream();
            List<long> offsets = new List<long>();
            Write(pdf, latin1, "%PDF-1.4\n");
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                Write(pdf, latin1, string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
            }
            long xref = pdf.Length;
            StringBuilder table = new StringBuilder();
            table.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Length + 1);
            foreach (long offset in offsets)
                table.AppendFormat("{0:0000000000} 00000 n \n", offset);
            table.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Length + 1, xref);
            Write(pdf, latin1, table.ToString());
            pdf.WriteTo(stream);
        }

        private static string Escape(string line)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in line)
            {
                if (c == '(' || c == ')' || c == '\\')
                    escaped.Append('\\');
                // Control characters and any character above 255 become '?', unlike DevExpress's
                // own PDF export, which keeps them.
                escaped.Append(c < 32 || c > 255 ? '?' : c);
            }
            return escaped.ToString();
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            byte[] bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
