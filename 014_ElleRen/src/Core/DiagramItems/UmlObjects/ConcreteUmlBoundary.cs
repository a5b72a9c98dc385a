/*
 * Draws a UML boundary symbol: a vertical bar on the left, a horizontal line to a circle on the
 * right, and the text fields stacked at the bottom. CalculateLayout places the name, stereotypes
 * and tagged values upward from the bottom edge and records the layout hash. GetDrawingBounds
 * subtracts their height to find the area for the figure, asking for a 3:2 rectangle within it.
 * The selection and hover highlights trace the figure path rather than the bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlBoundary : ConcreteEntity<UmlBoundary>
    {
        #region Constructors
        protected ConcreteUmlBoundary() { }

        public ConcreteUmlBoundary(UmlBoundary item) : base(item) { }

        public ConcreteUmlBoundary(UmlBoundary item, RectangleF bounds) : base(item, bounds) { }
        #endregion

        #region XML related
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }
        #endregion

        #region Drawing
        public override RectangleF GetDefaultBounds()
        {
            // The default size is 100x80.
            return new RectangleF(0, 0, 100, 80);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            var drawingBounds = GetDrawingBounds();

            var bp = new GraphicsPath();
            // The circle's diameter equals the drawing height, and it sits flush with the right
            // edge. In a 90x60 area it starts 60 left of the right edge.
            var ellipse = new RectangleF(drawingBounds.Right - drawingBounds.Height, drawingBounds.Y, drawingBounds.Height, drawingBounds.Height);
            // Each stroke is a separate closed figure, so the circle, the line and the bar are not
            // joined.
            bp.StartFigure();
            bp.AddEllipse(ellipse);
            bp.CloseFigure();
            bp.StartFigure();
            // The connector runs at mid-height from the left edge to the circle's left side.
            bp.AddLine(drawingBounds.X, drawingBounds.Y + drawingBounds.Height / 2, drawingBounds.Right - drawingBounds.Height, drawingBounds.Y + drawingBounds.Height / 2);
            bp.CloseFigure();
            bp.StartFigure();
            // The bar runs down the left edge for the full drawing height.
            bp.AddLine(drawingBounds.X, drawingBounds.Y, drawingBounds.X, drawingBounds.Bottom);
            bp.CloseFigure();

            if (param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, bp);
            if (param.IsHover)
                drawer.DrawPath(drawer.HoverPen, bp);

            // Only the circle is filled, while the border is stroked for the whole path.
            drawer.DrawEllipseBackground(Style, ellipse);
            drawer.DrawPathBorder(Style, bp, drawingBounds);

            DrawName(drawer, param);
            DrawStereotypes(drawer, param);
        }

        private RectangleF GetDrawingBounds()
        {
            // The space reserved for text is the name height plus any stereotype and tagged-value
            // fields that are shown.
            float tvSpace = NameBounds.Height;

            if (AreStereotypesDisplayed)
                tvSpace += Fields.AsParallel().Where(x => x.Field is StereotypeField).Sum(field => field.Bounds.Height);
            if (AreTaggedValuesDisplayed)
                tvSpace += Fields.AsParallel().Where(x => x.Field is TaggedValueField).Sum(field => field.Bounds.Height);

            // The figure area is the bounds minus the text height, passed to
            // MathUtils.GetRectangleWithRatio with a 3:2 size.
            return MathUtils.GetRectangleWithRatio(new SizeF(3, 2),new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height - tvSpace));
        }

        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // Old fields are cleared first so that a rebuild does not duplicate them.
            ClearFields();
            float fieldBottom = bounds.Bottom;

            // fieldBottom starts at the bottom edge and moves upward. For example, a 14-high name
            // with the bounds bottom at 180 occupies 166 to 180.
            float height = drawer.MeasureNameString(Style, GetDisplayedName(), bounds.Width).Height;
            fieldBottom -= height;
            NameBounds = new RectangleF(bounds.Left, fieldBottom, bounds.Width, height);

            // fieldBottom is passed by ref, so the stereotypes are placed above the name and the
            // tagged values above them.
            CalculateStereotypesLayout(drawer, bounds, ref fieldBottom);
            CalculateTaggedValues(drawer, bounds, ref fieldBottom);

            ConfirmFieldLayout();

            // Storing the hash and clearing the flag lets DrawElement skip the relayout until the
            // name, fields or flags change.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }
        #endregion

        #region XML related

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        #region Implements abstract methods
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion
    }
}
