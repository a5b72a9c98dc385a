/*
 * Draws the document into a PdfSharp PDF: Write(Stream) lays out every page's paragraphs and then
 * saves the PDF to the stream, while the string Write throws NotSupportedException. Each document
 * page starts a new PDF page at its first paragraph. A paragraph becomes a FormattedText of styled
 * text runs, images and tables, is laid out by a TextRenderer from the current y downward, and its
 * parts are drawn through g. The fields currentPage, g (that page's graphics) and y (where the
 * next paragraph begins) carry state between calls, and AddPage replaces g and sets y back to 0.
 */
using System;
using System.Collections.Generic;
using DocumentLibrary.Document;
using PdfSharp.Pdf;
using S = PdfSharp.Drawing;
using GarreTix.Common.TextRendering;
using System.Drawing;
using GarreTix.Common.TextRendering.Objects;
using ElleRen.Core.Utils;
using ElleRen.Core.Projecting;
using System.Drawing.Drawing2D;
using DocumentLibrary.Document.Values;

namespace DocumentLibrary.Pdf
{
    public class PdfWriter : DocumentWriter
    {
        private PdfDocument doc = new PdfDocument();
        /// <summary>
        /// Vertical position in layout units where the next paragraph starts on the current page;
        /// it is raised after each paragraph and reset by AddPage.
        /// </summary>
        private int y = 0;
        private PdfPage currentPage;

        /// <summary>
        /// Divided by 72 to scale fonts for DrawString; at 72 the factor is 1.
        /// </summary>
        private int resolution = 72;

        private PdfGraphics g;

        /// <summary>
        /// When true, text is filled as glyph outlines through a GraphicsPath; when false, it is
        /// drawn with DrawString.
        /// </summary>
        private bool renderFontsAsPaths = true;

        public bool RenderFontsAsPaths
        {
            get { return this.renderFontsAsPaths; }
            set { this.renderFontsAsPaths = value; }
        }

        public PdfWriter(Document.Document document)
        {
            Document = document;
        }

        public override string Write()
        {
            throw new NotSupportedException();
        }

        public override void Write(System.IO.Stream stream)
        {
            CreateBody();

            doc.Save(stream);
        }

        private void CreateByOriginalText()
        {
            TextRenderer renderer = new TextRenderer();
            renderer.Unit = LengthUnit.Milimeter;
            renderer.RenderMode = RenderMode.Justified;
            renderer.PageScale = 1f;
            renderer.Text = new FormattedText(Document.OriginalText);
            renderer.DrawBounds = new Rectangle(0, y, (int)Document.Pages[0].Settings.Width.GetMilimeters(), (int)Document.Pages[0].Settings.Height.GetMilimeters());
            renderer.Calculate();
            for (int i = 0; i < renderer.Text.CalculatedPages.Count; i++)
            {
                RenderedPage page = renderer.Text.CalculatedPages[i];
                AddPage(Document.Pages[0]);
                AddParts(renderer, page.SelectParts(renderer.Text.Parts));
            }
        }

        private void CreateBody()
        {
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                Document.Page documentLibraryPage = Document.Pages[i];
                // Cleared so that the first paragraph of this document page opens a fresh PDF page
                // in AddParagraph.
                currentPage = null;
                AddParagraphs(documentLibraryPage, documentLibraryPage.Paragraphs);
            }
        }

        private void AddParagraphs(Document.Page page, List<Paragraph> paragraphs)
        {
            foreach (Paragraph par in paragraphs)
            {
                AddParagraph(page, par);
            }
        }

        private void AddParagraph(Document.Page page, Paragraph par)
        {
            // Only text, image and table elements contribute; other element kinds, such as tabs
            // and new lines, add nothing to the PDF.
            FormattedText text = new FormattedText();
            foreach (IParagraphElement element in par.Elements)
            {
                if (element is ParagraphText)
                {
                    ParagraphText t = (element as ParagraphText);
                    text.AppendText(t.Text, new TextStyle(((DefinedFont)t.Font).Font, ((DefinedColor)t.Color).Color));
                }
                else if (element is DocumentImage)
                {
                    DocumentImage image = (element as DocumentImage);
                    ImageObject imageObject = new ImageObject(image.Image);
                    imageObject.Size = new SizeF((float)image.Width.GetPoints(), (float)image.Height.GetPoints());
                    text.AppendObject(imageObject);
                }
                else if (element is Table)
                {
                    Table table = (element as Table);
                    TableObject tableObject = new TableObject(table.AssociatedTableObject);
                    tableObject.Size = new SizeF((float)table.Width.GetPoints(), (float)table.Height.GetPoints());
                    text.AppendObject(tableObject);
                }
            }
            // The PDF page is created lazily, so a document page with no paragraphs produces no
            // PDF page.
            if (currentPage == null)
            {
                currentPage = AddPage(page);
            }
            TextRenderer renderer = new TextRenderer();
            renderer.Unit = LengthUnit.Pixel;
            renderer.PageScale = 1f;
            // Layout starts at the running y, so this paragraph is placed below the previous one
            // on the same page.
            renderer.DrawBounds = new Rectangle(0, y, (int)currentPage.Width.Presentation, (int)currentPage.Height.Presentation);
            renderer.Text = text;
            renderer.Calculate();
            foreach (RenderedPage renderedPage in text.CalculatedPages)
            {
                AddParts(renderer, renderedPage.SelectParts(text.Parts));
                // y only moves down: it takes the bottom of the last line of each rendered page
                // that has lines, if that is lower; for example, y 120 and a bottom of 145.5 give
                // y 145.
                if (renderedPage.LinesCount > 0)
                {
                    if (y < text.RenderedLines[renderedPage.EndLineIndex].Bounds.Bottom)
                    {
                        y = (int)text.RenderedLines[renderedPage.EndLineIndex].Bounds.Bottom;
                    }
                }
            }
        }

        private void AddParts(TextRenderer renderer, IEnumerable<TextPart> parts)
        {
            foreach (TextPart part in parts)
            {
                if (part.InlineObject != null)
                {
                    if (part.InlineObject is ImageObject)
                    {
                        ImageObject ioi = (part.InlineObject as ImageObject);
                        Image image = ioi.Image;
                        g.DrawImage(image, part.Bounds);
                    }
                    else if (part.InlineObject is TableObject)
                    {
                        TableObject table = (part.InlineObject as TableObject);
                        // The loop counters y and x are row and column indices; this.y is the
                        // writer's vertical offset, which shifts cell bounds into page position.
                        for (int y = 0; y < table.RowCount; y++)
                        {
                            for (int x = 0; x < table.ColumnCount; x++)
                            {
                                GarreTix.Common.TextRendering.Objects.TableCell cell = table.GetCell(x, y);
                                if (cell != null && cell.Text != null)
                                {
                                    // Each cell's text gets its own renderer placed at the cell's
                                    // left edge and offset top, and its parts are drawn by
                                    // recursing into AddParts.
                                    TextRenderer cellRenderer = new TextRenderer();
                                    cellRenderer.Unit = LengthUnit.Pixel;
                                    cellRenderer.PageScale = 1f;
                                    cellRenderer.DrawBounds = new Rectangle((int)cell.Bounds.X, (int)cell.Bounds.Y + this.y, (int)currentPage.Width.Presentation, (int)currentPage.Height.Presentation);
                                    cellRenderer.Text = cell.Text;
                                    cellRenderer.Calculate();
                                    AddParts(cellRenderer, cell.Text.Parts);
                                }
                                g.DrawRectangle(Pens.Black, new Rectangle((int)cell.Bounds.X, (int)cell.Bounds.Y + this.y, (int)cell.Bounds.Width, (int)cell.Bounds.Height));
                            }
                        }
                    }
                }
                else if (part.Type == TextPartType.Text)
                {
                    if (renderFontsAsPaths)
                    {
                        GraphicsPath gp = new GraphicsPath();
                        gp.FillMode = FillMode.Winding;
                        // The font size is turned from points to pixels for AddString as size / 72
                        // × DPI / PageScale; for example, 12 pt at 96 DPI and scale 1 gives 16.
                        gp.AddString(part.Text, part.Style.Font.FontFamily, (int)part.Style.Font.Style, (part.Style.Font.SizeInPoints / 72) * DrawingUtils.GetCurrentDpi() / renderer.PageScale, part.Bounds, renderer.DefaultFormat);
                        g.FillPath(part.Style.TextBrush.GetBrush(part.Bounds), gp);
                    }
                    else
                    {
                        // resolution / 72 is integer division before the float cast, so 72 yields
                        // a factor of exactly 1.
                        g.DrawString(part.Text, ConvertFont(part.Style.Font, (float)(resolution / 72)), part.Style.TextBrush.GetBrush(part.Bounds), part.Bounds);
                    }
                }
            }
        }

        private PdfPage AddPage(Document.Page documentLibraryPage)
        {
            PdfPage page = doc.AddPage();
            // The PDF page is the printable area: paper size minus the horizontal and vertical
            // margin values, in inches rounded to five decimals; each margin itself goes into
            // TrimMargins.
            page.Width = new S.XUnit(Math.Round(documentLibraryPage.Settings.Width.GetInches() - documentLibraryPage.Settings.Margin.Horizontal.GetInches(), 5), S.XGraphicsUnit.Inch);
            page.Height = new S.XUnit(Math.Round(documentLibraryPage.Settings.Height.GetInches() - documentLibraryPage.Settings.Margin.Vertical.GetInches(), 5), S.XGraphicsUnit.Inch);
            page.TrimMargins.Left = new S.XUnit(Math.Round((documentLibraryPage.Settings.Margin.Left.GetInches()), 5), S.XGraphicsUnit.Inch);
            page.TrimMargins.Right = new S.XUnit(Math.Round((documentLibraryPage.Settings.Margin.Right.GetInches()), 5), S.XGraphicsUnit.Inch);
            page.TrimMargins.Top = new S.XUnit(Math.Round((documentLibraryPage.Settings.Margin.Top.GetInches()), 5), S.XGraphicsUnit.Inch);
            page.TrimMargins.Bottom = new S.XUnit(Math.Round((documentLibraryPage.Settings.Margin.Bottom.GetInches()), 5), S.XGraphicsUnit.Inch);
            // Only one graphics object is kept; the previous page's object is disposed before one
            // is opened on the new page.
            if (g != null) g.Dispose();
            g = new PdfGraphics(S.XGraphics.FromPdfPage(page, S.XGraphicsUnit.Point));
            // coef is the page width in points over its Presentation value; scaling g by it maps
            // layout done in Presentation units, which AddParagraph uses for DrawBounds, onto the
            // point-based graphics.
            float coef = (float)(page.Width.Point / page.Width.Presentation);
            g.ScaleTransform(coef, coef);
            y = 0;
            return page;
        }

        private Font ConvertFont(Font font, float coef)
        {
            return new Font(font.Name, font.Size * coef, font.Style, System.Drawing.GraphicsUnit.Point);
        }
    }
}
