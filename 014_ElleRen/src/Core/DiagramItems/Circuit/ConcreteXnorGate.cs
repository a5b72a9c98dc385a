/*
 * Draws an XNOR gate. It has optional input stubs on the left, an extra back curve offset to the
 * left of the OR-shaped body, a body narrowed to leave room, and a NOT bubble at the right edge
 * followed by an optional output stub. Stubs appear only when no ConcreteWire ends at this item
 * (inputs) or starts from it (output), judged from Relationships. The curve and body shapes come
 * from DrawingHelper; the outline is the bounding rectangle, and nothing extra is persisted.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using RelationshipCaps = ElleRen.Core.DiagramRendering.RelationshipCaps;
namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteXnorGate : ConcreteLabeledElement<XnorGate>, ICircuitDiagramItem
    {

        protected ConcreteXnorGate()
        { }

        public ConcreteXnorGate(XnorGate item)
            : base(item)
        { }

        public ConcreteXnorGate(XnorGate item, RectangleF bounds)
            : base(item, bounds)
        { }

        public override RectangleF GetDefaultBounds()
        {
            // A newly placed gate is a 50 by 50 square at the origin.
            return new RectangleF(0, 0, 50, 50);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // Nothing so far.
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);
            var bounds = this.Bounds;

            float oldLeft = bounds.Left;
            float top = bounds.Top;
            float height = bounds.Height;
            float midY = top + height / 2;
            // The bubble diameter is 20% of the height, so 10 for a height of 50.
            float bubbleRadius = height * 0.2f;

            // Left input lead if unconnected
            if (this.Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // The stubs sit at a third and two thirds of the height, y 16.5 and 33 for a
                // height of 50. They are a fixed 10 units long and do not scale with the cap size.
                float y1 = top + height * 0.33f;
                float y2 = top + height * 0.66f;

                drawer.DrawLine(
                    style,
                    new PointF(oldLeft - 10, y1),
                    new PointF(oldLeft, y1)
                );
                drawer.DrawLine(
                    style,
                    new PointF(oldLeft - 10, y2),
                    new PointF(oldLeft, y2)
                );
            }

            // The back curve is shifted left by 12% of the height. For a height of 50, it is drawn
            // from a full-size rectangle starting 6 units left of the bounds.
            float extra = height * 0.12f;

            var orBodyB = new RectangleF(bounds.X - extra, bounds.Y, bounds.Width, bounds.Height);
            DrawingHelper.DrawBodyCurve(drawer, param, style, orBodyB);

            // The body is narrowed by the bubble diameter, so for a width of 50 it ends at x + 40
            // and the bubble fills the last 10.
            var orBodyRectB = new RectangleF(bounds.X, bounds.Y, bounds.Width - bubbleRadius, bounds.Height);
            DrawingHelper.DrawOrBody(drawer, param, style, orBodyRectB);

            // --- NOT bubble (this is what distinguishes XNOR) ---
            float cx = bounds.Right - bubbleRadius / 2;
            // The bubble is centered half a diameter in from the right edge, on midY. For bounds
            // 0,0,50,50 this gives a 10 by 10 square at (40, 20).
            var bubbleBounds = new RectangleF(
                cx - bubbleRadius / 2,
                midY - bubbleRadius / 2,
                bubbleRadius,
                bubbleRadius
            );

            // The fill is drawn before the border so the ring stays visible over the body.
            drawer.DrawEllipseBackground(style, bubbleBounds);
            drawer.DrawEllipseBorder(style, bubbleBounds);

            // Right output lead if unconnected
            if (this.Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // The output stub starts at the bubble's right side, which equals bounds.Right,
                // and extends 10 units.
                drawer.DrawLine(
                    style,
                    new PointF(bubbleBounds.Right, midY),
                    new PointF(bubbleBounds.Right + 10, midY)
                );
            }

            this.DrawName(drawer, param);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            // Nothing needed yet.
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            var result = new System.Drawing.Drawing2D.GraphicsPath();

            // The outline is the bounding rectangle; the stubs outside it are excluded.
            result.AddRectangle(this.Bounds);

            return result;
        }
    }

}
