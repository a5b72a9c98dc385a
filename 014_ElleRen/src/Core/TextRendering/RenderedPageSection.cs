/*
 * Places a PageSection's text at fixed bounds for rendering. Text reads and writes through the
 * wrapped PageSection, so it needs one set; GetOuterBounds returns the stored bounds for any
 * rendering, and GetNewEditAction always returns null, so no edit action is offered.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.TextRendering
{
	public class RenderedPageSection : ITextObject
	{
		private FormattedText text = new FormattedText();
		private PageSection pageSection;
		private RectangleF bounds;

		public FormattedText Text
		{
			get { return pageSection.Text; }
			set { pageSection.Text = value; }
		}

		public PageSection PageSection
		{
			get { return pageSection; }
			set { pageSection = value; }
		}

		public RectangleF Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}

		public RenderedPageSection(PageSection pageSection, RectangleF bounds)
		{
			this.pageSection = pageSection;
			this.bounds = bounds;

			this.text = FormattedText.Copy(text);
			this.text.Renderings = new List<RenderedTextCache>();
		}

		public EditAction GetNewEditAction(RenderedTextCache rendering, EditActionNavigation navigation)
		{
			return null;
		}

		public RectangleF GetOuterBounds(RenderedTextCache rendering)
		{
			return this.bounds;
		}
	}
}
