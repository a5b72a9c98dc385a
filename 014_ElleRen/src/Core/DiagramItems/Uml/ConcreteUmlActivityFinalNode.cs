/*
 * Draws the UML activity final node as a circle with a filled inner disc, the fill inset from the
 * outline by the border width plus two. The node cannot be rotated and keeps square bounds, so the
 * ellipse used for drawing, the outline path and the border points is always a circle. It stores
 * no element-specific XML details.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;

using GarreTix.Common.Drawing;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

// ReSharper disable once CheckNamespace
namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable]
    public class ConcreteUmlActivityFinalNode : ConcreteLabeledElement<UmlActivityFinalNode>
    {
        public override bool IsRotationSupported => false;

        protected ConcreteUmlActivityFinalNode()
        {
        }

        public ConcreteUmlActivityFinalNode(UmlActivityFinalNode element)
            : base(element)
        {
        }

        public ConcreteUmlActivityFinalNode(UmlActivityFinalNode element, System.Drawing.RectangleF bounds)
            : base(element, bounds)
        {
        }

        public override System.Drawing.RectangleF GetDefaultBounds()
        {
            // Default size is a 25 by 25 square.
            return new System.Drawing.RectangleF(0, 0, 25, 25);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);
            var r = Bounds;
            drawer.DrawEllipseShadow(style, r);
            // The inset keeps a ring of background between the outline and the fill. For example,
            // a border width of 1.5 gives (int)3.5 = 3, so the disc is 3 smaller on every side.
            var p = (int)(2 + style.Border.BorderWidth);
            drawer.FillEllipse(new SolidBrush(style.Border.BorderColor), RectangleF.Inflate(Bounds, -p, -p));
            drawer.DrawEllipse(style.Border.BorderPen, Bounds);
            DrawName(drawer, param);
        }

        protected override System.Drawing.Drawing2D.GraphicsPath GetElementOutlinePath()
        {
            return ShapeLibrary.GetEllipsePath(Bounds);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
        {
            // Border points use the margin bounds' centre and half their width as the radius. This
            // is only a true circle because ApplyBoundsConstraints keeps the bounds square.
            var marginBounds = GetMarginBounds();
            var center = DrawingUtils.GetCenterOfRectangle(marginBounds);
            var angle = GetAngleFromPerimeterPosition(perimeterPosition);

            return Point.Round(DrawingUtils.GetPointOnCircle(center, marginBounds.Width / 2, angle));
        }

        public override void ApplyBoundsConstraints()
        {
            var b = Bounds;
            // The shorter side wins and the top-left corner stays put. For example, 30 by 20
            // becomes 20 by 20.
            var s = System.Math.Min(b.Width, b.Height);

            SetBoundsWithoutRecalculation(new RectangleF(b.Location, new SizeF(s, s)), true);
        }
    }
}
