/*
 * Draws a Zener diode. A filled triangle has its tip short of the right edge, a bent cathode bar
 * sits at that tip, and lead stubs depend on attached wires. With no incoming ConcreteWire, two
 * left stubs are drawn; with no outgoing ConcreteWire, the right lead extends past the bounds,
 * otherwise it ends at the right edge. The outline is the bounding rectangle, and nothing extra is
 * saved or loaded.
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
    public class ConcreteZenerDiode : ConcreteLabeledElement<ZenerDiode>, ICircuitDiagramItem
    {

        protected ConcreteZenerDiode()
        { }

        public ConcreteZenerDiode(ZenerDiode item)
            : base(item)
        { }

        public ConcreteZenerDiode(ZenerDiode item, RectangleF bounds)
            : base(item, bounds)
        { }

        public override RectangleF GetDefaultBounds()
        {
            // The default size is wider than tall: 60 by 50.
            return new RectangleF(0, 0, 60, 50);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            // Nothing so far.
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);
            var bounds = this.Bounds;

            var midY = bounds.Top + bounds.Height / 2;
            // Lead stubs are 10 cap sizes long.
            var shaftOffset = 10 * style.CapSize;
            var cathodeWidth = bounds.Width * 0.2f;
            // The triangle tip and the cathode bar sit at 80% of the width. For the default 60 at
            // the origin, the cathode width is 12 and bodyRight is 48.
            var bodyRight = bounds.Right - cathodeWidth;
            // --- triangle for diode body ---
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            // The triangle runs down the left edge, then to the tip at bodyRight on midY;
            // CloseFigure adds the slanted top side.
            path.StartFigure();
            path.AddLine(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
            path.AddLine(bounds.Left, bounds.Bottom, bodyRight, midY);
            path.CloseFigure();

            // Shadow, then fill, then border, each painted over the last.
            drawer.DrawPathShadow(style, path, bounds);
            drawer.DrawPathBackground(style, path, bounds);
            drawer.DrawPathBorder(style, path, bounds);

            // Cathode bar (vertical with slanted wings)
            var pts = new PointF[]
            {
        new PointF(bounds.Right, bounds.Top),
        new PointF(bodyRight, bounds.Top),
        new PointF(bodyRight, bounds.Bottom),
        new PointF(bodyRight - cathodeWidth, bounds.Bottom)
            };

            // Three segments give the bent bar: the top arm from the right edge to bodyRight, the
            // vertical bar, and the bottom arm extending left. For the default size, that is x 60
            // to 48, then the bar at 48, then 48 to 36.
            drawer.DrawLines(style, pts);

            // Conditional leads
            // Left lead
            if (this.Relationships.Where(x => x.ToItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // Reached only without an incoming wire; the stubs sit at y 16.5 and 33 for a
                // height of 50.
                var leftLeadY1 = bounds.Top + bounds.Height * 0.33f;
                var leftLeadY2 = bounds.Top + bounds.Height * 0.66f;

                drawer.DrawLine(style,
                    new PointF(bounds.Left - shaftOffset, leftLeadY1),
                    new PointF(bounds.Left, leftLeadY1)
                );
                drawer.DrawLine(style,
                    new PointF(bounds.Left - shaftOffset, leftLeadY2),
                    new PointF(bounds.Left, leftLeadY2)
                );
            }

            // Right lead
            if (this.Relationships.Where(x => x.FromItem == this && x is ConcreteWire).ToList().Count == 0)
            {
                // No outgoing wire, so the lead runs from the tip through the cathode area to the
                // stub length beyond the right edge.
                drawer.DrawLine(style,
                    new PointF(bodyRight, midY),
                    new PointF(bounds.Right + shaftOffset, midY)
                );
            }
            else
            {
                // Connected from the right as a wire end cap
                drawer.DrawLine(style,
                    new PointF(bodyRight, midY),
                    new PointF(bounds.Right, midY)
                );
            }

            // The label is drawn after the symbol and leads.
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
