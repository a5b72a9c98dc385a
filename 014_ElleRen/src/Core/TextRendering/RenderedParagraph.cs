/*
 * Pairs a FormattedParagraph with the rendered parts laid out for it, kept in the order Add
 * appends them, and two integer version counters.
 */
using System.Collections.Generic;

using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	public class RenderedParagraph
	{
		private FormattedParagraph paragraph;
		/// <summary>
		/// Both counters start at 0 and change only when a caller sets them.
		/// </summary>
		private int sizeVersion;
		private int positionVersion;
		private List<RenderedPart> parts = new List<RenderedPart>();

		public FormattedParagraph Paragraph
		{
			get { return paragraph; }
			set { paragraph = value; }
		}

		public int SizeVersion
		{
			get { return sizeVersion; }
			set { sizeVersion = value; }
		}

		public int PositionVersion
		{
			get { return positionVersion; }
			set { positionVersion = value; }
		}

		public List<RenderedPart> Parts
		{
			get { return parts; }
			set { parts = value; }
		}

		public RenderedParagraph(FormattedParagraph paragraph)
		{
			this.paragraph = paragraph;
		}

		public void Add(RenderedPart renderedPart)
		{
			this.parts.Add(renderedPart);
		}
	}
}
