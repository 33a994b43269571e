// Stand-in for a report engine: exports rendered report lines to PDF through PDFsharp, with the
// DejaVu Sans font of Debian's fonts-dejavu-core.
using System.Collections.Generic;
using System.IO;

using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Reporting
{
    public static class PdfExporter
    {
        const double Margin = 40, LineHeight = 12;

        /// <summary>
        /// Writes the lines on landscape A4 pages; the tab-separated cells of a line stand in
        /// equal columns.
        /// </summary>
        public static void Export(IEnumerable<string> lines, string path)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            XFont font = new XFont(DejaVuFontResolver.Face, 8);
            using (PdfDocument document = new PdfDocument())
            {
                XGraphics graphics = null;
                PdfPage page = null;
                double y = 0;
                foreach (string line in lines)
                {
                    if (graphics == null || y > page.Height.Point - Margin)
                    {
                        if (graphics != null)
                            graphics.Dispose();
                        page = document.AddPage();
                        page.Orientation = PageOrientation.Landscape;
                        graphics = XGraphics.FromPdfPage(page);
                        y = Margin;
                    }
                    string[] cells = line.Split('\t');
                    double width = (page.Width.Point - 2 * Margin) / cells.Length;
                    for (int i = 0; i < cells.Length; i++)
                        graphics.DrawString(cells[i], font, XBrushes.Black, Margin + i * width, y);
                    y += LineHeight;
                }
                if (graphics == null)
                    document.AddPage();
                else
                    graphics.Dispose();
                document.Save(path);
            }
        }

        class DejaVuFontResolver : IFontResolver
        {
            internal const string Face = "DejaVu Sans";

            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new FontResolverInfo(Face);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            }
        }
    }
}
