/*
 * Draws a PNP transistor symbol inside the item's bounds. A base lead runs into a vertical base
 * bar on the left quarter line, and two diagonals run from the base midpoint to an upper emitter
 * end and a lower collector end on the three-quarter line. Leads extend beyond the top and bottom,
 * a filled arrowhead sits on the emitter diagonal, and a circle encloses everything. Positions
 * scale with the bounds, while lead length and arrow size also follow the style's cap size.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Circuit
{
    [Serializable]
    public class ConcreteTransistorPnp : ConcreteLabeledElement<TransistorPnp>, ICircuitDiagramItem
    {

        /// <summary>
        /// Protected parameterless constructor; all setup is left to the base class's parameterless
        /// constructor.
        /// </summary>
        protected ConcreteTransistorPnp()
        { }

        public ConcreteTransistorPnp(TransistorPnp item)
            : base(item)
        { }

        public ConcreteTransistorPnp(TransistorPnp item, RectangleF bounds)
            : base(item, bounds)
        { }

        /// <summary>
        /// A newly placed symbol occupies a 50 by 50 square at the origin.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 50, 50);
        }

        /// <summary>
        /// Left empty, like the two reading methods below, because this class declares no fields of
        /// its own to write or read.
        /// </summary>
        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
            // Nothing so far.
        }

        protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
        {
            // The resolved style's CapSize drives both the lead length and the arrowhead size
            // below.
            var style = param.GetStyle(this.Style);
            var bounds = this.Bounds;

            // Leads reach 10 cap sizes outside the bounds, so with a cap size of 1 the base lead
            // starts 10 units left of the circle.
            float shaftOffset = (float)(10 * style.CapSize);
            // For 50 by 50 bounds at the origin, the base bar is at x 12.5 and the emitter and
            // collector column at 37.5. The bar runs from y 12.5 to 37.5 and the base sits at y
            // 25. The emitter end is at y 8.33 and the collector end at about 41.67.
            float midX = bounds.X + (bounds.Width / 4);
            float midXEmitter = bounds.X + (bounds.Width / 4 * 3);
            float topY = bounds.Y + bounds.Height / 4;
            float botY = bounds.Y + bounds.Height / 4 * 3;
            float midY = bounds.Y + bounds.Height / 2;
            float botYEmitter = bounds.Y + bounds.Height / 6;
            float rightY = (bounds.Y + bounds.Height) - (bounds.Height / 6);

            // Left base line
            drawer.DrawLine(style, new PointF(bounds.Left - shaftOffset, midY), new PointF(midX, midY));

            // Vertical base
            drawer.DrawLine(style, new PointF(midX, topY), new PointF(midX, botY));

            // Base -> emitter diagonal
            drawer.DrawLine(style, new PointF(midX, midY), new PointF(midXEmitter, botYEmitter));

            // Emitter line
            drawer.DrawLine(style, new PointF(midXEmitter, botYEmitter), new PointF(midXEmitter, bounds.Top - shaftOffset));

            // Emitter arrow
            DiagramRendering.RelationshipCaps.DrawFilledTriangle(drawer, param, style,
                new GarreTix.Common.Geometry.Line(new PointF(midX, midY), new PointF(midXEmitter, botYEmitter)),
                0,
                style.CapSize * (bounds.Height / 120),25
            );

            // Base -> collector diagonal
            drawer.DrawLine(style, new PointF(midX, midY), new PointF(midXEmitter, rightY));
            // Right collector line
            drawer.DrawLine(style, new PointF(midXEmitter, rightY), new PointF(midXEmitter, bounds.Bottom + shaftOffset));

            // The circle is drawn after the lines so that its border paints over their ends.
            drawer.DrawEllipseBorder(style, bounds);

            // The label is drawn last so it is painted on top of the symbol.
            this.DrawName(drawer, param);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // Nothing needed yet.
        }

        /// <summary>
        /// The outline is the same ellipse as the drawn border, so it follows the circle and not
        /// the square corners; the leads outside the bounds are not part of it.
        /// </summary>
        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            var result = new System.Drawing.Drawing2D.GraphicsPath();

            result.AddEllipse(this.Bounds);

            return result;
        }
    }
}
