/*
 * Draws a ground symbol: a vertical stem from the top centre down to 40 percent of the height,
 * then three horizontal lines of shrinking width below it. The outline path encloses the lines in
 * a rectangle, adds the stem, and widens the result into a thin band around those edges. No
 * ground-specific properties are saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System.Xml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteGround : ConcreteLabeledElement<Ground>, ICircuitDiagramItem
    {
        protected ConcreteGround() { }

        public ConcreteGround(Ground item)
            : base(item)
        {
        }

        public ConcreteGround(Ground item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 50, 50);
        }

        #region Design
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }
        #endregion

        #region Xml
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra properties
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }
        #endregion

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            float centerX = bounds.Left + bounds.Width / 2f;
            PointF top = new PointF(centerX, bounds.Top);
            float gndTop = bounds.Top + bounds.Height * 0.4f;
            PointF connectionPoint = new PointF(centerX, gndTop);
            drawer.DrawLine(style, top, connectionPoint);

            float wide = bounds.Width * 0.9f;
            float middle = bounds.Width * 0.6f;
            float narrow = bounds.Width * 0.3f;
            // The lower 60 percent is split into three steps, but lines are drawn only at y0, y1
            // and y2, so the last step below y2 stays empty. For a 50 by 50 box at the origin the
            // stem runs from y 0 to 20, and the lines sit at y 20, 30 and 40 with widths 45, 30
            // and 15, centred on x 25.
            float segmentHeight = (bounds.Height * 0.6f) / 3f;

            float y0 = gndTop;
            float y1 = y0 + segmentHeight;
            float y2 = y1 + segmentHeight;

            // Each line is centred on centerX, extending half its width to each side.
            drawer.DrawLine(style, new PointF(centerX - wide / 2f, y0), new PointF(centerX + wide / 2f, y0));
            drawer.DrawLine(style, new PointF(centerX - middle / 2f, y1), new PointF(centerX + middle / 2f, y1));
            drawer.DrawLine(style, new PointF(centerX - narrow / 2f, y2), new PointF(centerX + narrow / 2f, y2));

            DrawName(drawer, param);
        }


        // Outline path: rectangle around the ground lines plus the vertical stem
        protected override GraphicsPath GetElementOutlinePath()
        {
            var bounds = Bounds;
            float centerX = bounds.Left + bounds.Width / 2f;
            float gndTop = bounds.Top + bounds.Height * 0.4f;
            float wide = bounds.Width * 0.9f;

            GraphicsPath path = new GraphicsPath();
            // area of the ground lines as a rectangle (from connection point down to bottom)
            RectangleF wireRect = new RectangleF(centerX - wide / 2f, gndTop, wide, bounds.Bottom - gndTop);
            path.AddRectangle(wireRect);

            // stem for hit detection
            path.AddLine(centerX, bounds.Top, centerX, gndTop);

            // widen path to approximate line thickness used in drawing
            path.Widen(new Pen(Color.Black, 4f));
            // Widen has replaced the path with the region a 4-unit pen would cover when stroking
            // the rectangle and the stem, so the result is a band about 2 units to each side of
            // those lines rather than the filled rectangle.
            return path;
        }
    }
}
