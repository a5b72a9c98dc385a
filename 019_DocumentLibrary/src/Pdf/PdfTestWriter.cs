/*
 * Renders a FormattedText, rather than a Document, to PDF. TextRenderer lays the text out into
 * pages, then a PDFsharp page is added for each rendered page, and that page's image and text
 * parts are drawn onto it. Write(Stream) builds all the pages and saves the PdfDocument to the
 * stream, while Write() throws. The g field holds the graphics of the most recently added page, so
 * a page's drawing must follow its AddPage call.
 */
using System;
using System.IO;

using PdfSharp.Pdf;
using PdfSharp.Drawing;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering.Objects;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace DocumentLibrary.Pdf
{
    public class PdfTestWriter : DocumentWriter
    {
        private int resolution = 72;
        private FormattedText text;
        PdfDocument doc = new PdfDocument();
        int y;
        private PdfPage currentPage;
        private PdfGraphics g;
        /// <summary>
        /// Defaults to true. When false, CreateBody skips text parts and draws only images.
        /// </summary>
        private bool renderFontsAsPaths = true;

        /// <summary>
        /// Gets or sets if fonts are rendered as path
        /// </summary>
        public bool RenderFontsAsPaths
        {
            get { return renderFontsAsPaths; }
            set { renderFontsAsPaths = value; }
        }

        public PdfTestWriter(FormattedText text)
        {
            this.text = text;
        }

        public override void Write(Stream stream)
        {
            CreateBody();

            doc.Save(stream);
        }

        private void CreateBody()
        {
            // Lays out in pixel units, in metafile mode, at scale 1. Calculate fills
            // text.CalculatedPages, which the loop below reads, so it must run first.
            TextRenderer renderer = new TextRenderer();
            renderer.Unit = LengthUnit.Pixel;
            renderer.RenderMode = RenderMode.Metafile;
            renderer.PageScale = 1f;
            renderer.Text = text;
            renderer.Calculate();

            ImageObject imgObj;
            foreach (RenderedPage renderedPage in text.CalculatedPages)
            {
                currentPage = AddPage(renderedPage);

                foreach (TextPart part in renderedPage.SelectParts(text.Parts))
                {
                    // Parts carrying an ImageObject are drawn as images at their bounds; other
                    // inline objects draw nothing.
                    if (part.InlineObject != null)
                    {
                        if (part.InlineObject is ImageObject)
                        {
                            imgObj = (ImageObject)part.InlineObject;
                            Image image = imgObj.Image;
                            this.g.DrawImage(image, part.Bounds);
                        }
                    }
                    else
                    {
                        // Text is drawn as a filled outline path using the part's brush, not as
                        // PDF text.
                        if (part.Type == TextPartType.Text && renderFontsAsPaths)
                        {
                            GraphicsPath path = new GraphicsPath();
                            path.FillMode = FillMode.Winding;
                            // The em size converts points to pixels at the current DPI and divides
                            // by the page scale; e.g. a 12 pt font at 96 DPI and scale 1 gives 12
                            // / 72 × 96 = 16.
                            path.AddString(part.Text, part.Style.Font.FontFamily,
                                        (int)part.Style.Font.Style,
                                        part.Style.Font.SizeInPoints / 72.0f * ElleRen.Core.Utils.DrawingUtils.GetCurrentDpi() / renderer.PageScale,
                                        part.Bounds, renderer.DefaultFormat);

                            this.g.FillPath(part.Style.TextBrush.GetBrush(part.Bounds), path);
                        }
                    }
                }
                
                if (renderedPage.LinesCount > 0)
                {
                    if (y < text.RenderedLines[renderedPage.EndLineIndex].Bounds.Bottom)
                    {
                        y = (int)text.RenderedLines[renderedPage.EndLineIndex].Bounds.Bottom;
                    }
                }
            }

            this.g.Dispose();
        }

        /// <summary>
        /// Page size is the rendered bounds minus the margins, read as inches and rounded to five
        /// decimals, and the margins go to TrimMargins. Each call also creates a new PdfGraphics
        /// for this page in g.
        /// </summary>
        private PdfPage AddPage(RenderedPage page)
        {
            PdfPage currentPage = doc.AddPage();
            currentPage.Width = new XUnit(Math.Round(page.Bounds.Width - page.Page.Margins.Horizontal,5), XGraphicsUnit.Inch);
            currentPage.Height = new XUnit(Math.Round(page.Bounds.Height - page.Page.Margins.Vertical,5), XGraphicsUnit.Inch);
            currentPage.TrimMargins.Left = new XUnit(Math.Round(page.Page.Margins.Left,5), XGraphicsUnit.Inch);
            currentPage.TrimMargins.Right = new XUnit(Math.Round(page.Page.Margins.Right,5), XGraphicsUnit.Inch);
            currentPage.TrimMargins.Top = new XUnit(Math.Round(page.Page.Margins.Top,5), XGraphicsUnit.Inch);
            currentPage.TrimMargins.Bottom = new XUnit(Math.Round(page.Page.Margins.Bottom,5), XGraphicsUnit.Inch);

            g = new PdfGraphics(XGraphics.FromPdfPage(currentPage, XGraphicsUnit.Point));

            // Points divided by presentation units for the same width is 72/96 = 0.75, since
            // PDFsharp presentation units are 1/96 inch. This lets drawing in pixel coordinates
            // come out at the right size in points.
            float coef = (float)(currentPage.Width.Point / currentPage.Width.Presentation);

            g.ScaleTransform(coef, coef);

            return currentPage;
        }

        private Font ConvertFont(Font font, float coef)
        {
            return new Font(font.Name, font.Size * coef, font.Style);
        }

        public override string Write()
        {
            throw new NotSupportedException("PDF output is binary; use Write(Stream).");
        }
    }
}
