/*
 * Wraps a header or footer PageSection as an ITextObject placed on a rendered page and keeps its
 * rectangle and dpi. Text reads and writes go straight to the PageSection, while the bounds are
 * held here and moved by RenderedPage.Offset.
 */
using GarreTix.Common.Geometry;
using System.Drawing;

namespace GarreTix.Common.TextRendering
{
    public class RenderedPageSection : ITextObject
    {
        private int dpi;
        private PageSection pageSection;
        private RectangleF bounds;

        public FormattedText Text
        {
            get => pageSection.Text;
            set => pageSection.Text = value;
        }

        public PageSection PageSection
        {
            get => pageSection;
            set => pageSection = value;
        }

        public RectangleF Bounds
        {
            get => bounds;
            set => bounds = value;
        }

        /// <summary>
        /// The getter converts the stored bounds from LengthUnit.Milimeter to LengthUnit.Pixel, and
        /// the setter converts the value from Pixel to Milimeter before storing it, both at the
        /// section's dpi.
        /// </summary>
        public RectangleF BoundsInMM
        {
            get => LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, bounds, dpi);
            set => bounds = LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, value, dpi);
        }

        private FormattedText text = new FormattedText();

        public RenderedPageSection(PageSection pageSection, RectangleF bounds, int dpi)
        {
            this.dpi = dpi;
            this.pageSection = pageSection;
            this.bounds = bounds;

            text = FormattedText.Copy(text);
            text.Renderings = new List<RenderedTextCache>();
        }

        /// <summary>
        /// Always returns null, so the section offers no edit action for any rendering or
        /// navigation.
        /// </summary>
        public EditAction? GetNewEditAction(RenderedTextCache rendering, EditActionNavigation navigation)
        {
            return null;
        }

        public RectangleF GetOuterBounds(RenderedTextCache rendering)
        {
            return bounds;
        }

        /// <summary>
        /// Returns the stored bounds unchanged; neither this dpi argument nor the rendering passed
        /// to GetOuterBounds changes the result.
        /// </summary>
        public RectangleF GetBoundsInPx(int dpi)
        {
            return bounds;
        }
    }
}
