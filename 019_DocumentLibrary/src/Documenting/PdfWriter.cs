using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using DocumentLibrary;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace ElleRen.Core.Documenting.Pdf
{
    /// <summary>
    /// Writes a document as PDF the way the program prints it: the document's original formatted
    /// text is laid out in pages by the text renderer, and each page, drawn as a picture at twice
    /// the screen resolution, fills a PDF page of the page's size. It sits in DocumentLibrary beside
    /// the other writers, whose base it shares.
    /// </summary>
    public class PdfWriter : DocumentWriter
    {
        private const int Dpi = 96;
        private const float PictureScale = 2f;

        public PdfWriter(DocumentLibrary.Document.Document document)
        {
            Document = document;
        }

        public override string Write()
        {
            throw new NotSupportedException();
        }

        public override void Write(Stream stream)
        {
            // PdfSharpCore reads pictures through the ImageSharp image source, as the diagram export does.
            MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl ??=
                new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
            PdfDocument pdf = new PdfDocument();
            pdf.Info.Title = Document.Name ?? "";
            FormattedText text = Document.OriginalText == null ? new FormattedText() : FormattedText.Copy(Document.OriginalText);
            using (TextRenderer renderer = new TextRenderer(text, Dpi, Dpi) { RenderMode = RenderMode.PrintLayout, RenderForPrint = true })
            {
                renderer.DrawBounds = new RectangleF(0, 0, 1000, 1000);
                renderer.Calculate();
                List<RenderedPage> pages = renderer.Rendering.CalculatedPages;
                for (int i = 0; i < pages.Count; i++)
                {
                    RenderedPage page = pages[i];
                    PdfPage pdfPage = pdf.AddPage();
                    // Pixels at 96 dpi to points (72 an inch).
                    pdfPage.Width = XUnit.FromPoint(page.BoundsPx.Width * 72 / Dpi);
                    pdfPage.Height = XUnit.FromPoint(page.BoundsPx.Height * 72 / Dpi);
                    byte[] png = DrawPage(renderer, page);
                    using (XImage picture = XImage.FromStream(() => new MemoryStream(png)))
                    using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
                    {
                        graphics.DrawImage(picture, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                    }
                    NotifyProgress((i + 1) / (double)pages.Count);
                }
            }
            pdf.Save(stream, false);
        }

        private static byte[] DrawPage(TextRenderer renderer, RenderedPage page)
        {
            RectangleF bounds = page.BoundsPx;
            using (Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(bounds.Width * PictureScale)), Math.Max(1, (int)Math.Ceiling(bounds.Height * PictureScale))))
            {
                bitmap.SetResolution(Dpi * PictureScale, Dpi * PictureScale);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                    graphics.ScaleTransform(PictureScale, PictureScale);
                    graphics.TranslateTransform(-bounds.X, -bounds.Y);
                    renderer.DrawPage(new GdiGraphics(graphics), page, Rectangle.Ceiling(bounds));
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return stream.ToArray();
                }
            }
        }
    }
}
