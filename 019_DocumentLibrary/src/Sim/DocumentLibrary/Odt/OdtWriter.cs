/*
 * Writes the document as an OpenDocument text file through AODL; only Save produces output, and
 * the string Write throws NotSupportedException. Save creates a fresh TextDocument and registers a
 * frame style used for every image. It then appends the paragraphs of each page in order, adds a
 * Header built from the document's Header paragraphs after all page content, and saves. Each
 * paragraph is translated element by element, and every text run gets its own newly registered
 * text style from GetTextStyle. The ContentCollection overloads wrap runs in an ODF paragraph and
 * also handle images and tables, while the ITextCollection overloads add text runs only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentLibrary;
using AODL.Document.TextDocuments;
using AODL.Document.Content.Text;
using AODL.Document.Content.Tables;
using System.Xml;
using DocumentLibrary.Document;
using AODL.Document.Styles;
using ElleRen.Core.Utils;
using GarreTix.Common.Drawing;
using AODL.Document.Content.Draw;
using Document = DocumentLibrary.Document;
using Paragraph = AODL.Document.Content.Text.Paragraph;
using Table = AODL.Document.Content.Tables.Table;

namespace Sim.DocumentLibrary.Odt
{
    public class OdtWriter : DocumentWriter
    {
        /// <summary>
        /// Numbers the generated style names Style1, Style2 and so on; it is not reset between Save
        /// calls on the same writer.
        /// </summary>
        int styleCounter = 1;

        private FrameStyle defaultFrameStyle;

        public OdtWriter(Document.Document document)
        {
            Document = document;
        }

        public override string Write()
        {
            throw new NotSupportedException();
        }

        public override void Save(string filename)
        {
            // The check is case-sensitive, so "report.ODT" becomes "report.ODT.odt".
            if (!filename.EndsWith(".odt"))
            {
                filename += ".odt";
            }

            TextDocument odfDocument = new TextDocument();
            odfDocument.New();

            defaultFrameStyle = new FrameStyle(odfDocument, "DefFrameStyle");
            // Adds style:wrap="none" in the ODF style namespace to the frame's graphic properties;
            // every image frame below uses this style.
            XmlAttribute xa1 = odfDocument.XmlDoc.CreateAttribute("style", "wrap", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            xa1.Value = "none";
            defaultFrameStyle.GraphicProperties.Node.Attributes.Append(xa1);
            odfDocument.Styles.Add(defaultFrameStyle);

            AddDocument(odfDocument, Document);
            odfDocument.SaveTo(filename);
        }

        private void AddDocument(TextDocument odfDocument, Document.Document document)
        {
            foreach (Document.Page page in document.Pages)
            {
                AddPage(odfDocument, page);
            }

            Header header = new Header(odfDocument, Headings.Heading);
            AddParagraphsToContent(odfDocument, header.TextContent, document.Header);
            odfDocument.Content.Add(header);
        }

        private void AddPage(TextDocument odfDocument, Document.Page page)
        {
            AddParagraphsToContent(odfDocument, odfDocument.Content, page.Paragraphs);
        }

        private void AddParagraphsToContent(TextDocument odfDocument, ITextCollection content, List<Document.Paragraph> paragraphs)
        {
            foreach (Document.Paragraph par in paragraphs)
            {
                AddParagraphToContent(odfDocument, content, par);
            }
        }

        private void AddParagraphToContent(TextDocument odfDocument, ITextCollection content, Document.Paragraph paragraph)
        {
            foreach (Document.IParagraphElement element in paragraph.Elements)
            {
                // This overload skips images and tables and adds each text run directly to the
                // collection, without an enclosing paragraph.
                if (element is ParagraphText)
                {
                    Document.ParagraphText t = element as Document.ParagraphText;
                    TextStyle style = GetTextStyle(odfDocument, t.Font, t.Color);
                    FormatedText ft = new FormatedText(odfDocument, style.StyleName, t.Text);
                    content.Add(ft);
                }
            }
        }

        private void AddParagraphsToContent(TextDocument odfDocument, ContentCollection content, List<Document.Paragraph> paragraphs)
        {
            foreach (Document.Paragraph par in paragraphs)
            {
                AddParagraphToContent(odfDocument, content, par);
            }
        }

        private void AddParagraphToContent(TextDocument odfDocument, ContentCollection content, Document.Paragraph paragraph)
        {
            Paragraph p = new Paragraph(odfDocument);
            foreach (Document.IParagraphElement element in paragraph.Elements)
            {
                if (element is ParagraphText)
                {
                    Document.ParagraphText t = element as Document.ParagraphText;
                    TextStyle style = GetTextStyle(odfDocument, t.Font, t.Color);
                    FormatedText ft = new FormatedText(odfDocument, style.StyleName, t.Text);
                    p.Content.Add(ft);
                }
                else if (element is Document.DocumentImage)
                {
                    Document.DocumentImage image = element as Document.DocumentImage;
                    // The image is written as a PNG under a new GUID name in the temporary folder,
                    // and the frame refers to that path, so the file has to stay until SaveTo runs
                    // at the end of Save.
                    string imagePath = System.IO.Path.Combine(ElleRen.ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("D") + ".png");
                    image.Image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Png);
                    Frame frame = new Frame(odfDocument, defaultFrameStyle.StyleName, "image", imagePath);
                    p.Content.Add(frame);
                }
                else if (element is Document.Table)
                {
                    Document.Table t = element as Document.Table;
                    Table table = new Table(odfDocument, "table", "table");
                    // One column per entry of t.Columns; each row is then read for that many
                    // cells, so every row needs at least that many entries, and a null entry
                    // becomes an empty cell.
                    for (int x = 0; x < t.Columns.Count; x++)
                    {
                        table.ColumnCollection.Add(new Column(table, "column"));
                    }
                    for (int y = 0; y < t.Rows.Count; y++)
                    {
                        for (int x = 0; x < t.Columns.Count; x++)
                        {
                            Cell cell = new Cell(odfDocument);
                            if (t.Rows[y].Cells[x] != null)
                            {
                                AddParagraphsToContent(odfDocument, cell.Content, t.Rows[y].Cells[x].Paragraphs);
                            }
                            table.InsertCellAt(y, x, cell);
                        }
                    }
                    // The text gathered so far is closed off as its own paragraph, the table
                    // follows it, and a new paragraph takes the remaining elements; a paragraph
                    // ending in a table therefore leaves an empty paragraph after it.
                    content.Add(p);
                    content.Add(table);
                    p = new Paragraph(odfDocument);
                }
            }
            content.Add(p);
        }

        private TextStyle GetTextStyle(TextDocument odfDocument, Document.DefinedFont font, Document.DefinedColor color)
        {
            // A new style is made on every call, even for the same font and color, and is
            // registered in the document styles.
            TextStyle style = new TextStyle(odfDocument, "Style" + styleCounter);
            styleCounter++;
            // Bold, italic and underline are set only when the font has them; otherwise those
            // properties are left untouched.
            if (font.Font.Bold)
            {
                style.TextProperties.Bold = "bold";
            }
            if (font.Font.Italic)
            {
                style.TextProperties.Italic = "italic";
            }
            if (font.Font.Underline)
            {
                style.TextProperties.Underline = "solid";
            }
            style.TextProperties.FontName = font.Font.Name;
            // Invariant formatting keeps a dot as the decimal separator, so 10.5 stays "10.5"
            // under cultures that use commas.
            style.TextProperties.FontSize = font.Font.Size.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
            style.TextProperties.FontColor = DrawingUtils.GetColorHexValue2(color.Color);
            odfDocument.Styles.Add(style);
            return style;
        }
    }
}
