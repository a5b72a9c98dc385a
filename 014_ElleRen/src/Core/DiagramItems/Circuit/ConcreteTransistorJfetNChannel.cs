/*
 * Draws an n-channel JFET symbol inside an outline circle. A vertical bar sits one third across.
 * One lead leaves the bar's upper part, goes right and exits through the top. Another lead enters
 * from the left at five eighths of the height, crosses the bar, turns down and exits through the
 * bottom, with a filled triangle on it. Leads are drawn whatever wires are attached, since
 * Relationships are not checked. Hit testing uses an ellipse over the bounds, and save and load
 * add no details.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteTransistorJfetNChannel : ConcreteLabeledElement<TransistorJfetNChannel>, ICircuitDiagramItem
    {
        protected ConcreteTransistorJfetNChannel() { }
        public ConcreteTransistorJfetNChannel(TransistorJfetNChannel item) : base(item)
        {
        }
        public ConcreteTransistorJfetNChannel(TransistorJfetNChannel item, System.Drawing.RectangleF bounds) : base(item, bounds)
        { }

        #region IConcreteLabeledElement Members

        /// <summary>
        /// Default size is 50 by 50, which makes the outline a circle.
        /// </summary>
        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            return new System.Drawing.RectangleF(0F, 0F, 50F, 50F);
        }

        #endregion

        #region IConcreteCanvasElement Members

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        #endregion

        #region ConcreteElement Members

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF b = Bounds;
            // Sets how far the leads extend past the bounds, which is 10 at CapSize 1.
            float wiresHeight = 10 * style.CapSize;
            float leftVLineX = b.X + b.Width / 3f;
            // With default bounds the bar sits at x about 16.67 and runs from y 12.5 to 37.5. The
            // drain lead is at y 18.75 and the swan lead at 31.25.
            float centerY = b.Y + b.Height / 4f;
            float bottomY = b.Y + b.Height / 4f * 3f;
            float drainY = b.Y + b.Height / 8f * 3f;
            float swanY = b.Y + b.Height / 8f * 5f;
            // Both leads turn vertically at rightX (about 33.33) and end wiresHeight beyond the
            // bounds, at y -10 and 60 with defaults. The triangle sits on the swan lead between
            // the bar and x about 8.33, scaled by CapSize times Height / 120, about 0.42 at
            // default size.
            float rightX = b.X + b.Width / 3f * 2f;

            // Short, vertical line
            drawer.DrawLine(style,
                new System.Drawing.PointF(leftVLineX, centerY),
                new System.Drawing.PointF(leftVLineX, bottomY));

            // Drain lead
            drawer.DrawLines(style, new List<System.Drawing.PointF>
            {
                new System.Drawing.PointF(leftVLineX, drainY),
                new System.Drawing.PointF(rightX, drainY),
                new System.Drawing.PointF(rightX, b.Y - wiresHeight)
            });

            // Swan lead
            drawer.DrawLines(style, new List<System.Drawing.PointF>
            {
                new System.Drawing.PointF(b.X - wiresHeight, swanY),
                new System.Drawing.PointF(rightX, swanY),
                new System.Drawing.PointF(rightX, b.Bottom + wiresHeight)
            });

            // Arrow line
            RelationshipCaps.DrawFilledTriangle(drawer, param, style,
                new Line(
                    new PointF(leftVLineX, swanY),
                    new PointF(b.X + b.Width / 6f, swanY)),
                0, style.CapSize * (b.Height / 120f), 25);

            // Main ellipse
            drawer.DrawEllipseBorder(style, b);

            // The circle is drawn after the inner lines and only as a border, so no fill covers
            // them. The name is drawn last.
            this.DrawName(drawer, param);
        }

        #endregion

        #region ISimXmlLoadable Members

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        #endregion

        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        /// <summary>
        /// The outline is the ellipse, so the lead ends stick out wiresHeight beyond it.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            System.Drawing.Drawing2D.GraphicsPath outlinePath = new System.Drawing.Drawing2D.GraphicsPath();
            outlinePath.AddEllipse(this.Bounds);
            return outlinePath;
        }
    }
}
