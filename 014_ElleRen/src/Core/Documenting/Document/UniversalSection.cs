/*
 * A named section holding pages plus section-wide header and footer paragraph lists. AddPage only
 * appends; unlike Page.AddParagraph it sets no back-reference, so a page does not know its
 * section.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Documenting.Document
{
	public class UniversalSection
	{
		private string name;
		private List<Page> pages = new List<Page>();
		private List<UniversalParagraph> header = new List<UniversalParagraph>();
		private List<UniversalParagraph> footer = new List<UniversalParagraph>();

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public List<Page> Pages
		{
			get { return pages; }
			set { pages = value; }
		}
		public List<UniversalParagraph> Header
		{
			get { return header; }
			set { header = value; }
		}
		public List<UniversalParagraph> Footer
		{
			get { return footer; }
			set { footer = value; }
		}

		public void AddPage(Page page)
		{
			this.pages.Add(page);
		}
	}
}
