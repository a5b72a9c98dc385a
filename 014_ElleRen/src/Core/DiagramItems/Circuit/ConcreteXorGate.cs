/*
 * Draws an XOR gate. It has optional input stubs on the left, an extra back curve offset to the
 * left, the OR-shaped body over the full bounds, and an optional output stub on the right. Each
 * stub appears only when no ConcreteWire ends at this item (inputs) or starts from it (output),
 * judged from Relationships. The outline is the bounding rectangle, and nothing extra is
 * persisted.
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
    public class ConcreteXorGate : ConcreteLabeledElement<XorGate>, ICircuitDiagramItem
    {

        protected ConcreteXorGate()
        { }

        public ConcreteXorGate(XorGate item)
            : base(item)
        { }

        public ConcreteXorGate(XorGate item, RectangleF bounds)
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

            float left = bounds.Left;
            float top = bounds.Top;
            float height = bounds.Height;
            float midY = top + height / 2;

            // Left input lead if unconnected
            if (this.Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // The stubs sit at a third and two thirds of the height, 16.5 and 33 for a height
                // of 50, and are a fixed 10 units long.
                float y1 = top + height * 0.33f;
                float y2 = top + height * 0.66f;

                drawer.DrawLine(
                    style,
                    new PointF(left - 10, y1),
                    new PointF(left, y1)
                );
                drawer.DrawLine(
                    style,
                    new PointF(left - 10, y2),
                    new PointF(left, y2)
                );
            }

            // The back curve is shifted left by 12% of the height, 6 units for a height of 50,
            // which gives the second input curve.
            float extra = height * 0.12f;

            var orBodyB = new RectangleF(bounds.X - extra, bounds.Y, bounds.Width, bounds.Height);
            DrawingHelper.DrawBodyCurve(drawer, param, style, orBodyB);
            // With no bubble, the body uses the full bounds, unlike the narrowed XNOR body.
            DrawingHelper.DrawOrBody(drawer, param, style, bounds);

            // Right output lead if unconnected
            if (this.Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // The output stub runs from the right edge at midY out 10 units.
                drawer.DrawLine(
                    style,
                    new PointF(bounds.Right, midY),
                    new PointF(bounds.Right + 10, midY)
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

            // The outline is the bounding rectangle; the stubs are outside it.
            result.AddRectangle(this.Bounds);

            return result;
        }
    }

}
