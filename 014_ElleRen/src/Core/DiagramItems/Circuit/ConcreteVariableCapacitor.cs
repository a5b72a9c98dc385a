/*
 * Draws a variable capacitor. It has the same centered pair of plates with short leads, crossed by
 * a corner-to-corner diagonal that carries an arrow cap drawn by RelationshipCaps.DrawArrow. The
 * geometry scales with the bounds, and the arrow size also follows the style's cap size. The
 * outline is the full bounding rectangle, and nothing extra is persisted.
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
    public class ConcreteVariableCapacitor : ConcreteLabeledElement<VariableCapacitor>, ICircuitDiagramItem
    {

        protected ConcreteVariableCapacitor()
        { }

        public ConcreteVariableCapacitor(VariableCapacitor item)
            : base(item)
        { }

        public ConcreteVariableCapacitor(VariableCapacitor item, RectangleF bounds)
            : base(item, bounds)
        { }

        public override RectangleF GetDefaultBounds()
        {
            // A newly placed symbol is a 50 by 50 square at the origin.
            return new RectangleF(0, 0, 50, 50);
        }

        /// <summary>
        /// Empty, as are both reading methods below, because this class declares no fields of its
        /// own.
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
            // The plates are 15% of the width apart around the center: 21.25 and 28.75 for a width
            // of 50 at x 0.
            float gap = bounds.Width * 0.15f;
            float leftX = bounds.Left + bounds.Width / 2 - gap / 2;
            float rightX = bounds.Left + bounds.Width / 2 + gap / 2;

            // Left line
            drawer.DrawLine(style,
                new PointF(bounds.Left, midY),
                new PointF(leftX, midY)
            );

            // Right line
            drawer.DrawLine(style,
                new PointF(rightX, midY),
                new PointF(bounds.Right, midY)
            );

            // Left plate
            drawer.DrawLine(style,
                new PointF(leftX, bounds.Top),
                new PointF(leftX, bounds.Bottom)
            );

            // Right plate
            drawer.DrawLine(style,
                new PointF(rightX, bounds.Top),
                new PointF(rightX, bounds.Bottom)
            );

            // Diagonal line
            var bl = new PointF(bounds.Left, bounds.Bottom);
            var tr = new PointF(bounds.Right, bounds.Top);

            // The diagonal runs bottom-left to top-right across both plates.
            drawer.DrawLine(style, bl, tr);

            // The arrow is placed on a line from the top-right to the bottom-left corner. Its size
            // is CapSize times Height/80, which is 0.625 cap sizes for a height of 50, so it grows
            // with the symbol.
            RelationshipCaps.DrawArrow(drawer, param, style,
                new GarreTix.Common.Geometry.Line(
                    tr,
                    bl),
                0f,
                style.CapSize * (bounds.Height / 80),
                25
            );

            // The label is drawn last, over the symbol.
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

            // The outline is the bounding rectangle.
            result.AddRectangle(this.Bounds);

            return result;
        }
    }

}
