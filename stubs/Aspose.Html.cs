/*
 * Stand-in for Aspose.HTML, a paid HTML renderer that no registry here serves. It holds only the
 * members this program calls: HTMLDocument reads an HTML file, and HtmlRenderer.Render writes that
 * document's text, tags stripped, into the PdfDevice's file as a plain PDF, one line for each block
 * element or table row. It lays out no styles, images or fonts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Html
{
    public class HTMLDocument : IDisposable
    {
        /// <summary>
        /// The visible text of the document, one entry for each block element or table row.
        /// </summary>
        internal List<string> Lines = new List<string>();

        public HTMLDocument(string path)
        {
            string html = File.ReadAllText(path);
            html = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"</t[dh]\s*>", " ", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<br\s*/?>|</(p|div|tr|li|h[1-6]|table|title)\s*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]*>", "");
            foreach (string line in WebUtility.HtmlDecode(html).Split('\n'))
            {
                string text = Regex.Replace(line, @"\s+", " ").Trim();
                if (text.Length > 0) Lines.Add(text);
            }
        }

        public void Dispose() { }
    }
}

namespace Aspose.Html.Rendering.Pdf
{
    public class PdfDevice : IDisposable
    {
        internal string FileName;

        public PdfDevice(string path)
        {
            FileName = path;
        }

        public void Dispose() { }
    }
}

namespace Aspose.Html.Rendering
{
    public class HtmlRenderer : IDisposable
    {
        private const int LinesPerPage = 54;

        /// <summary>
        /// Writes the document's lines in Helvetica 10 pt on A4 pages, with a cross-reference table
        /// so that PDF readers open the file as it is.
        /// </summary>
        public void Render(Pdf.PdfDevice device, HTMLDocument document)
        {
            List<string> lines = document.Lines;
            int pages = Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage);
            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content stream per page.
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < pages; p++) kids.Append(4 + 2 * p).Append(" 0 R ");
            objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            for (int p = 0; p < pages; p++)
            {
                StringBuilder content = new StringBuilder("BT /F1 10 Tf 14 TL 50 800 Td\n");
                for (int i = p * LinesPerPage; i < Math.Min(lines.Count, (p + 1) * LinesPerPage); i++)
                    content.Append('(').Append(Escape(lines[i])).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(device.FileName, Encoding.ASCII.GetBytes(pdf.ToString()));
        }

        /// <summary>
        /// Escapes the characters that end or quote a PDF string; characters outside ASCII become '?'.
        /// </summary>
        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '(' || c == ')' || c == '\\') escaped.Append('\\').Append(c);
                else if (c < 32 || c > 126) escaped.Append('?');
                else escaped.Append(c);
            }
            return escaped.ToString();
        }

        public void Dispose() { }
    }
}
