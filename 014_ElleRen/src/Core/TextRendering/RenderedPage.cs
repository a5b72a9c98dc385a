/*
 * Records one laid-out page: its text lines, header and footer sections with their parts, the part
 * index range it covers, and its geometry. Geometry is kept twice, in a chosen length unit and in
 * pixels, each as outer bounds and inner bounds inside the margins. Only the constructor taking a
 * DefinitionPage fills the unit-space bounds and the page; the others set pixel bounds alone, with
 * inner bounds equal to outer. SelectParts flattens the lines into their parts in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering
{
	public class RenderedPage
	{
		private bool wasChanged = false;
		private int index;
		private List<RenderedTextLine> renderedLines = new List<RenderedTextLine>();
		private int startPartIndex;
		private int endPartIndex;
		private DefinitionPage page;
		private RectangleF boundsPx;
		private RectangleF innerBoundsPx;
		private RectangleF bounds;
		private RectangleF innerBounds;
		private LengthUnit unit;
		private List<RenderedPart> headerParts = new List<RenderedPart>();
		private RenderedPageSection header;
		private List<RenderedPart> footerParts = new List<RenderedPart>();
		private RenderedPageSection footer;

		public bool WasChanged
		{
			get { return wasChanged; }
			set { wasChanged = value; }
		}

		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public List<RenderedTextLine> RenderedLines
		{
			get { return renderedLines; }
			set { renderedLines = value; }
		}

		public int StartPartIndex
		{
			get { return startPartIndex; }
			set { startPartIndex = value; }
		}

		public int EndPartIndex
		{
			get { return endPartIndex; }
			set { endPartIndex = value; }
		}

		public int LinesCount
		{
			get { return renderedLines.Count; }
		}

		public RenderedTextLine LastRenderedLine
		{
			get
			{
				// Returns null rather than throwing when there are no lines or the list was
				// replaced with null.
				if (renderedLines == null || renderedLines.Count == 0)
					return null;

				return renderedLines[renderedLines.Count - 1];
			}
		}

		#region Page

		public DefinitionPage Page
		{
			get { return page; }
			set { page = value; }
		}

		public RectangleF BoundsPx
		{
			get { return boundsPx; }
			set { boundsPx = value; }
		}

		public RectangleF InnerBoundsPx
		{
			get { return innerBoundsPx; }
			set { innerBoundsPx = value; }
		}
		
		public RectangleF Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}
		
		public RectangleF InnerBounds
		{
			get { return innerBounds; }
			set { innerBounds = value; }
		}
		
		public LengthUnit Unit
		{
			get { return unit; }
			set { unit = value; }
		}

		public List<RenderedPart> HeaderParts
		{
			get { return headerParts; }
			set { headerParts = value; }
		}

		public RenderedPageSection Header
		{
			get { return header; }
			set { header = value; }
		}

		public List<RenderedPart> FooterParts
		{
			get { return footerParts; }
			set { footerParts = value; }
		}

		public RenderedPageSection Footer
		{
			get { return footer; }
			set { footer = value; }
		}

		#endregion

		public RenderedPage(DefinitionPage basePage, float offsetX, float offsetY, LengthUnit unit)
		{
			this.unit = unit;
			this.page = basePage;
			// The same offsetX and offsetY become the origin of both this unit rectangle and the
			// pixel rectangle below; only sizes and margins are converted.
			this.bounds = new RectangleF(offsetX, offsetY, page.Unit.ConvertTo(unit, basePage.Size.Width), page.Unit.ConvertTo(unit, basePage.Size.Height));
			// Inner bounds move the origin by the left and top margins and shrink the size by both
			// horizontal and both vertical margins; with no conversion, a 210 by 297 page with 20
			// on every side gives a 170 by 257 area starting 20 in from each offset.
			this.innerBounds = new RectangleF(
				bounds.X+page.Unit.ConvertTo(unit, basePage.Margins.Left),
				bounds.Y+page.Unit.ConvertTo( unit, basePage.Margins.Top),
				bounds.Width - page.Unit.ConvertTo( unit, basePage.Margins.Horizontal),
				bounds.Height - page.Unit.ConvertTo( unit, basePage.Margins.Vertical));
			this.boundsPx = new RectangleF(
				offsetX,
				offsetY,
				page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Size.Width),
				page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Size.Height));

			this.innerBoundsPx = new RectangleF(
				boundsPx.X + page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Left),
				boundsPx.Y + page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Top),
				boundsPx.Width - page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Horizontal),
				boundsPx.Height - page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Vertical));
		}

		public RenderedPage(float width, float height, LengthUnit unit)
		{
			this.unit = unit;
			this.boundsPx = new RectangleF(0, 0, width, height);
			this.innerBoundsPx = boundsPx;
		}

		public RenderedPage(float x, float y, float width, float height, LengthUnit unit)
		{
			this.unit = unit;
			this.boundsPx = new RectangleF(x, y, width, height);
			this.innerBoundsPx = boundsPx;
		}

		public RenderedPage(RectangleF bounds, LengthUnit unit)
		{
			this.unit = unit;
			this.boundsPx = bounds;
			this.innerBoundsPx = boundsPx;
		}

		/// <summary>
		/// Converts between units.
		/// </summary>
		/// <param name="page"></param>
		/// <param name="unit"></param>
		public RenderedPage(RenderedPage page, LengthUnit unit)
		{
			this.unit = unit;
			this.boundsPx = page.Unit.ConvertTo(unit, page.boundsPx);
			this.innerBoundsPx = page.Unit.ConvertTo(unit, boundsPx);
		}

		/// <summary>
		/// Shifts only the pixel bounds and the header and footer; the unit-space bounds and the
		/// lines stay where they are. Header and footer must both be set before calling, as each is
		/// dereferenced.
		/// </summary>
		public void Offset(PointF offset)
		{
			this.boundsPx = this.boundsPx.OffsetRectangle(offset);
			this.innerBoundsPx = this.innerBoundsPx.OffsetRectangle(offset);
			this.header.Bounds = this.header.Bounds.OffsetRectangle(offset);
			this.footer.Bounds = this.footer.Bounds.OffsetRectangle(offset);
		}

		/// <summary>
		/// Lazily walks lines and their parts in stored order; changing renderedLines during
		/// enumeration makes the list enumerator throw.
		/// </summary>
		public IEnumerable<RenderedPart> SelectParts()
		{
			foreach (RenderedTextLine line in renderedLines)
			{
				foreach (RenderedPart part in line.RenderedParts)
				{
					yield return part;
				}
			}
		}
	}
}
