/*
 * Turns a Document into one RTF string. Write emits the header, the font table, the colour table
 * and the body, then closes the group. WriteBody writes each page's size and margins followed by
 * its paragraphs, with \page between pages. Paragraph elements go to the text, tab, line, table or
 * image writers, and tables call WriteParagraphs again for each cell. Text refers to fonts and
 * colours by their position in Document.Fonts and Document.Colors, which the tables are built
 * from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;

namespace DocumentLibrary.Rtf
{
    public class RtfWriter : DocumentWriter
    {
        protected override Encoding StreamEncoding
        {
            get
            {
                return Encoding.Default;
            }
        }

        public RtfWriter(Document.Document document)
        {
            this.Document = document;
        }

        private System.Globalization.NumberFormatInfo invariantInfo = System.Globalization.NumberFormatInfo.InvariantInfo;
        /// <summary>
        /// Shared by every method and never cleared by Write, so each Write call appends to the
        /// output of earlier calls.
        /// </summary>
        private StringBuilder sb = new StringBuilder();


        public override string Write()
        {
            sb.Append("{\\rtf1");

            sb.Append("\\ansi");
            sb.Append("\\deff9");

            WriteFontTable();
            WriteColorTable();
            WriteBody();

            sb.Append("}");

            return sb.ToString();
        }

        /// <summary>
        /// The \page break goes between pages only, not after the last page.
        /// </summary>
        private void WriteBody()
        {
            for (int i = 0; i < Document.Pages.Count; i++)
            {
                Document.Page page = Document.Pages[i];
				WritePageSettings(page);
                WriteParagraphs(page.Paragraphs);
                if (i != Document.Pages.Count - 1)
                {
                    sb.Append("\\page");
                }
            }
        }

        /// <summary>
        /// \par ends a paragraph and \pard resets paragraph formatting, so tab stops set for one
        /// paragraph do not carry into the next. Nothing is written after the last paragraph.
        /// </summary>
        private void WriteParagraphs(List<Document.Paragraph> paragraphs)
        {
            for (int j = 0; j < paragraphs.Count; j++)
            {
                Document.Paragraph paragraph = paragraphs[j];
                WriteParagraph(paragraph);
                if (j != paragraphs.Count - 1)
                {
                    sb.Append("\\par\\pard");
                }
            }
        }

		/// <summary>
		/// Settings.Width and Settings.Height must be set. Sizes and margins are written as whole
		/// twips via GetTwips; e.g. MmValue(210) by MmValue(297) gives \paperw11906\paperh16838.
		/// </summary>
		private void WritePageSettings(Document.Page page)
		{
			sb.Append("\\paperw");
			sb.Append(page.Settings.Width.GetTwips().ToString(invariantInfo));
			sb.Append("\\paperh");
			sb.Append(page.Settings.Height.GetTwips().ToString(invariantInfo));
            if(page.Settings.Margin != null)
            {
                sb.Append("\\margl");
                sb.Append(page.Settings.Margin.Left.GetTwips().ToString(invariantInfo));
                sb.Append("\\margr");
                sb.Append(page.Settings.Margin.Right.GetTwips().ToString(invariantInfo));
                sb.Append("\\margt");
                sb.Append(page.Settings.Margin.Top.GetTwips().ToString(invariantInfo));
                sb.Append("\\margb");
                sb.Append(page.Settings.Margin.Bottom.GetTwips().ToString(invariantInfo));
            }
		}
		
        /// <summary>
        /// Tab stops are written as \tx positions before any text of the paragraph.
        /// </summary>
        private void WriteParagraph(Document.Paragraph par)
        {
			foreach(Document.DefinedTab tab in par.Tabs)
			{
				sb.Append("\\tx");
				sb.Append(tab.Position.GetTwips().ToString(invariantInfo));
			}
			
            foreach (Document.IParagraphElement par1 in par.Elements)
            {
                if (par1 is Document.ParagraphText)
                {
                    WriteText((Document.ParagraphText)par1);
                }
                else if (par1 is Document.ParagraphTab)
                {
                    sb.Append("\\tab");
                }
                else if (par1 is Document.ParagraphNewLine)
                {
                    sb.AppendLine("\\line");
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
        /// Each row redeclares the cell right edges as running totals of the column widths, each
        /// width truncated to an int. E.g. columns of 1440 and 2880 twips give
        /// \cellx1440\cellx4320. The whole table sits in its own group, after a \par.
        /// </summary>
        private void WriteTable(Document.Table table)
        {
            sb.Append("\\par {");

            foreach (Document.TableRow row in table.Rows)
            {
                sb.Append("\\trowd\\trautofit1");
                sb.Append("\\intbl");

                int c1 = 0;
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    sb.Append("\\cellx");
                    c1 += (int)table.Columns[c].GetTwips();
                    sb.Append(c1.ToString(invariantInfo));
                }

                if (row.Height != null)
                {
                    sb.Append("\\trrh");
                    sb.Append(row.Height.GetTwips().ToString(invariantInfo));
                }

                // Each cell's paragraphs are followed by \intbl\cell. TableRow.Initialize makes
                // one cell per column, which lines the cells up with the \cellx edges.
                foreach (Document.TableCell cell in row.Cells)
                {
                    WriteParagraphs(cell.Paragraphs);
                    sb.Append("\\intbl\\cell");
                }

                sb.Append("\\row");
            }

            sb.Append("}");
        }

        /// <summary>
        /// Colour indices are shifted by one because the colour table starts with an empty
        /// automatic entry; e.g. the first DefinedColor in Document.Colors is written as \cf1.
        /// </summary>
        private void WriteText(Document.ParagraphText text)
        {
            if (text.Color != null)
            {
                sb.Append("\\cf");
                sb.Append((Document.Colors.IndexOf(text.Color) + 1).ToString(invariantInfo));
            }

            if (text.Font != null)
            {
                sb.Append("\\f");
                sb.Append(Document.Fonts.IndexOf(text.Font).ToString(invariantInfo));
                if (text.Font.Font.Bold)
                {
                    sb.Append("\\b");
                }
                if (text.Font.Font.Italic)
                {
                    sb.Append("\\i");
                }
                if (text.Font.Font.Strikeout)
                {
                    sb.Append("\\strike");
                }
                if (text.Font.Font.Underline)
                {
                    sb.Append("\\ul");
                }
                // \fs counts half-points, so the size is doubled; e.g. 12 gives \fs24 and 10.5
                // gives \fs21.
                sb.Append("\\fs");
                sb.Append((text.Font.Font.Size * 2).ToString(invariantInfo));
            }

            // The space ends the last control word, so the text that follows is not read as part
            // of it.
            sb.Append(" ");
            sb.Append(EscapeText(text.Text));

            // Switches bold, italic, strikeout and underline off after the run, so these styles do
            // not carry into the next run.
            if (text.Font != null)
            {
                if (text.Font.Font.Bold)
                {
                    sb.Append("\\b0");
                }
                if (text.Font.Font.Italic)
                {
                    sb.Append("\\i0");
                }
                if (text.Font.Font.Strikeout)
                {
                    sb.Append("\\strike0");
                }
                if (text.Font.Font.Underline)
                {
                    sb.Append("\\ul0");
                }
            }
        }

        private string EscapeText(string text)
        {
            string result = text.Replace("\\", "\\\\");

            StringBuilder sb = new StringBuilder();
            foreach (char ch in result)
            {
                int asciiCode = ((int)ch);
                if (asciiCode > 128)
                {
                    //Escape it
                    sb.Append("\\u");
                    sb.Append(asciiCode.ToString());
                    sb.Append("?");
                }
                else
                {
                    sb.Append(ch);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Font c of Document.Fonts gets the number \f c, the same index WriteText uses for it.
        /// Only the font name is written.
        /// </summary>
        private void WriteFontTable()
        {
            sb.Append("{\\fonttbl;");

            for (int c = 0; c < Document.Fonts.Count; c++)
            {
                Document.DefinedFont font = Document.Fonts[c];
                sb.Append("{");
                sb.Append("\\f");
                sb.Append(c.ToString(invariantInfo));
                sb.Append(" ");
                sb.Append(font.Font.Name);
                sb.Append("}");
            }

            sb.Append("}");
        }

        /// <summary>
        /// The leading semicolon makes entry 0 the empty automatic colour, which is why WriteText
        /// adds one to each index. Each colour then follows as its red, green and blue byte values.
        /// </summary>
        private void WriteColorTable()
        {
            sb.Append("{\\colortbl;");

            foreach (Document.DefinedColor color in Document.Colors)
            {
                sb.Append("\\red");
                sb.Append(color.Color.R.ToString());
                sb.Append("\\green");
                sb.Append(color.Color.G.ToString());
                sb.Append("\\blue");
                sb.Append(color.Color.B.ToString());
                sb.Append(";");
            }

            sb.Append("}");
        }

        /// <summary>
        /// Saves Image in its own format via ImageUtils and turns the bytes into one hex string,
        /// with BitConverter's dashes removed. It then writes a \pict group whose picture and goal
        /// sizes are both set from Width and Height in twips. Image, Width and Height must all be
        /// set.
        /// </summary>
        public void WriteImage(Document.DocumentImage image)
        {
            MemoryStream stream = new MemoryStream();
            image.Image.Save(stream, ImageUtils.GetImageFormat(image.Image));
            byte[] byteArray = stream.ToArray();
            string hexBinaryData = BitConverter.ToString(byteArray, 0).Replace("-", string.Empty);

            string result = "{\\pict\\pngblip"
                + "\\picw" + image.Width.GetTwips().ToString(invariantInfo)
                + "\\pich" + image.Height.GetTwips().ToString(invariantInfo)
                + "\\picwgoal" + image.Width.GetTwips().ToString(invariantInfo)
                + "\\pichgoal" + image.Height.GetTwips().ToString(invariantInfo)
                + "\\hex " + hexBinaryData + "}";

            sb.Append(result);
        }
    }
}
