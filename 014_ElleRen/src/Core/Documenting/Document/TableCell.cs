/*
 * A table cell holding its own paragraph list and a CellStyle. The string and paragraph
 * constructors start the list with one paragraph; these paragraphs keep a null Page because they
 * are not added through Page.
 */
using System.Collections.Generic;
using GarreTix.Common.TextRendering.Objects;

namespace ElleRen.Core.Documenting.Document
{
	public class TableCell
	{
		private List<UniversalParagraph> paragraphs = new List<UniversalParagraph>();
		private CellStyle style;

		public CellStyle Style
		{
			get { return style; }
			set { style = value; }
		}
		public List<UniversalParagraph> Paragraphs
		{
			get { return paragraphs; }
			set { paragraphs = value; }
		}

		public TableCell()
		{
		}
		public TableCell(string text)
		{
			this.paragraphs.Add(new UniversalParagraph(text));
		}
		public TableCell(UniversalParagraph paragraph)
		{
			this.paragraphs.Add(paragraph);
		}
	}
}
