/*
 * Draws a note-shaped box with a folded top-right corner that shows the model element's detail
 * string, with stereotypes above it. The layout stacks stereotypes from the top and gives the rest
 * of the box to the name area. The auto-size measures the detail string within a width limit and
 * adds padding. The element exposes no navigable fields, so both field lookups return null, and it
 * persists no extra details.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// This class is the concrete implementation of the abstract class UmlElementDetail
    /// </summary>
    [Serializable]
    public class ConcreteUmlElementDetail : ConcreteEntity<UmlElementDetail>, IUmlComment
    {
        /// <summary>
		/// The default constructor. For use by Serializers. 
		/// Do not use to create this class in code.
		/// </summary>
		protected ConcreteUmlElementDetail() : base()
		{
		}

        /// <summary>
        /// Used by Drag and Drop and the Toolbox to create this item in the diagram.
        /// </summary>
        /// <param name="umlComment">The UML element detail defined in the project file</param>
        public ConcreteUmlElementDetail(UmlElementDetail umlComment)
            : base(umlComment)
        {
        }

        public ConcreteUmlElementDetail(UmlElementDetail umlComment, RectangleF bounds) : base(umlComment, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            // New items start at (50, 50) with a 140x100 size.
            return new RectangleF(50, 50, 140, 100);
        }

        /// <summary>
		/// Draws element using specified parameters
		/// </summary>
		/// <param name="drawer">Highlevel drawing object</param>
		/// <param name="param">Parameters for drawing this element</param>
		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
            var bounds = Bounds;

            // Returns before drawing anything when the box has zero width or height.
            if(bounds.Width == 0 || bounds.Height == 0)
                return;

            var style = param.GetStyle(Style);

            // The fold scales with the style's CapSize; a CapSize of 1.5 gives a 15-unit corner.
            float capWidth = 10 * style.CapSize;

            // The outer shape is the rectangle with its top-right corner cut diagonally by
            // capWidth. It ends by repeating the first point.
            PointF[] outer = new PointF[]
			                 {
			                 	new PointF(bounds.X, bounds.Y),
			                 	new PointF(bounds.Right - capWidth, bounds.Y),
			                 	new PointF(bounds.Right, bounds.Y + capWidth),
			                 	new PointF(bounds.Right, bounds.Bottom),
			                 	new PointF(bounds.X, bounds.Bottom),
			                 	new PointF(bounds.X, bounds.Y)
			                 };
            // This triangle is the folded flap, filling the square between the cut edge and the
            // corner.
            PointF[] inner = new PointF[]
			                 {
			                 	new PointF(bounds.Right - capWidth, bounds.Y),
			                 	new PointF(bounds.Right, bounds.Y + capWidth),
			                 	new PointF(bounds.Right - capWidth, bounds.Y + capWidth),
			                 	new PointF(bounds.Right - capWidth, bounds.Y)
			                 };
			
			var capBounds = new RectangleF(bounds.Right - capWidth, bounds.Y, capWidth, capWidth);

			// The outer shadow, background and border are drawn first, then the flap. This order
			// lets the flap cover the outer border at the corner.
			drawer.DrawPolygonShadow(style, outer, bounds);
            drawer.DrawPolygonBackground(style, outer, bounds);
			drawer.DrawPolygonBorder(style, outer, bounds);

			drawer.DrawPolygonBackground(style, inner, capBounds);
			drawer.DrawPolygonBorder(style, inner, capBounds);


			// The text goes in the style's inner bounds of the whole box, not in the NameBounds
			// set by the layout.
			var nameBounds = style.GetInnerBounds(bounds);
			DrawStereotypes(drawer, param, false);

			string drawnString = ModelElement.GetDetailString();
			drawer.DrawString(drawnString, style.TextStyle, nameBounds);
			
			// The highlight appears only when highlighting is on, this element is the highlighted
			// one and the highlighted part is the Comment. It covers the whole box.
			if ( drawer.HighlightEnabled && drawer.HighlightElement == this && drawer.HighlightPartType == PartType.Comment)
				drawer.DrawTextHighlight(style.TextStyle, drawnString, bounds, 0);
		}

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            return null;
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

        public override DiagramNavigableField GetDefaultField()
        {
            return null;
        }

        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            var bounds = Bounds;

            // A maxWidth of 0 means a 300-unit wrap width.
            float currentWidth = maxWidth == 0 ? 300 : maxWidth;

            float calcNameWidth = 60f;
            float calcDetailWidth = 0;
            float calcDetailHeight = 0;

            var detailSize = drawer.MeasureOtherString(Style, ModelElement.GetDetailString(), currentWidth);
            // The width is the larger of 60 and the measured detail width + 5, rounded up after
            // the horizontal padding is added. Example: a 120x30 detail with padding 10 and 10
            // gives 135x40.
            calcDetailWidth = detailSize.Width + 5;

            if (calcDetailWidth > calcNameWidth)
                calcNameWidth = calcDetailWidth;

            calcDetailHeight += detailSize.Height;

            // The current X and Y are kept; only the size is computed.
            return new RectangleF(
                bounds.X, 
                bounds.Y,
                (int)Math.Ceiling(calcNameWidth + Style.Padding.Horizontal),
                (float)(int)Math.Ceiling(calcDetailHeight + Style.Padding.Vertical)
            );
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            var bounds = Bounds;

            var yposForStuffShowHide = bounds.Y;
            // Stereotypes are laid out from the top edge, and yposForStuffShowHide is advanced
            // below them.
            CalculateStereotypesLayout(drawer, bounds, ref yposForStuffShowHide);

            // The name area fills everything from below the stereotypes to the bottom edge. The
            // returned y is therefore always bounds.Bottom.
            var nameItemBounds = new RectangleF(bounds.Left, yposForStuffShowHide, bounds.Width, bounds.Bottom - yposForStuffShowHide);
            NameBounds = nameItemBounds;
            yposForStuffShowHide += nameItemBounds.Height;

            // Records the layout hash and clears the invalidation flag after the layout is
            // computed.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
            return new LayoutCalculationInfo(yposForStuffShowHide);
        }

        protected override GraphicsPath GetElementOutlinePath()
        {
            var bounds = this.Bounds;

            // The hit outline uses a fixed 10-unit corner cut, so it matches the drawn shape
            // exactly only when CapSize is 1.
            PointF[] outer = new PointF[]
			                 {
			                 	new PointF(bounds.X, bounds.Y),
			                 	new PointF(bounds.Right - 10, bounds.Y),
			                 	new PointF(bounds.Right, bounds.Y + 10),
			                 	new PointF(bounds.Right, bounds.Bottom),
			                 	new PointF(bounds.X, bounds.Bottom),
			                 	new PointF(bounds.X, bounds.Y)
			                 };

            var path = new GraphicsPath();
            path.AddPolygon(outer);
            return path;
        }
    }
}
