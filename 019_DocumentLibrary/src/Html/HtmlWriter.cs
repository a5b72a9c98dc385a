/*
 * Turns a Document into one HTML string. Write wraps the body in html, head and body tags, and
 * WriteBody gives each page a div. WriteParagraphs turns each paragraph into a p element, and
 * WriteParagraph sends each element to the text, table or image writer. Tables call
 * WriteParagraphs again for each cell, so paragraph markup nests inside td elements. All markup
 * goes into the single sb builder, while images are also saved as PNG files in OutputPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace DocumentLibrary.Html
{
    public class HtmlWriter : DocumentWriter
    {
        private System.Globalization.NumberFormatInfo invariantInfo = System.Globalization.NumberFormatInfo.InvariantInfo;
        /// <summary>
        /// Shared by every method and never cleared by Write, so each Write call appends to the
        /// markup left by earlier calls on the same writer.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        public HtmlWriter(Document.Document document)
        {
            this.Document = document;
        }

        /// <summary>
        /// The document name is HTML-encoded, so characters such as &lt; or &amp; cannot break the
        /// title.
        /// </summary>
        public override string Write()
        {
            sb.Append("<html>");
            sb.Append("<head>");
            sb.Append("<title>");
            sb.Append(WebUtility.HtmlEncode(Document.Name));
            sb.Append("</title>");
            sb.Append("</head>");
            sb.Append("<body>");

            WriteBody();

            sb.Append("</body>");
            sb.Append("</html>");

            return sb.ToString();
        }

        /// <summary>
        /// Pages get no page-break markup; each becomes a plain div, in order.
        /// </summary>
        private void WriteBody()
        {
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                Document.Page page = Document.Pages[i];
                sb.Append("<div>");
                WriteParagraphs(page.Paragraphs);
                sb.Append("</div>");
            }
        }

        /// <summary>
        /// Tracks whether a ul or ol is open across paragraphs, so a run of bulleted paragraphs
        /// shares one ul. The else-if chain opens or closes at most one list per paragraph. E.g.
        /// bulleted, bulleted, plain gives &lt;ul&gt;, two li items, then &lt;/ul&gt; before the
        /// plain p.
        /// </summary>
        private void WriteParagraphs(List<Document.Paragraph> paragraphs)
        {
            bool bulletList = false;
            bool numberList = false;
            
            for (int c = 0; c < paragraphs.Count; c++)
            {
                Document.Paragraph paragraph = paragraphs[c];
                
                if (!bulletList && paragraph.IsBulletedList)
                {
                    bulletList = true;
                    sb.Append("<ul>");
                }
                else if (bulletList && !paragraph.IsBulletedList)
                {
                    bulletList = false;
                    sb.Append("</ul>");
                }
                else if (!numberList && paragraph.IsNumberedList)
                {
                    numberList = true;
                    sb.Append("<ol>");
                }
                else if (numberList && !paragraph.IsNumberedList)
                {
                    numberList = false;
                    sb.Append("</ol>");
                }

                // While a ul is open, each paragraph's p element is wrapped in an li.
                if (bulletList)
                {
                    sb.Append("<li>");
                }
                sb.Append("<p");
                // The style attribute is written only when GetParagraphStyle returns text, so a
                // paragraph with default settings gives a bare <p>.
                string style = GetParagraphStyle(paragraphs[c]);
                if (!string.IsNullOrEmpty(style))
                {
                    sb.Append(" style=\"");
                    sb.Append(style);
                    sb.Append("\"");
                }
                sb.Append(">");
                
                WriteParagraph(paragraph);
                
                sb.Append("</p>");
                if(bulletList)
                {
                    sb.Append("</li>");
                }
            }
        }

        private void WriteParagraph(Document.Paragraph par)
        {
            // Elements are written in list order. A ParagraphTab adds no markup, a
            // ParagraphNewLine adds a br, and any unmatched type is skipped.
            foreach (Document.IParagraphElement par1 in par.Elements)
            {
                if (par1 is Document.ParagraphText)
                {
                    WriteText((Document.ParagraphText)par1);
                }
                else if (par1 is Document.ParagraphTab)
                {
                }
                else if (par1 is Document.ParagraphNewLine)
                {
                    sb.AppendLine("<br />");
                }
                else if (par1 is Document.Table)
                {
                    WriteTable((Document.Table)par1);
                }
                else if (par1 is Document.DocumentImage)
                {
                    WriteImage((Document.DocumentImage)par1);
                }
            }
        }

        /// <summary>
        /// Needs OutputPath set and documentImage.Image non-null, because the PNG file is saved
        /// there. The src attribute holds only the file name, so the link resolves only when the
        /// HTML sits in that same folder.
        /// </summary>
        private void WriteImage(Document.DocumentImage documentImage)
        {
            // A new GUID in N format, 32 hex digits with no dashes, gives each image its own file
            // name.
            string filename = Guid.NewGuid().ToString("N") + ".png";
            string path = Path.Combine(OutputPath, filename);
            documentImage.Image.Save(path, ImageFormat.Png);
            
            sb.Append("<img ");
            sb.Append("src=\"");
            sb.Append(filename);
            sb.Append("\"");
            sb.Append(" alt=\"");
            sb.Append(WebUtility.HtmlEncode(documentImage.AlternateText));
            sb.Append("\"");
            sb.Append(">");
        }

        /// <summary>
        /// Writes one tr per TableRow and one td per entry in row.Cells, each td holding that
        /// cell's paragraphs. Column widths and row heights are not written; only the table style
        /// and each cell's style are.
        /// </summary>
        private void WriteTable(Document.Table table)
        {
            sb.Append("<table ");
            string style = GetTableStyle(table);
            if (!string.IsNullOrEmpty(style))
            {
                sb.Append(" style=\"");
                sb.Append(style);
                sb.Append("\"");
            }
            sb.Append(">");

            sb.Append("<tbody");
            sb.Append(">");
            
            foreach (Document.TableRow row in table.Rows)
            {
                sb.Append("<tr>");
                foreach (Document.TableCell cell in row.Cells)
                {
                    sb.Append("<td");
                    style = GetCellStyle(cell);
                    if (!string.IsNullOrEmpty(style))
                    {
                        sb.Append(" style=\"");
                        sb.Append(style);
                        sb.Append("\"");
                    }
                    sb.Append(">");
                    WriteParagraphs(cell.Paragraphs);
                    sb.Append("</td>");
                }
                sb.Append("</tr>");
            }

            sb.Append("</tbody>");
            sb.Append("</table>");
        }

        /// <summary>
        /// Width and Height must be set. Both come from GetPoints, are rounded to whole numbers and
        /// are written in the invariant culture. E.g. a width of MmValue(100) is 3.937 inches,
        /// which is 283.46 points, written as width:283px;.
        /// </summary>
        private string GetTableStyle(Document.Table table)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("border: 1px solid #000000;border-collapse:collapse;");

            builder.Append("width:");
            builder.Append(Math.Round(table.Width.GetPoints()).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            builder.Append("px;");

            builder.Append("height:");
            builder.Append(Math.Round(table.Height.GetPoints()).ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            builder.Append("px;");

            return builder.ToString();
        }

        /// <summary>
        /// Every cell gets a 1px black border. A background-color is added only when the cell has a
        /// DefinedColor; ColorTranslator.ToHtml gives a named colour as its name and any other
        /// colour as #RRGGBB.
        /// </summary>
        private string GetCellStyle(Document.TableCell cell)
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("border: 1px solid #000000;");

            if (cell.BackgroundColor != null)
            {
                builder.Append("background-color:");
                builder.Append(ColorTranslator.ToHtml(cell.BackgroundColor.Color));
                builder.Append(";");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Every run becomes a span with a style attribute, even an empty one. The text is
        /// HTML-encoded, so markup inside the document text shows as plain text.
        /// </summary>
        private void WriteText(Document.ParagraphText text)
        {
            sb.Append("<span ");
            sb.Append("style=\"");
            // Encoding the style turns quote characters, for example in a font name, into
            // entities, so the attribute's own quotes stay intact.
            sb.Append(WebUtility.HtmlEncode(GetStyle(text)));
            sb.Append("\">");
            sb.Append(WebUtility.HtmlEncode(text.Text));
            sb.Append("</span>");
        }

        /// <summary>
        /// Builds the CSS for a text run from its optional font and colours. E.g. a bold 12pt Arial
        /// font in Blue gives font:bold 12pt Arial;color:Blue;.
        /// </summary>
        private string GetStyle(Document.ParagraphText text)
        {
            StringBuilder builder = new StringBuilder();

            if (text.Font != null)
            {
                builder.Append("font:");
                if (text.Font.Font.Italic)
                {
                    builder.Append("italic ");
                }
                if (text.Font.Font.Bold)
                {
                    builder.Append("bold ");
                }
                builder.Append(text.Font.Font.Size);
                builder.Append("pt ");
                builder.Append(text.Font.Font.Name);
                builder.Append(";");

                // Underline is written as a separate text-decoration property because the CSS font
                // shorthand has no underline.
                if (text.Font.Font.Underline)
                {
                    builder.Append("text-decoration:underline;");
                }
            }

            if (text.Color != null)
            {
                builder.Append("color:");
                builder.Append(ColorTranslator.ToHtml(text.Color.Color));
                builder.Append(";");
            }

            if (text.BackgroundColor != null)
            {
                builder.Append("background-color:");
                builder.Append(ColorTranslator.ToHtml(text.BackgroundColor.Color));
                builder.Append(";");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Each non-zero indent becomes a px padding or text-indent, and a non-zero LineSpacing
        /// becomes a unitless line-height. Zero values are left out. E.g. LeftIndent 20 with
        /// LineSpacing 1.5 gives padding-left:20px;line-height:1.5;.
        /// </summary>
        private string GetParagraphStyle(Document.Paragraph paragraph)
        {
            StringBuilder builder = new StringBuilder();

            if (paragraph.LeftIndent != 0)
            {
                builder.Append("padding-left:");
                builder.Append(paragraph.LeftIndent.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                builder.Append("px");
                builder.Append(";");
            }

            if (paragraph.RightIndent != 0)
            {
                builder.Append("padding-right:");
                builder.Append(paragraph.RightIndent.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                builder.Append("px");
                builder.Append(";");
            }

            if (paragraph.FirstLineIndent != 0)
            {
                builder.Append("text-indent:");
                builder.Append(paragraph.FirstLineIndent.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                builder.Append("px");
                builder.Append(";");
            }

            if (paragraph.LineSpacing != 0)
            {
                builder.Append("line-height:");
                builder.Append(paragraph.LineSpacing.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                builder.Append(";");
            }

            // Left is the HTML default, so text-align is written only for the other alignments.
            if (paragraph.HorizontalAlignment != HorizontalAlignment.Left)
            {
                builder.Append("text-align:");
                switch (paragraph.HorizontalAlignment)
                {
                    case HorizontalAlignment.Left:
                        builder.Append("left");
                        break;

                    case HorizontalAlignment.Center:
                        builder.Append("center");
                        break;

                    case HorizontalAlignment.Right:
                        builder.Append("right");
                        break;

                    case HorizontalAlignment.Justified:
                        builder.Append("justify");
                        break;
                }
                builder.Append(";");
            }

            return builder.ToString();
        }
    }
}
