/*
 * Build drives the whole conversion, and the rest of the class serves it. It starts the output
 * document, then picks one of two paths. The final-rendering path gives each calculated page the
 * parts shown on it. The flow path cuts the text's parts at page breaks. Both paths pass (part,
 * shown text, rendered piece) tuples to GetParagraphs. GetParagraphs groups them into paragraphs,
 * hands text to AddText and tables to GetTable, and then marks where bulleted lists start and end.
 * AddText registers fonts and colours on the output field, so it relies on Build having set that
 * field first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Documenting.Document;
using ElleRen.Core.Documenting.Document.Values;
using ElleRen.Core.Generation.Documentation;
using GarreTix.Common.Geometry;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using TableCell = ElleRen.Core.Documenting.Document.TableCell;
using TableRow = ElleRen.Core.Documenting.Document.TableRow;

namespace ElleRen.Core.Documenting.Builder
{
    /// <summary>
    /// Builds the document that the writers take from a formatted text: one section whose header and
    /// footer are those of the text's first section. With final rendering each page that the
    /// renderer calculated becomes a page holding the text shown on it (the writers of fixed pages);
    /// without it the text goes into one page that only its page breaks split, and the target
    /// format lays it out.
    /// </summary>
    public class DocumentBuilder
    {
        private readonly FormattedText input;
        /// <summary>
        /// May be null; Build then sees no calculated pages and GetTable never splits a table.
        /// </summary>
        private readonly RenderedTextCache rendering;
        /// <summary>
        /// Replaced on each Build, so fonts and colours registered by a previous build are not
        /// carried over.
        /// </summary>
        private UniversalDocument output;

        public DocumentBuilder(FormattedText input, RenderedTextCache rendering)
        {
            this.input = input;
            this.rendering = rendering;
        }

        /// <summary>
        /// When true but the renderer calculated no pages, Build still takes the flow path.
        /// </summary>
        public bool UseFinalRendering { get; set; }

        public UniversalDocument Build()
        {
            output = new UniversalDocument { OriginalText = input };
            UniversalSection section = new UniversalSection();
            output.AddSection(section);
            // A null cache yields an empty list, which forces the flow path below.
            List<RenderedPage> renderedPages = rendering?.CalculatedPages ?? new List<RenderedPage>();
            // May be null; GetPageSettings then falls back to a 210 by 297 mm page with 25 mm
            // margins, and no header or footer is set.
            Section definition = input.Definition?.Sections.FirstOrDefault();
            if (UseFinalRendering && renderedPages.Count > 0)
            {
                foreach (RenderedPage renderedPage in renderedPages)
                {
                    // A rendered page's own settings win over the section's default page.
                    Page page = new Page(GetPageSettings(renderedPage.Page ?? definition?.DefaultPage));
                    // A part split over lines is rendered in pieces; each piece adds its shown text.
                    page.AddParagraphs(GetParagraphs(renderedPage.SelectParts().Select(x => (x.TextPart, x.Text, x))));
                    section.AddPage(page);
                }
            }
            else
            {
                // In flow mode every page shares the first rendered page's settings, or the
                // section default.
                PageSettings settings = GetPageSettings(renderedPages.FirstOrDefault()?.Page ?? definition?.DefaultPage);
                List<TextPart> parts = input.Paragraphs.SelectMany(x => x.Parts).ToList();
                int start = 0;
                // The loop runs one past the end so that the parts after the last break also form
                // a page. For parts [a, PageBreak, b, c], i=1 makes a page of a and sets start=2;
                // i=4 makes a page of b and c. The break part itself is left out. An empty text,
                // or two adjacent breaks, gives an empty page.
                for (int i = 0; i <= parts.Count; i++)
                {
                    if (i == parts.Count || parts[i].Type == TextPartType.PageBreak)
                    {
                        Page page = new Page(settings);
                        // A null rendered piece means GetTable keeps every row of each table.
                        page.AddParagraphs(GetParagraphs(parts.Skip(start).Take(i - start).Select(x => (x, x.Text, (RenderedPart)null))));
                        section.AddPage(page);
                        start = i + 1;
                    }
                }
            }
            // Header and footer are converted without rendering pieces, so their tables keep all
            // rows.
            if (definition?.Header?.Text != null)
                section.Header = GetParagraphs(definition.Header.Text);
            if (definition?.Footer?.Text != null)
                section.Footer = GetParagraphs(definition.Footer.Text);
            return output;
        }

        private static PageSettings GetPageSettings(DefinitionPage page)
        {
            if (page == null)
                return new PageSettings(210, 297, 0, 0, UnitType.Mm) { Margin = new Margin(25, 25, 25, 25, UnitType.Mm) };
            // Sizes are read in millimetres at the default DPI, which matches the millimetre page
            // settings.
            int dpi = UnitValue.DefaultDpi;
            SizeF size = page.GetSize(LengthUnit.Milimeter, dpi);
            GarreTix.Common.TextRendering.Margins margins = page.GetMargins(LengthUnit.Milimeter, dpi);
            // A width greater than the height makes the page landscape; a square page stays
            // portrait.
            return new PageSettings(size.Width, size.Height, page.GetHeaderHeight(LengthUnit.Milimeter, dpi), page.GetFooterHeight(LengthUnit.Milimeter, dpi), UnitType.Mm)
            {
                Orientation = size.Width > size.Height ? PageOrientation.Landscape : PageOrientation.Portrait,
                Margin = new Margin(margins.Left, margins.Right, margins.Top, margins.Bottom, UnitType.Mm)
            };
        }

        private List<UniversalParagraph> GetParagraphs(FormattedText text)
        {
            // Used for header, footer and table-cell text. Each part goes in whole, with its own
            // text and no rendered piece.
            return GetParagraphs(text.Paragraphs.SelectMany(x => x.Parts).Select(x => (x, x.Text, (RenderedPart)null)));
        }

        /// <summary>
        /// A paragraph for each paragraph of the text that the parts come from, in their order; the
        /// parts of a bulleted list are marked where the list starts and ends.
        /// </summary>
        private List<UniversalParagraph> GetParagraphs(IEnumerable<(TextPart Part, string Text, RenderedPart Rendered)> parts)
        {
            List<UniversalParagraph> result = new List<UniversalParagraph>();
            FormattedParagraph lastParagraph = null;
            UniversalParagraph current = null;
            TextPart lastPart = null;
            foreach ((TextPart part, string text, RenderedPart rendered) in parts)
            {
                // A paragraph is started when the source paragraph changes. The null check on
                // current covers a first part whose Paragraph is null. A paragraph split over
                // pages yields one paragraph on each page, since each page calls this method
                // separately.
                if (part.Paragraph != lastParagraph || current == null)
                {
                    lastParagraph = part.Paragraph;
                    current = new UniversalParagraph { Definition = part.Paragraph?.Definition };
                    result.Add(current);
                    lastPart = null;
                }
                InlineObject inlineObject = part.InlineObject;
                if (inlineObject is TemplateInlineElement template)
                    inlineObject = template.NestedObject;
                if (inlineObject is ImageObject image)
                {
                    if (part != lastPart)
                        current.Elements.Add(new DocumentImage(image.Image) { Width = new MmValue(image.SizeInMM.Width), Height = new MmValue(image.SizeInMM.Height) });
                }
                else if (inlineObject is TableObject table)
                {
                    if (part != lastPart)
                        current.Elements.Add(GetTable(table, rendered));
                }
                else if (part.Type == TextPartType.LineBreak)
                    current.Elements.Add(new ParagraphNewLine());
                else if (part.Type != TextPartType.ParagraphBreak && part.Type != TextPartType.PageBreak && part.Type != TextPartType.SectionBreak)
                    AddText(current, part, text);
                lastPart = part;
            }
            // For bulleted flags [B, B, N, B], paragraph 0 starts a list, 1 ends it, and 3 both
            // starts and ends one.
            for (int i = 0; i < result.Count; i++)
            {
                bool bulleted = IsBulleted(result[i]);
                result[i].BulletListStart = bulleted && (i == 0 || !IsBulleted(result[i - 1]));
                result[i].BulletListEnd = bulleted && (i == result.Count - 1 || !IsBulleted(result[i + 1]));
            }
            return result;
        }

        private static bool IsBulleted(UniversalParagraph paragraph)
        {
            return paragraph.Definition?.ParagraphType == ParagraphType.BulletedList;
        }

        /// <summary>
        /// Tabs become tab elements; text in the font and colours of the run before it goes on
        /// that run (the renderer splits a part into words and lines). Fonts are compared by value,
        /// as a substituted font's name is not the one that the style asks for.
        /// </summary>
        private void AddText(UniversalParagraph paragraph, TextPart part, string text)
        {
            TextStyle style = part.Style ?? input.DefaultStyle;
            DefinedFont font = output.GetFont(style);
            // Text with no text brush is written in black.
            DefinedColor color = output.GetColor(style.TextBrush?.GetColor() ?? Color.Black);
            DefinedColor background = style.BackgroundBrush != null ? output.GetColor(style.BackgroundBrush.GetColor()) : null;
            // Each tab becomes a tab element between pieces. For "a\tb" this gives text a, a tab
            // and text b; a lone "\t" gives two empty pieces and one tab.
            string[] pieces = (text ?? "").Split('\t');
            for (int i = 0; i < pieces.Length; i++)
            {
                if (i > 0)
                    paragraph.Elements.Add(new ParagraphTab());
                if (pieces[i].Length == 0)
                    continue;
                // Object links become DynamicParagraphText, which never merges. Plain text is also
                // never appended to such a run.
                bool dynamic = part.InlineObject is ObjectLink;
                if (!dynamic && paragraph.Elements.LastOrDefault() is ParagraphText last && !(last is DynamicParagraphText)
                    && last.Font.Font.Equals(font.Font) && last.Font.TextPosition == font.TextPosition
                    && last.Color.Color == color.Color && last.BackgroundColor?.Color == background?.Color)
                {
                    last.Text += pieces[i];
                    continue;
                }
                ParagraphText paragraphText = dynamic ? new DynamicParagraphText(pieces[i]) { DisplayedText = pieces[i] } : new ParagraphText(pieces[i]);
                paragraphText.Font = font;
                paragraphText.Color = color;
                paragraphText.BackgroundColor = background;
                paragraph.Elements.Add(paragraphText);
            }
        }

        private UniversalTable GetTable(TableObject tableObject, RenderedPart rendered)
        {
            SizeF size = tableObject.SizeInMM;
            UniversalTable table = new UniversalTable
            {
                AssociatedTableObject = tableObject,
                Width = new MmValue(size.Width),
                Height = new MmValue(size.Height)
            };
            // The column sizes are the columns' right edges, as parts of the table's width.
            double left = 0;
            // For ColumnSizes [0.25, 1.0] on a 100 mm wide table, the columns are 25 mm and 75 mm.
            foreach (double right in tableObject.ColumnSizes)
            {
                table.Columns.Add(new MmValue((right - left) * size.Width));
                left = right;
            }
            // A table that the renderer split over pages gives each page the rows shown on it.
            int firstRow = 0, lastRow = tableObject.RowCount - 1;
            // Rows are cut only when the renderer holds more than one part for this table, that
            // is, when it spans pages.
            if (rendered != null && rendering?.GetPartsOfObject(tableObject)?.Count > 1)
            {
                firstRow = tableObject.GetFirstRowIndex(rendered);
                // Math.Max keeps at least the first row when the last index comes before it.
                lastRow = Math.Max(firstRow, tableObject.GetLastRowIndex(rendered));
                table.FirstRowIndex = firstRow;
                // The page's table height is the sum of its own rows, not the whole table's size.
                table.Height = new MmValue(tableObject.Rows.Skip(firstRow).Take(lastRow - firstRow + 1).Sum(x => x.GetHeightInMM()));
            }
            for (int y = firstRow; y <= lastRow; y++)
            {
                TableRow row = new TableRow { Height = new MmValue(tableObject.Rows[y].GetHeightInMM()) };
                table.AddRow(row);
                // Stops at the smaller of the table's column count and the row's cell count. A
                // null cell leaves its slot as the row created it.
                for (int x = 0; x < tableObject.ColumnCount && x < row.Cells.Count; x++)
                {
                    GarreTix.Common.TextRendering.Objects.TableCell cell = tableObject.GetCell(x, y);
                    if (cell == null)
                        continue;
                    row.Cells[x] = new TableCell { Style = tableObject.GetCellStyle(cell, x, y) };
                    if (cell.Text != null)
                        row.Cells[x].Paragraphs = GetParagraphs(cell.Text);
                }
            }
            return table;
        }
    }
}
