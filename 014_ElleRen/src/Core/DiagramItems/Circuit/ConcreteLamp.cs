/*
 * Draws a lamp as a filled ellipse over its bounds with an X across it, plus terminal stubs at
 * mid-height on the left and right while that side has no wire. The left stub depends on wires
 * ending at this element and the right stub on wires starting from it, both found by scanning
 * Relationships. The outline path is the ellipse alone, so the stubs are not part of it. No
 * lamp-specific properties are saved or loaded.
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
    public class ConcreteLamp : ConcreteLabeledElement<Lamp>, ICircuitDiagramItem
    {
        protected ConcreteLamp() { }

        public ConcreteLamp(Lamp item)
            : base(item)
        {
        }

        public ConcreteLamp(Lamp item, RectangleF bounds)
            : base(item, bounds)
        {
        }
        // Lamp is rendered as a circle with an X cross drawn inside.

        #region Design
        public override RectangleF GetDefaultBounds()
        {
            // Square 50 by 50 default, so the ellipse is a circle.
            return new RectangleF(0, 0, 50, 50);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        #endregion

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var bounds = Bounds;

            // outer circle
            drawer.DrawEllipseBackground(style, bounds);
            drawer.DrawEllipseBorder(style, bounds);

            // center
            float cx = bounds.X + bounds.Width * 0.5f;
            float cy = bounds.Y + bounds.Height * 0.5f;
            // The radius comes from the smaller side, so on a non-square box the ends of the X lie
            // on a circle inside the ellipse rather than on the ellipse itself.
            float radius = Math.Min(bounds.Width, bounds.Height) * 0.5f;

            // compute diagonal endpoints (45°, 225°, 135° and 315°)
            PointF p1 = new PointF(cx + (float)(Math.Cos(Math.PI * 0.25) * radius), cy + (float)(Math.Sin(Math.PI * 0.25) * radius));
            PointF p2 = new PointF(cx + (float)(Math.Cos(Math.PI * 1.25) * radius), cy + (float)(Math.Sin(Math.PI * 1.25) * radius));
            PointF p3 = new PointF(cx + (float)(Math.Cos(Math.PI * 0.75) * radius), cy + (float)(Math.Sin(Math.PI * 0.75) * radius));
            PointF p4 = new PointF(cx + (float)(Math.Cos(Math.PI * 1.75) * radius), cy + (float)(Math.Sin(Math.PI * 1.75) * radius));

            // Each pair joins opposite points, so both lines pass through the centre.
            drawer.DrawLine(style, p1, p2);
            drawer.DrawLine(style, p3, p4);

            // draw connector stubs if not connected
            float midY = cy;
            // Stub length is a fixed 10 units and is not scaled by the style's CapSize.
            float capSize = 10f;
            var incoming = Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList();
            var outgoing = Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList();
            // A side's stub disappears as soon as at least one wire in that direction is attached.
            if (incoming.Count == 0)
            {
                drawer.DrawLine(style, new PointF(bounds.Left - capSize, midY), new PointF(bounds.Left, midY));
            }
            if (outgoing.Count == 0)
            {
                drawer.DrawLine(style, new PointF(bounds.Right, midY), new PointF(bounds.Right + capSize, midY));
            }

            DrawName(drawer, param);
        }

        #region Xml
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra properties
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
        protected override GraphicsPath GetElementOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(Bounds);
            return path;
        }

    }
}
