/*
 * Draws a trimmer capacitor. Two short horizontal leads meet a pair of vertical plates centered in
 * the bounds, a diagonal stroke runs from the bottom-left to the top-right corner, and a short
 * tick crosses the diagonal's upper end. Every size comes from the bounds, so the symbol scales
 * with the item. The outline is the full bounding rectangle, and no extra data is saved or loaded.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;
using RelationshipCaps = ElleRen.Core.DiagramRendering.RelationshipCaps;
namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteTrimmerCapacitor : ConcreteLabeledElement<TrimmerCapacitor>, ICircuitDiagramItem
    {

        protected ConcreteTrimmerCapacitor()
        { }

        public ConcreteTrimmerCapacitor(TrimmerCapacitor item)
            : base(item)
        { }

        public ConcreteTrimmerCapacitor(TrimmerCapacitor item, RectangleF bounds)
            : base(item, bounds)
        { }

        /// <summary>
        /// A newly placed symbol is a 50 by 50 square at the origin.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 50, 50);
        }

        /// <summary>
        /// Empty, as are the two reading methods below, because this class declares no fields to
        /// persist.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            // Nothing so far.
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);
            var bounds = this.Bounds;

            float midY = bounds.Top + bounds.Height / 2;
            // The plates sit 15% of the width apart around the center. For a width of 50 at x 0,
            // the gap is 7.5 and the plates land at 21.25 and 28.75.
            float gap = bounds.Width * 0.15f;
            float leftX = bounds.Left + bounds.Width / 2 - gap / 2;
            float rightX = bounds.Left + bounds.Width / 2 + gap / 2;

            // Left line
            drawer.DrawLine(style,
                new PointF(bounds.Left, midY),
                new PointF(leftX, midY));

            // Right line
            drawer.DrawLine(style,
                new PointF(rightX, midY),
                new PointF(bounds.Right, midY));

            // Left plate
            drawer.DrawLine(style,
                new PointF(leftX, bounds.Top),
                new PointF(leftX, bounds.Bottom));

            // Right plate
            drawer.DrawLine(style,
                new PointF(rightX, bounds.Top),
                new PointF(rightX, bounds.Bottom));

            // Diagonal line
            var bl = new PointF(bounds.Left, bounds.Bottom);
            var tr = new PointF(bounds.Right, bounds.Top);

            // The diagonal spans the whole box corner to corner, crossing both plates and leads.
            drawer.DrawLine(style, bl, tr);

            // Compute slope perpendicular
            float dx = tr.X - bl.X;
            // (nx, ny) below is the diagonal's direction turned a quarter turn and normalized, so
            // the tick is perpendicular to it. For a 50 by 50 square, dx is 50, dy is -50 and len
            // is about 70.7, which gives roughly (0.707, 0.707).
            float dy = tr.Y - bl.Y;
            float len = (float)Math.Sqrt(dx * dx + dy * dy);

            // This guards the division: zero-size bounds give a zero-length diagonal, and then no
            // tick is drawn.
            if (len > 0)
            {
                float nx = -dy / len;
                float ny = dx / len;
                // The tick is 20% of the height long and centered on the diagonal's top-right end
                // point. For a height of 50, that is 10 units, reaching 5 each way.
                float lineLen = bounds.Height * 0.2f;
                var mid = new PointF(tr.X, tr.Y);
                var topPerp = new PointF(mid.X + nx * (lineLen / 2), mid.Y + ny * (lineLen / 2));
                var botPerp = new PointF(mid.X - nx * (lineLen / 2), mid.Y - ny * (lineLen / 2));
                drawer.DrawLine(style, topPerp, botPerp);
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

            // The outline is the plain bounding rectangle.
            result.AddRectangle(this.Bounds);

            return result;
        }
    }

}
