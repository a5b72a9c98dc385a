/*
 * Converts a UniversalDocument into an OpenDocument text file using the AODL library. Save builds
 * a fresh TextDocument and registers an inline frame style for images. It then walks sections and
 * pages in order, turning paragraphs into ODF paragraphs, list items, image frames and tables, and
 * fills the default master page's header and footer from the first section. Styles are created on
 * demand; text and cell styles are reused through styleTable, while paragraph, row and column
 * styles are new on every call. The activeList field carries list state from one paragraph call to
 * the next, so paragraphs must be fed in document order.
 */
using AODL.Document.Content;
using AODL.Document.Content.Draw;
using AODL.Document.Content.Tables;
using AODL.Document.Content.Text;
using AODL.Document.Export.OpenDocument;
using AODL.Document.Styles;
using AODL.Document.Styles.MasterStyles;
using AODL.Document.TextDocuments;
using AODL.IO;
using DocumentLibrary.Document.Values;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering;
using GarreTix.Common.Utils;
using ElleRen.Core;
using DocumentLibrary.Document;

namespace Sim.DocumentLibrary.Odt
{
    public class OdtWriter : global::DocumentLibrary.DocumentWriter
    {
        /// <summary>
        /// Rebuilt on every Save; image frames refer to it only by the name "DefFrameStyle", not
        /// through this field.
        /// </summary>
        private FrameStyle defaultFrameStyle;
        /// <summary>
        /// Maps a formatting key to the name of the style already made for it. Text keys start with
        /// "T" and cell keys with "C", so both kinds share one dictionary without clashing.
        /// </summary>
        private Dictionary<string, string> styleTable = new Dictionary<string, string>();

        /// <summary>
        /// Shared by text, row, column and cell styles so every "Style" + n name is distinct;
        /// paragraph styles use their own counter under the "parStyle" prefix.
        /// </summary>
        private int styleCounter = 1;
        private int parStyleCounter = 1;

        /// <summary>
        /// Used to set attributes that the AODL property objects don't expose, by writing them
        /// straight onto the XML node.
        /// </summary>
        private XNamespace foNamespace = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
        private XNamespace styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

        /// <summary>
        /// The list opened by the last paragraph that started one; it stays set until a paragraph
        /// ends the list.
        /// </summary>
        List activeList = null;

        public OdtWriter(global::DocumentLibrary.Document.UniversalDocument document)
        {
            Document = document;
        }

        /// <summary>
        /// Only file output through Save is supported.
        /// </summary>
        public override string Write()
        {
            throw new NotSupportedException();
        }

        public override void Save(string filename)
        {
            // For example, "report" becomes "report.odt".
            if (!filename.EndsWith(".odt")) filename += ".odt";
            TextDocument doc = new TextDocument();
            doc.New();

            // No wrapping plus as-char anchoring makes each image sit inside the text line like a
            // single character.
            defaultFrameStyle = new FrameStyle(doc, "DefFrameStyle");
            XNamespace textNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            defaultFrameStyle.GraphicProperties.Node.SetAttributeValue(styleNamespace + "wrap", "none");
            defaultFrameStyle.GraphicProperties.Node.SetAttributeValue(textNamespace + "anchor-type", "as-char");
            doc.Styles.Add(defaultFrameStyle);

            // Must run after the frame style is added, because image frames created during the
            // walk reference it by name.
            AddDocument(doc, Document);

            // A uniquely named working folder next to the output file, handed to
            // OnDiskPackageWriter for the package contents.
            string directory = Path.Combine(Path.GetDirectoryName(filename), "tmp" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);

            OnDiskPackageWriter onDiskPackageWriter = new OnDiskPackageWriter(directory);
            OpenDocumentTextExporter odt = new OpenDocumentTextExporter(onDiskPackageWriter);
            // Changes the working directory of the whole process, and it stays changed after Save
            // returns.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(filename));
            doc.Save(filename, odt);

            doc.Dispose();
            onDiskPackageWriter.Dispose();
        }

        /// <summary>
        /// Header and footer come only from the first section; First() throws
        /// InvalidOperationException when there are no sections.
        /// </summary>
        private void AddDocument(TextDocument odfDocument, global::DocumentLibrary.Document.UniversalDocument document)
        {
            foreach (global::DocumentLibrary.Document.UniversalSection section in document.Sections)
            {
                foreach (global::DocumentLibrary.Document.Page page in section.Pages)
                {
                    AddPage(odfDocument, page);
                }
            }

            TextMasterPage masterPage = odfDocument.TextMasterPageCollection.GetDefaultMasterPage();
            // Must be called before TextPageHeader and TextPageFooter are used below.
            masterPage.ActivatePageHeaderAndFooter(); //(We activate the header and footer for our page)

            AddParagraphsToContent(masterPage.TextPageHeader.TextDocument, masterPage.TextPageHeader.TextDocument.Content, document.Sections.First().Header);
            AddParagraphsToContent(masterPage.TextPageFooter.TextDocument, masterPage.TextPageFooter.TextDocument.Content, document.Sections.First().Footer);
        }

        private void AddPage(TextDocument odfDocument, global::DocumentLibrary.Document.Page page)
        {
            // Each page starts a new paragraph walk, so the first paragraph of every page,
            // including page one, gets a page break before it.
            AddParagraphsToContent(odfDocument, odfDocument.Content, page.Paragraphs);
        }

        /// <summary>
        /// Which overload runs depends on the compile-time type of the content argument:
        /// ITextCollection here, ContentCollection below.
        /// </summary>
        private void AddParagraphsToContent(TextDocument odfDocument, ITextCollection content, List<global::DocumentLibrary.Document.UniversalParagraph> paragraphs)
        {
            foreach (global::DocumentLibrary.Document.UniversalParagraph paragraph in paragraphs)
            {
                AddParagraphToContent(odfDocument, content, paragraph);
            }
        }

        /// <summary>
        /// Handles only ParagraphText; each run becomes a FormatedText added straight to the
        /// collection, with no enclosing paragraph, paragraph style or list. Images and tables are
        /// skipped.
        /// </summary>
        private void AddParagraphToContent(TextDocument odfDocument, ITextCollection content, global::DocumentLibrary.Document.UniversalParagraph paragraph)
        {
            foreach (global::DocumentLibrary.Document.IParagraphElement element in paragraph.Elements)
            {
                if (element is global::DocumentLibrary.Document.ParagraphText)
                {
                    var text = element as global::DocumentLibrary.Document.ParagraphText;

                    TextStyle style = GetTextStyle(odfDocument, text.Font, text.Color, text.BackgroundColor);
                    FormatedText formatedText = new FormatedText(odfDocument, style.StyleName, text.Text);
                    content.Add(formatedText);
                }
            }
        }

        private void AddParagraphsToContent(TextDocument odfDocument, ContentCollection content, List<global::DocumentLibrary.Document.UniversalParagraph> paragraphs)
        {
            // Only the first paragraph gets true, used as its page-break flag; three paragraphs
            // receive true, false, false.
            bool first = true;

            foreach (global::DocumentLibrary.Document.UniversalParagraph paragraph in paragraphs)
            {
                AddParagraphToContent(odfDocument, content, paragraph, first);
                if (first) first = false;
            }
        }

        private void AddParagraphToContent(TextDocument odfDocument, ContentCollection content, global::DocumentLibrary.Document.UniversalParagraph paragraph, bool first)
        {
            // The new list is added to the content before its items, so it appears where the first
            // list paragraph would be.
            if (paragraph.BulletListStart)
            {
                if (paragraph.Definition.ParagraphType == ParagraphType.UnorderedListItem)
                {
                    activeList = new List(odfDocument, "blist", ListStyles.Bullet, "blist");
                }
                else if (paragraph.Definition.ParagraphType == ParagraphType.OrderedListItem)
                {
                    activeList = new List(odfDocument, "nlist", ListStyles.Number, "nlist");
                }

                content.Add(activeList);
            }

            Paragraph odfParagraph = new Paragraph(odfDocument);
            // Each paragraph gets its own newly numbered style, even when formatting repeats.
            odfParagraph.ParagraphStyle = GetParagraphStyle(odfDocument, paragraph.Page, paragraph.Definition, first);

            // The paragraph joins the list item before its elements are filled in; since the same
            // object is filled below, they still appear inside the item.
            if (activeList != null && paragraph.Definition.IsListPart())
            {
                ListItem item = new ListItem(activeList);
                item.Content.Add(odfParagraph);
                activeList.Content.Add(item);
            }

            foreach (global::DocumentLibrary.Document.IParagraphElement element in paragraph.Elements)
            {
                if (element is global::DocumentLibrary.Document.ParagraphText)
                {
                    var paragraphText = element as global::DocumentLibrary.Document.ParagraphText;

                    TextStyle style = GetTextStyle(odfDocument, paragraphText.Font, paragraphText.Color, paragraphText.BackgroundColor);
                    FormatedText formatedText = new FormatedText(odfDocument, style.StyleName, paragraphText.Text);
                    odfParagraph.Content.Add(formatedText);
                }
                else if (element is global::DocumentLibrary.Document.DocumentImage)
                {
                    var image = element as global::DocumentLibrary.Document.DocumentImage;
                    // Each image is saved as a PNG under a GUID name in the temp folder, and the
                    // frame is built from that file on disk.
                    if (!Directory.Exists(ApplicationPaths.Instance.TempPath)) Directory.CreateDirectory(ApplicationPaths.Instance.TempPath);
                    var tempFilename = Path.Combine(ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("D") + ".png");
                    image.Image.Save(tempFilename, ImageFormat.Png);

                    Frame frame = new Frame(odfDocument, "DefFrameStyle", "image", new AODL.IO.DiskFile(tempFilename));
                    // Width and height become centimetre strings through GetCM.
                    frame.SvgWidth = GetCM(image.Width);
                    frame.SvgHeight = GetCM(image.Height);

                    odfParagraph.Content.Add(frame);
                }
                else if (element is global::DocumentLibrary.Document.UniversalTable)
                {
                    var table = element as global::DocumentLibrary.Document.UniversalTable;
                    Table odfTable = new Table(odfDocument, "table", "table");

                    // Builds one column per table column, each with its own width style.
                    for (int columnNumber = 0; columnNumber < table.Columns.Count; columnNumber++)
                    {
                        ColumnStyle style = GetColumnStyle(odfDocument, table.Columns[columnNumber]);
                        Column column = new Column(odfTable, style.StyleName);
                        odfTable.ColumnCollection.Add(column);
                    }

                    for (int row = 0; row < table.Rows.Count; row++)
                    {
                        AODL.Document.Content.Tables.Row odfRow = new AODL.Document.Content.Tables.Row(odfTable);
                        odfRow.StyleName = GetRowStyle(odfDocument, table.Rows[row]).StyleName;
                        odfTable.Rows.Add(odfRow);
                        // Every row is read up to the table's column count. A null cell still gets
                        // a cell style (the transparent key) but no content.
                        for (int column = 0; column < table.Columns.Count; column++)
                        {
                            global::DocumentLibrary.Document.TableCell universalCell = table.Rows[row].Cells[column];

                            Cell cell = new Cell(odfDocument);
                            CellStyle odfCellStyle = GetCellStyle(odfDocument, universalCell);
                            if (odfCellStyle != null) cell.StyleName = odfCellStyle.StyleName;

                            // Cell paragraphs go through the full paragraph path again, so cells
                            // can hold images, lists and further tables.
                            if (universalCell != null) AddParagraphsToContent(odfDocument, cell.Content, table.Rows[row].Cells[column].Paragraphs);

                            odfTable.InsertCellAt(row, column, cell);
                        }
                    }

                    // The table goes into the content directly rather than inside the paragraph,
                    // because ODF tables are block-level elements.
                    content.Add(odfTable);

                    // Elements after the table go into a fresh unstyled paragraph, which the step
                    // below places after the table.
                    odfParagraph = new Paragraph(odfDocument);
                }
            }

            // Outside a list the paragraph goes straight into the content; inside one it is
            // already held by its list item.
            if (activeList == null)
            {
                content.Add(odfParagraph);
            }

            // Cleared only after this paragraph is handled, so the paragraph that ends a list
            // still belongs to it.
            if (paragraph.BulletListEnd)
            {
                activeList = null;
            }
        }

        /// <summary>
        /// The invariant culture keeps a decimal point whatever the system locale; 2.5 centimetres
        /// gives "2.5cm".
        /// </summary>
        private string GetCM(global::DocumentLibrary.Document.UnitValue unitValue)
        {
            double cmValue = unitValue.GetCentimeters();

            return cmValue.ToString(NumberFormatInfo.InvariantInfo) + "cm";
        }

        private ParagraphStyle GetParagraphStyle(TextDocument odfDocument, global::DocumentLibrary.Document.Page page, ParagraphDefinition paragraphDefinition, bool pageBreakBefore)
        {
            ParagraphStyle style = new ParagraphStyle(odfDocument, "parStyle" + parStyleCounter);
            style.ParagraphProperties.Alignment = GetAlignmentText(paragraphDefinition.HorizontalAlignment);
            // Pixel values are divided by DefaultDpi to get inches; a left indent of DefaultDpi
            // pixels is 1 inch, about 2.54cm.
            style.ParagraphProperties.MarginLeft = GetCM(new InValue(paragraphDefinition.LeftIndentInPixels / UnitValue.DefaultDpi));
            // ODF text-indent is measured from the left margin, so the left indent is subtracted:
            // 60 px first line with a 40 px left indent gives +20 px, and a smaller first-line
            // indent gives a hanging indent.
            style.ParagraphProperties.Node.SetAttributeValue(foNamespace + "text-indent", GetCM(new InValue((paragraphDefinition.FirstLineIndentInPixels - paragraphDefinition.LeftIndentInPixels) / UnitValue.DefaultDpi)));
            // RightIndent goes through the same pixels-to-inches division as the other indents.
            style.ParagraphProperties.Node.SetAttributeValue(foNamespace + "margin-right", GetCM(new InValue(paragraphDefinition.RightIndent / UnitValue.DefaultDpi)));
            // Line spacing is a factor; 1.5 becomes "150%". Math.Round uses banker's rounding, so
            // 1.125 gives "112%".
            style.ParagraphProperties.LineSpacing = Math.Round(paragraphDefinition.LineSpacing * 100).ToString() + "%";
            // Set only for the first paragraph of a page or cell walk.
            if (pageBreakBefore) style.ParagraphProperties.BreakBefore = "page";
            parStyleCounter++;

            odfDocument.Styles.Add(style);
            return style;
        }

        /// <summary>
        /// Any alignment not listed yields an empty string.
        /// </summary>
        private string GetAlignmentText(HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    return "start";
                case HorizontalAlignment.Right:
                    return "end";
                case HorizontalAlignment.Centered:
                    return "center";
                case HorizontalAlignment.Justified:
                    return "justify";
                default:
                    return "";
            }
        }

        private TextStyle GetTextStyle(TextDocument odfDocument, global::DocumentLibrary.Document.DefinedFont font, global::DocumentLibrary.Document.DefinedColor color, global::DocumentLibrary.Document.DefinedColor backgroundColor)
        {
            // The key joins the font's name string, the text colour's ARGB and the background's
            // ARGB, or "{T}" when there is no background. Black text with no background gives "T"
            // + name + "-16777216{T}".
            string key = "T" + font.Font.ToNameString() + color.Color.ToArgb() + (backgroundColor != null ? backgroundColor.Color.ToArgb().ToString() : "{T}");
            if (styleTable.ContainsKey(key)) return odfDocument.Styles.GetStyleByName(styleTable[key]) as TextStyle;

            TextStyle style = new TextStyle(odfDocument, "Style" + styleCounter.ToString());
            styleCounter++;

            if (font.Font.Bold) style.TextProperties.Bold = "bold";
            if (font.Font.Italic) style.TextProperties.Italic = "italic";
            if (font.Font.Underline) style.TextProperties.Underline = "solid";

            style.TextProperties.FontName = font.Font.Name;
            // Invariant formatting keeps a decimal point in fractional sizes such as 10.5.
            style.TextProperties.FontSize = font.Font.Size.ToString(NumberFormatInfo.InvariantInfo);
            // Alpha is dropped, so a half-transparent colour is written as the same hex as its
            // opaque form.
            style.TextProperties.FontColor = DrawingUtils.GetColorHexStringWithoutAlpha(color.Color);

            if (backgroundColor != null) style.TextProperties.BackgroundColor = DrawingUtils.GetColorHexStringWithoutAlpha(backgroundColor.Color);

            styleTable.Add(key, style.StyleName);
            odfDocument.Styles.Add(style);
            return style;
        }

        /// <summary>
        /// Rows are not cached; each row gets a new style. A minimum height lets the row grow with
        /// its content.
        /// </summary>
        private RowStyle GetRowStyle(TextDocument odfDocument, global::DocumentLibrary.Document.TableRow row)
        {
            var rowStyle = new RowStyle(odfDocument, "Style" + styleCounter);
            styleCounter++;

            rowStyle.RowProperties.Node.SetAttributeValue(styleNamespace + "min-row-height", GetCM(row.Height));

            odfDocument.Styles.Add(rowStyle);
            return rowStyle;
        }

        /// <summary>
        /// Each column gets a new, uncached style holding only its width.
        /// </summary>
        private ColumnStyle GetColumnStyle(TextDocument odfDocument, global::DocumentLibrary.Document.UnitValue column)
        {
            var columnStyle = new ColumnStyle(odfDocument, "Style" + styleCounter);
            styleCounter++;

            columnStyle.ColumnProperties.Width = GetCM(column);

            odfDocument.Styles.Add(columnStyle);
            return columnStyle;
        }

        private CellStyle GetCellStyle(TextDocument odfDocument, global::DocumentLibrary.Document.TableCell cell)
        {
            Color color;

            // A missing cell or cell style falls back to transparent, keyed "C16777215" because
            // Color.Transparent is ARGB 0x00FFFFFF.
            if (cell != null && cell.Style != null) color = cell.Style.BackgroundColor;
            else color = Color.Transparent;

            // Cell styles are keyed only by background colour, so all cells with the same colour
            // share one style.
            string key = "C" + color.ToArgb();
            if (styleTable.ContainsKey(key)) return odfDocument.Styles.GetStyleByName(styleTable[key]) as CellStyle;

            var cellStyle = new CellStyle(odfDocument, "Style" + styleCounter);
            styleCounter++;

            if (color != Color.Transparent) cellStyle.CellProperties.BackgroundColor = DrawingUtils.GetColorHexStringWithoutAlpha(color);
            // Every cell style, transparent or coloured, draws a thin black border.
            cellStyle.CellProperties.Border = "0.05pt solid #000000";

            styleTable.Add(key, cellStyle.StyleName);
            odfDocument.Styles.Add(cellStyle);
            return cellStyle;
        }
    }
}
