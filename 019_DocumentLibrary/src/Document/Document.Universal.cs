/*
 * Converts the documentation builder's document (the types under the U alias) into this library's
 * Document, which the writers read. The implicit operator hands a source to a new
 * UniversalConverter. Its Convert walks the sections' pages and each page's paragraphs, mapping
 * every paragraph element through GetElement, and tables recurse back into GetParagraphs for their
 * cells. Fonts and colours are obtained through the output document while the conversion runs, so
 * the converter holds that output as a field and serves one conversion only.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentLibrary.Document.Values;
using GarreTix.Common.TextRendering;
using U = ElleRen.Core.Documenting.Document;

namespace DocumentLibrary.Document
{
    /// <summary>
    /// The document that the program's documentation builder makes (sections of pages), as the
    /// writers read it: the pages of all sections in order, the first section's header and footer,
    /// paragraphs with the settings of their paragraph definitions, fonts and colours defined again
    /// in this document.
    /// </summary>
    public partial class Document
    {
        /// <summary>
        /// A null source gives null. Otherwise each conversion gets a fresh converter, so no pages,
        /// fonts or colours carry over from an earlier conversion.
        /// </summary>
        public static implicit operator Document(U.UniversalDocument source)
        {
            return source == null ? null : new UniversalConverter(source).Convert();
        }

        private sealed class UniversalConverter
        {
            private readonly U.UniversalDocument source;
            private readonly Document output = new Document();

            public UniversalConverter(U.UniversalDocument source)
            {
                this.source = source;
            }

            public Document Convert()
            {
                output.Name = source.Name;
                output.OriginalText = source.OriginalText;
                // The pages of every section go into one sequence in section order: two sections
                // of 3 and 2 pages give pages 1 to 5, with no mark of where the second section
                // began.
                foreach (U.Page page in source.Sections.SelectMany(x => x.Pages))
                {
                    Page converted = new Page(GetSettings(page.Settings));
                    converted.Paragraphs = GetParagraphs(page.Paragraphs);
                    output.AddPage(converted);
                }
                // Header and footer come only from the first section. With no sections the page
                // list stays empty, and Header and Footer keep whatever a new Document starts
                // with.
                U.UniversalSection first = source.Sections.FirstOrDefault();
                if (first != null)
                {
                    output.Header = GetParagraphs(first.Header);
                    output.Footer = GetParagraphs(first.Footer);
                }
                return output;
            }

            /// <summary>
            /// Every length goes through millimetres, so whatever unit the source used arrives as
            /// an MmValue. A null value stays null, so an unset width or height remains unset.
            /// </summary>
            private static UnitValue GetValue(U.UnitValue value)
            {
                return value == null ? null : new MmValue(value.GetMilimeters());
            }

            private static PageSettings GetSettings(U.PageSettings settings)
            {
                PageSettings result = new PageSettings(GetValue(settings.Width), GetValue(settings.Height));
                // Any orientation other than Landscape becomes Portrait.
                result.Orientation = settings.Orientation == U.PageOrientation.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                U.Margin margin = settings.Margin;
                // The margin is taken only when its Left value is set. Right, Top and Bottom are
                // then converted as they are, and any of them that is null becomes null.
                if (margin?.Left != null)
                    result.Margin = new Margin(GetValue(margin.Left), GetValue(margin.Right), GetValue(margin.Top), GetValue(margin.Bottom));
                return result;
            }

            private List<Paragraph> GetParagraphs(IEnumerable<U.UniversalParagraph> paragraphs)
            {
                // Paragraph order is kept, and ToList builds the list at once.
                return paragraphs.Select(GetParagraph).ToList();
            }

            private Paragraph GetParagraph(U.UniversalParagraph paragraph)
            {
                Paragraph result = new Paragraph();
                ParagraphDefinition definition = paragraph.Definition;
                // Without a definition the paragraph keeps the defaults of a new Paragraph.
                if (definition != null)
                {
                    result.HorizontalAlignment = definition.HorizontalAlignment;
                    result.LeftIndent = definition.LeftIndent;
                    result.RightIndent = definition.RightIndent;
                    result.FirstLineIndent = definition.FirstLineIndent;
                    result.LineSpacing = definition.LineSpacing;
                    result.SpaceBefore = definition.SpaceBefore;
                    result.SpaceAfter = definition.SpaceAfter;
                    result.HeaderLevel = definition.GetHeadingLevel();
                    result.IsBulletedList = definition.ParagraphType == ParagraphType.BulletedList;
                    // NewNumberedList sets both IsNumberedList and IsNumberedListReset, so a new
                    // list is still a numbered list whose count also restarts.
                    result.IsNumberedList = definition.ParagraphType == ParagraphType.NumberedList || definition.ParagraphType == ParagraphType.NewNumberedList;
                    result.IsNumberedListReset = definition.ParagraphType == ParagraphType.NewNumberedList;
                }
                foreach (U.IParagraphElement element in paragraph.Elements)
                {
                    IParagraphElement converted = GetElement(element);
                    // Elements that GetElement does not recognise come back as null and are
                    // dropped, so the converted paragraph can hold fewer elements than the source.
                    if (converted != null)
                        result.Elements.Add(converted);
                }
                return result;
            }

            private IParagraphElement GetElement(U.IParagraphElement element)
            {
                switch (element)
                {
                    // This case stands before the ParagraphText one because a dynamic text is also
                    // handled as a ParagraphText by GetText. It shows DisplayedText, and falls
                    // back to Text when that is null.
                    case U.DynamicParagraphText dynamic:
                        return GetText(dynamic, dynamic.DisplayedText ?? dynamic.Text);
                    case U.ParagraphText text:
                        return GetText(text, text.Text);
                    case U.ParagraphTab _:
                        return new ParagraphTab();
                    case U.ParagraphNewLine _:
                        return new ParagraphNewLine();
                    case U.DocumentImage image:
                        // An image object given directly wins over the path; the path is used only
                        // when Image is null.
                        DocumentImage documentImage = image.Image != null ? new DocumentImage(image.Image) : new DocumentImage(image.Path);
                        documentImage.AlternateText = image.AlternateText;
                        documentImage.Width = GetValue(image.Width);
                        documentImage.Height = GetValue(image.Height);
                        return documentImage;
                    case U.UniversalTable table:
                        return GetTable(table);
                    default:
                        return null;
                }
            }

            private ParagraphText GetText(U.ParagraphText text, string shown)
            {
                ParagraphText result = new ParagraphText(shown);
                // Font and colours are mapped through the output document rather than set straight
                // on the run. A null font or colour leaves the run's default in place.
                if (text.Font != null)
                    result.Font = output.GetFont(text.Font.Font);
                if (text.Color != null)
                    result.Color = output.GetColor(text.Color.Color);
                if (text.BackgroundColor != null)
                    result.BackgroundColor = output.GetColor(text.BackgroundColor.Color);
                return result;
            }

            private Table GetTable(U.UniversalTable table)
            {
                // Column widths go through GetValue one by one, so a null column width stays null
                // in the list.
                Table result = new Table
                {
                    AssociatedTableObject = table.AssociatedTableObject,
                    Width = GetValue(table.Width),
                    Height = GetValue(table.Height),
                    Columns = table.Columns.Select(GetValue).ToList()
                };
                foreach (U.TableRow row in table.Rows)
                {
                    TableRow converted = new TableRow { Height = GetValue(row.Height) };
                    result.AddRow(converted);
                    // Only indexes present in both the source row and the row created by AddRow
                    // are filled. Extra cells on either side are left as they are, without error.
                    for (int i = 0; i < row.Cells.Count && i < converted.Cells.Count; i++)
                    {
                        U.TableCell cell = row.Cells[i];
                        converted.Cells[i].Paragraphs = GetParagraphs(cell.Paragraphs);
                        // Background colour is set only when the cell has a style.
                        if (cell.Style != null)
                            converted.Cells[i].BackgroundColor = output.GetColor(cell.Style.BackgroundColor);
                    }
                }
                return result;
            }
        }
    }
}
