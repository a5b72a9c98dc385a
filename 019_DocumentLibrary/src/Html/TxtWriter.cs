/*
 * Renders the document as plain text at most 100 columns wide: the document name, a dashed rule
 * and a blank line, then each page's paragraphs. Each paragraph's elements are turned into text
 * (tabs add nothing, images become [alternate text], tables become bordered grids), and the joined
 * result is wrapped again by SplitText. SplitText breaks at spaces, tabs and newlines, and
 * FixedSplitText cuts any piece still too long into fixed-width slices. Table cells reuse the same
 * paragraph code at their own narrower width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentLibrary.Document;

namespace DocumentLibrary.Html
{
	public class TxtWriter : DocumentWriter
	{
		System.Globalization.NumberFormatInfo invariantInfo = System.Globalization.NumberFormatInfo.InvariantInfo;
		StringBuilder sb = new StringBuilder();
		int maxWidth = 100;

		public TxtWriter(Document.Document document)
		{
			Document = document;
		}

		public override string Write()
		{
			sb.AppendLine(Document.Name);
			sb.AppendLine(new string('-', maxWidth));
			sb.AppendLine();
			WriteBody();
			return sb.ToString();
		}

		private void WriteBody()
		{
			for (int pi = 0; pi < Document.Pages.Count; pi++)
			{
				Document.Page page = Document.Pages[pi];
				// Pages are separated by a blank line; GetParagraphs also follows each paragraph
				// with a newline.
				sb.Append(GetParagraphs(page.Paragraphs, maxWidth));
				sb.AppendLine();
			}
		}

		private string GetParagraphs(List<Paragraph> paragraphs, int maxWidth)
		{
			StringBuilder paragraphsSb = new StringBuilder();
			for (int i = 0; i < paragraphs.Count; i++)
			{
				Paragraph par = paragraphs[i];
				paragraphsSb.Append(GetParagraph(par, maxWidth));
				paragraphsSb.AppendLine();
			}
			return paragraphsSb.ToString();
		}

		private string GetParagraph(Paragraph par, int maxWidth)
		{
			StringBuilder paragraphSb = new StringBuilder();
			foreach (IParagraphElement element in par.Elements)
			{
				if (element is ParagraphText)
				{
                    paragraphSb.Append(GetText(element as ParagraphText, maxWidth));
				}
				else if (element is ParagraphTab)
				{
					
				}
				else if (element is ParagraphNewLine)
				{
					paragraphSb.AppendLine();
				}
				else if (element is Table)
				{
					paragraphSb.Append(GetTable(element as Table, maxWidth));
				}
				else if (element is DocumentImage)
				{
					paragraphSb.Append(GetImage(element as DocumentImage));
				}
			}
			// Consecutive text elements are joined without a separator, so the whole paragraph is
			// wrapped once more after each part was wrapped on its own.
			return SplitText(paragraphSb.ToString(), maxWidth);
		}

		private string GetImage(DocumentImage documentImage)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("[");
			sb.Append(documentImage.AlternateText);
			sb.AppendLine("]");
			return sb.ToString();
		}

		private string GetTable(Document.Table table, int maxWidth)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(new string('-', maxWidth));
			foreach (TableRow row in table.Rows)
			{
				// Leaves room for one border per cell plus the leading one: 3 cells give (100 − 3
				// − 1) / 3 = 32, so a row line is 1 + 3 × 33 = 100 characters.
				int cellWidth = (maxWidth - row.Cells.Count - 1) / row.Cells.Count;
				List<string[]> cellLineses = new List<string[]>();
				int linesCount = 0;
				foreach (TableCell cell in row.Cells)
				{
					string text = GetParagraphs(cell.Paragraphs, cellWidth);
					// The newline that GetParagraphs adds after the last paragraph is removed so
					// it does not count as an extra line.
					if (text.EndsWith(Environment.NewLine))
						text = text.Remove(text.Length - Environment.NewLine.Length, Environment.NewLine.Length);
					string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
					cellLineses.Add(lines);
					// The row is as tall as its tallest cell; on the missing lines, shorter cells
					// are padded with spaces.
					linesCount = Math.Max(linesCount, lines.Length);
				}
				for (int lineNm = 0; lineNm < linesCount; lineNm++)
				{
					sb.Append("|");
					for (int i = 0; i < row.Cells.Count; i++)
					{
						int length = 0;
						if (lineNm < cellLineses[i].Length)
						{
							length = cellLineses[i][lineNm].Length;
							sb.Append(cellLineses[i][lineNm]);
						}
						if (cellWidth > length)
						{
							sb.Append(new string(' ', (cellWidth - length)));
						}
						sb.Append("|");
					}
					sb.AppendLine();
				}
				sb.AppendLine(new string('-', maxWidth));
			}
			sb.AppendLine();
			return sb.ToString();
		}

		private string GetText(ParagraphText text, int maxWidth)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(SplitText(text.Text, maxWidth));
			return sb.ToString();
		}

		private string SplitText(string text, int maxWidth)
		{
			StringBuilder sb = new StringBuilder();

			StringBuilder lsb = new StringBuilder();

			text = text.Replace("\r\n", "\n");
			text = text.Replace('\r', '\n');

			int prev = 0;
			int i = -1;
			while ((i = text.IndexOfAny(new char[] { ' ', '\t', '\n' }, i + 1)) != -1)
			{
				// Before the next word is added (together with its leading space), the current
				// line is flushed if it would exceed maxWidth.
				if (lsb.Length + (i - prev) > maxWidth)
				{
					sb.AppendLine(FixedSplitText(lsb.ToString(), maxWidth));
					lsb = new StringBuilder();
				}
				lsb.Append(text.Substring(prev, i - prev));
				if (text[i] == '\n')
				{
					sb.AppendLine(lsb.ToString());
					lsb = new StringBuilder();
					prev = i + 1;
				}
                else
				{
					prev = i;
				}
			}
			// After the loop i is -1, so the rest of the text is appended without the width check
			// and FixedSplitText cuts it: width 10 and "hello big world" end as "hello big " and
			// "world".
			if (i != prev)
			{
				lsb.Append(text.Substring(prev, text.Length - prev));
			}
			sb.AppendLine(FixedSplitText(lsb.ToString(), maxWidth));

			string result = sb.ToString();
			if (result.EndsWith(Environment.NewLine))
				result = result.Remove(result.Length - Environment.NewLine.Length, Environment.NewLine.Length);

			return result;
		}

		private string FixedSplitText(string text, int maxWidth)
		{
			StringBuilder sb = new StringBuilder();
			// maxWidth must be positive, since i advances by it; for example, 250 characters at
			// width 100 give lines of 100, 100 and 50.
			for (int i = 0; i < text.Length; i += maxWidth)
			{
				sb.AppendLine(text.Substring(i, Math.Min(text.Length - i, maxWidth)));
			}
			// Removes the last newline, which is two characters (CRLF) on Windows and one on Linux.
			if (sb.Length >= Environment.NewLine.Length)
			{
				sb.Remove(sb.Length - Environment.NewLine.Length, Environment.NewLine.Length);
			}
			return sb.ToString();
		}
	}
}
