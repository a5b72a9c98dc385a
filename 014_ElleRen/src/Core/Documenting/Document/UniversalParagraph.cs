/*
 * A paragraph as an ordered list of elements, with a definition, bullet-list start and end flags,
 * and a back-reference to its page. Page is set by Page.AddParagraph; a paragraph built here and
 * stored elsewhere keeps it null.
 */
using System.Collections.Generic;
using System.Text;

using GarreTix.Common.TextRendering;

namespace ElleRen.Core.Documenting.Document
{
	public class UniversalParagraph
	{
		private Page page;
		private ParagraphDefinition definition;
		private List<IParagraphElement> elements = new List<IParagraphElement>();
		private bool bulletListStart;
		private bool bulletListEnd;

		public Page Page
		{
			get { return page; }
			set { page = value; }
		}
		public ParagraphDefinition Definition
		{
			get { return definition; }
			set { definition = value; }
		}
		public bool BulletListStart
		{
			get { return bulletListStart; }
			set { bulletListStart = value; }
		}
		public bool BulletListEnd
		{
			get { return bulletListEnd; }
			set { bulletListEnd = value; }
		}
		public List<IParagraphElement> Elements
		{
			get { return elements; }
			set { elements = value; }
		}

		public UniversalParagraph()
		{
		}
		public UniversalParagraph(ParagraphText text)
		{
			this.elements.Add(text);
		}
		public UniversalParagraph(string text)
		{
			this.elements.Add(new ParagraphText(text));
		}

		/// <summary>
		/// Joins each element's ToString in order; text elements give their Text, while element
		/// types that don't override ToString, such as ParagraphTab, add their type name.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			foreach (IParagraphElement element in this.elements)
			{
				builder.Append(element.ToString());
			}
			return builder.ToString();
		}
	}
}
