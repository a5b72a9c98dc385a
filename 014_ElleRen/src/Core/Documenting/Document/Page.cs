/*
 * A page holds its settings and three paragraph lists: body, header and footer. Body paragraphs
 * added through AddParagraph, AddNewParagraph or AddParagraphs get their Page set to this page,
 * while paragraphs put straight into Header, Footer or an assigned Paragraphs list are stored as
 * given.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Documenting.Document
{
	public class Page
	{
		private PageSettings settings;
		private List<UniversalParagraph> paragraphs = new List<UniversalParagraph>();
		private List<UniversalParagraph> header = new List<UniversalParagraph>();
		private List<UniversalParagraph> footer = new List<UniversalParagraph>();

		private bool softPageBreak;

		public PageSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}
		public List<UniversalParagraph> Paragraphs
		{
			get { return paragraphs; }
			set { paragraphs = value; }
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
		public bool SoftPageBreak
		{
			get { return softPageBreak; }
			set { softPageBreak = value; }
		}

		public Page(PageSettings settings)
		{
			this.settings = settings;
		}

		/// <summary>
		/// Sets the back-reference before adding, so UniversalParagraph.Page points at this page.
		/// </summary>
		public void AddParagraph(UniversalParagraph paragraph)
		{
			paragraph.Page = this;
			this.paragraphs.Add(paragraph);
		}
		public UniversalParagraph AddNewParagraph()
		{
			UniversalParagraph paragraph = new UniversalParagraph();
			this.AddParagraph(paragraph);

			return paragraph;
		}
		internal void AddParagraphs(List<UniversalParagraph> paragraphs)
		{
			// Grows capacity once for the whole batch, so the list is not resized during the loop.
			this.paragraphs.Capacity += paragraphs.Count;
			foreach (UniversalParagraph paragraph in paragraphs)
			{
				this.AddParagraph(paragraph);
			}
		}
	}
}
