/*
 * Lays out the formatted text in pixels at 96 DPI, then replays each calculated page into a PDF
 * document that Write saves to the stream. Each rendered page gets a new PDF page, which also
 * replaces the shared graphics target that its parts draw onto. Inline images are drawn into their
 * pixel bounds, and text is drawn as filled glyph outlines. The field y keeps the lowest line
 * bottom seen across pages, in millimetres.
 */
using GarreTix.Common;
using GarreTix.Common.Drawing;
using GarreTix.Common.Drawing.Drawers;
using GarreTix.Common.Geometry;
using GarreTix.Common.Text;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;

namespace ElleRen.Core.Documenting.Pdf
{
    public class PdfTestWriter : DocumentWriter
    {
        private PdfDocument doc = new PdfDocument();
        private FormattedText text;
        private float y;
        private PdfPage currentPage;

        private PdfGraphics g;

        /// <summary>
        /// When false, text parts are skipped, so only inline images reach the PDF.
        /// </summary>
        private bool renderFontsAsPaths = true;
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
            // The body must be built into the document before it is saved.
            CreateBody();
            doc.Save(stream);
        }

        private void CreateBody()
        {
            TextRenderer r = new TextRenderer(96, 96f);
            r.Unit = LengthUnit.Pixel;
            r.RenderMode = RenderMode.Physical;
            r.PageScale = 1;
            r.Text = text;
            r.Calculate();
            foreach (RenderedPage page in r.Rendering.CalculatedPages)
            {
                // AddPage also swaps in new graphics, so every part below draws onto this page.
                currentPage = AddPage(page);
                foreach (RenderedPart part in page.SelectParts())
                {
                    TextPart textPart = part.TextPart;
                    if (textPart.InlineObject != null)
                    {
                        ImageObject imgObj = textPart.InlineObject as ImageObject;
                        if (imgObj != null)
                        {
                            Image img = imgObj.Image;
                            g.DrawImage(img, part.BoundsPx);
                        }
                    }
                    else
                    {
                        if (textPart.Type == TextPartType.Text)
                        {
                            if (renderFontsAsPaths)
                            {
                                GraphicsPath path = new GraphicsPath();
                                // Winding fill keeps overlapping glyph contours filled instead of
                                // cancelling out.
                                path.FillMode = FillMode.Winding;
                                // The size converts points to pixels: 12 pt at 96 DPI and page
                                // scale 1 gives 12 / 72 * 96 = 16 px.
                                path.AddString(
                                    textPart.Text, textPart.Style.Font.FontFamily,
                                    (int)textPart.Style.Font.Style,
                                    textPart.Style.Font.SizeInPoints / 72 * r.Dpi / r.PageScale,
                                    part.BoundsPx, r.DefaultFormat
                                );
                                g.FillPath(textPart.Style.TextBrush.GetBrush(g, part.BoundsPx), path);
                            }
                        }
                    }

                }
                // Pages without lines have no last line to measure, so they leave y unchanged.
                if (page.LinesCount > 0)
                {
                    float bottom = LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, page.LastRenderedLine.BoundsPx.Bottom, Dpi);
                    if (y < bottom)
                    {
                        y = bottom;
                    }
                }
            }
            g.Dispose();
        }


        private PdfPage AddPage(RenderedPage page)
        {
            PdfPage p = doc.AddPage();
            // Page size is the rendered bounds minus margins, in inches, rounded to five decimals.
            double w = Math.Round(page.Bounds.Width - page.Page.Margins.Horizontal, 5);
            p.Width = new XUnit(w, XGraphicsUnit.Inch);

            double h = Math.Round(page.Bounds.Height - page.Page.Margins.Vertical, 5);
            p.Height = new XUnit(h, XGraphicsUnit.Inch);

            // The margins are kept as trim margins rather than added to the page size.
            p.TrimMargins.Left = new XUnit(Math.Round(page.Page.Margins.Left, 5), XGraphicsUnit.Inch);
            p.TrimMargins.Right = new XUnit(Math.Round(page.Page.Margins.Right, 5), XGraphicsUnit.Inch);
            p.TrimMargins.Top = new XUnit(Math.Round(page.Page.Margins.Top, 5), XGraphicsUnit.Inch);
            p.TrimMargins.Bottom = new XUnit(Math.Round(page.Page.Margins.Bottom, 5), XGraphicsUnit.Inch);

            g = new PdfGraphics(XGraphics.FromPdfPage(p, XGraphicsUnit.Point));
            // Point divided by presentation units (1/96 inch) is 0.75, so pixel coordinates from
            // the renderer land in points: 816 px becomes 612 pt.
            float scale = (float)(p.Width.Point / p.Width.Presentation);
            g.ScaleTransform(scale, scale);
            return p;
        }

        private System.Drawing.Font ConvertFont(System.Drawing.Font font, float coef)
        {
            // Keeps the name and style and multiplies the size by coef, measured in points.
            return new System.Drawing.Font(font.Name, font.Size * coef, font.Style, System.Drawing.GraphicsUnit.Point);
        }


    }
}
