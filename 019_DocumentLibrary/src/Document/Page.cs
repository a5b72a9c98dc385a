/*
 * Holds one page's settings and its ordered paragraph list; the writers visit Paragraphs in list
 * order.
 */
using System.Collections.Generic;

namespace DocumentLibrary.Document
{
	public class Page
	{
		private PageSettings settings = null;

		public PageSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}

		private List<Paragraph> paragraphs = new List<Paragraph>();

		public List<Paragraph> Paragraphs
		{
			get { return paragraphs; }
			set { paragraphs = value; }
		}

		public Page(PageSettings settings)
		{
			this.settings = settings;
		}

		public void AddParagraph(Paragraph paragraph)
		{
			paragraphs.Add(paragraph);
		}

		/// <summary>
		/// Creates an empty paragraph, appends it at the end of the page and returns it so the
		/// caller can fill it in place.
		/// </summary>
		public Paragraph AddNewParagraph()
		{
			Paragraph paragraph = new Paragraph();
			AddParagraph(paragraph);
			return paragraph;
		}
	}
}
