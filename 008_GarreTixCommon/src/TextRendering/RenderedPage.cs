/*
 * Holds the layout of one page of formatted text: the lines placed on it, the header and footer
 * sections, and the page rectangle with its margin-reduced inner rectangle. The DefinitionPage
 * constructor builds both rectangles twice, once in the chosen LengthUnit and once in pixels. The
 * other constructors take pixel bounds directly with no margins and leave Page, Bounds and
 * InnerBounds unset. Offset later moves the pixel rectangles together with the header and footer,
 * and SelectParts walks the parts of every line in order.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using System.Drawing;

namespace GarreTix.Common.TextRendering
{
	/// <summary>
	/// This object defines a page on which text is drawn.
	/// </summary>
	public class RenderedPage
	{
        #region Private Fields

        private FormattedText renderedText;
        /// <summary>
        /// Defaults to 96, but every constructor overwrites it with its dpi argument, which all
        /// unit conversions on this page then use.
        /// </summary>
        int dpi = 96;

        private List<RenderedTextLine> renderedLines = new List<RenderedTextLine>();

        private bool wasChanged = false;
        /// <summary>
        /// Stays -1 until the page's position is assigned through Index.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// Both part indexes start at -1 for "no range assigned"; this class only stores them.
        /// </summary>
        private int startPartIndex = -1;
        private int endPartIndex = -1;

        private List<RenderedPart> headerParts = new List<RenderedPart>();
        private List<RenderedPart> footerParts = new List<RenderedPart>();

        /// <summary>
        /// Null when the page was built from raw sizes or rectangles rather than from a
        /// DefinitionPage.
        /// </summary>
        private DefinitionPage? page;
        /// <summary>
        /// boundsPx and innerBoundsPx are in pixels, while bounds and innerBounds are in the page's
        /// unit and are filled only by the DefinitionPage constructor.
        /// </summary>
        private RectangleF boundsPx;
        private RectangleF innerBoundsPx;

        private RectangleF bounds;
        private RectangleF innerBounds;

        private LengthUnit unit;

        private RenderedPageSection? header;
        private RenderedPageSection? footer;

        #endregion

        #region Public Properties

        public FormattedText RenderedText => renderedText;

        public int Dpi => dpi;

        public bool WasChanged
        {
            get => wasChanged;
            set => wasChanged = value;
        }

        /// <summary>
        /// The 0-based index of the page in the calculated pages.
        /// </summary>
        public int Index
        {
            get => index;
            set => index = value;
        }

        public List<RenderedTextLine> RenderedLines
        {
            get => renderedLines;
            set => renderedLines = value;
        }

        public int StartPartIndex
        {
            get => startPartIndex;
            set => startPartIndex = value;
        }

        public int EndPartIndex
        {
            get => endPartIndex;
            set => endPartIndex = value;
        }

        public int LinesCount => renderedLines.Count;

        /// <summary>
        /// Returns null instead of throwing when the line list is null or empty, so
        /// RenderedTextCache.LastRenderedLine can pass the result straight on.
        /// </summary>
        public RenderedTextLine? LastRenderedLine
        {
            get
            {
                if (renderedLines == null || renderedLines.Count == 0)
                {
                    return null;
                }
                return renderedLines[renderedLines.Count - 1];
            }
        }

        public DefinitionPage? Page
        {
            get => page;
            set => page = value;
        }

        public RectangleF BoundsPx
        {
            get => boundsPx;
            set => boundsPx = value;
        }

        public RectangleF InnerBoundsPx
        {
            get => innerBoundsPx;
            set => innerBoundsPx = value;
        }

        public RectangleF Bounds
        {
            get => bounds;
            set => bounds = value;
        }

        public RectangleF InnerBounds
        {
            get => innerBounds;
            set => innerBounds = value;
        }

        public LengthUnit Unit
        {
            get => unit;
            set => unit = value;
        }

        public bool WasPageBreak { get; set; }

        public List<RenderedPart> HeaderParts
        {
            get => headerParts;
            set => headerParts = value;
        }

        public RenderedPageSection? Header
        {
            get => header;
            set => header = value;
        }

        public List<RenderedPart> FooterParts
        {
            get => footerParts;
            set => footerParts = value;
        }

        public RenderedPageSection? Footer
        {
            get => footer;
            set => footer = value;
        }
        #endregion

        /// <summary>
        /// Width and height are converted from the DefinitionPage's own unit, but offsetX and
        /// offsetY are used unconverted in both the unit-based and the pixel rectangles.
        /// </summary>
        public RenderedPage(FormattedText renderedText, DefinitionPage basePage, float offsetX, float offsetY, LengthUnit unit, int dpi)
		{
			this.renderedText = renderedText;
            this.dpi = dpi;
            this.unit = unit;

			page = basePage;

			bounds = new RectangleF(
				offsetX,
                offsetY,
				page.Unit.ConvertTo(unit, basePage.Size.Width, dpi),
                page.Unit.ConvertTo(unit, basePage.Size.Height, dpi)
			);

			// The inner origin moves by the left and top margins, and the size shrinks by the
			// Horizontal and Vertical margin values. Example in millimetres: a 210 x 297 page at
			// (0, 0) with Left 10, Top 15, Horizontal 20 and Vertical 30 gives inner bounds (10,
			// 15, 190, 267).
			innerBounds = new RectangleF(
                bounds.X + page.Unit.ConvertTo(unit, basePage.Margins.Left, dpi),
                bounds.Y + page.Unit.ConvertTo(unit, basePage.Margins.Top, dpi),
				bounds.Width - page.Unit.ConvertTo(unit, basePage.Margins.Horizontal, dpi),
                bounds.Height - page.Unit.ConvertTo(unit, basePage.Margins.Vertical, dpi)
			);

            // The same two rectangles again, converted to pixels at this page's dpi.
            boundsPx = new RectangleF(
                    offsetX,
                    offsetY,
                    page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Size.Width, dpi),
                    page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Size.Height, dpi)
            );

            innerBoundsPx = new RectangleF(
                boundsPx.X + page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Left, dpi),
                boundsPx.Y + page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Top, dpi),
                boundsPx.Width - page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Horizontal, dpi),
                boundsPx.Height - page.Unit.ConvertTo(LengthUnit.Pixel, basePage.Margins.Vertical, dpi)
            );
		}

		/// <summary>
		/// Builds a margin-free page at the origin whose inner pixel bounds equal its outer ones.
		/// </summary>
		public RenderedPage(FormattedText renderedText, float width, float height, LengthUnit unit, int dpi)
		{
			this.renderedText = renderedText;
			this.dpi = dpi;
			this.unit = unit;

			boundsPx = new RectangleF(
				0, 0,
				width,
                height
			);

            innerBoundsPx = boundsPx;
        }

		/// <summary>
		/// Like the size-only constructor, but placed at (x, y).
		/// </summary>
		public RenderedPage(FormattedText renderedText, float x, float y, float width, float height, LengthUnit unit, int dpi)
        {
            this.renderedText = renderedText;
            this.dpi = dpi;
            this.unit = unit;

            boundsPx = new RectangleF(
                x, y,
                width,
                height
            );

            innerBoundsPx = boundsPx;
        }

        public RenderedPage(FormattedText renderedText, RectangleF bounds, LengthUnit unit, int dpi)
        {
            this.renderedText = renderedText;
            this.dpi = dpi;
            this.unit = unit;

            boundsPx = bounds;

            innerBoundsPx = boundsPx;
        }

        /// <summary>
        /// Converts the other page's pixel bounds from that page's unit into the given unit and
        /// copies its page-break flag. Lines, header, footer, part indexes and margin data are not
        /// carried over.
        /// </summary>
        public RenderedPage(FormattedText renderedText, RenderedPage page, LengthUnit unit, int dpi)
        {
            this.renderedText = renderedText;
            this.dpi = dpi;
            this.unit = unit;

			this.boundsPx = page.Unit.ConvertTo(unit, page.boundsPx, dpi);
            this.innerBoundsPx = page.Unit.ConvertTo(unit, boundsPx, dpi);

			this.WasPageBreak = page.WasPageBreak;
		}

        /// <summary>
        /// Moves the pixel rectangles and the header and footer bounds by the same offset and
        /// leaves the unit-based Bounds, InnerBounds and the parts where they are. Header and
        /// Footer must both be set first, or dereferencing them throws NullReferenceException.
        /// </summary>
        public void Offset(PointF offset)
        {
            boundsPx = boundsPx.OffsetRectangle(offset);
            innerBoundsPx = innerBoundsPx.OffsetRectangle(offset);

            header!.Bounds = header!.Bounds.OffsetRectangle(offset);
            footer!.Bounds = footer!.Bounds.OffsetRectangle(offset);
        }

        /// <summary>
        /// This is a deferred iterator over the live lists, so adding or removing lines or parts
        /// while enumerating throws InvalidOperationException.
        /// </summary>
        public IEnumerable<RenderedPart> SelectParts()
        {
            foreach (RenderedTextLine line in renderedLines)
            {
                foreach (RenderedPart renderedPart in line.RenderedParts)
                {
                    yield return renderedPart;
                }
            }
        }
    }
}
