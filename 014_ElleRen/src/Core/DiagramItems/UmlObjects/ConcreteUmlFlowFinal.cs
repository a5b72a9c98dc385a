/*
 * Draws a UML flow final as a circle with an X through it, plus its name label. Its square bounds
 * let the border-point and outline code treat it as a circle of radius Width / 2. Drawing first
 * refreshes the layout when it is stale, then paints highlight, shadow, background, border, the
 * cross and the name in that order. It stores no details of its own, so save and load do nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents a concrete UML flow final.
    /// </summary>
    [Serializable]
    public class ConcreteUmlFlowFinal : ConcreteLabeledElement<UmlFlowFinal>
    {
        /// <summary>
        /// The default constructor. Creates a new <see cref="ConcreteUmlFlowFinal"/> instance.
        /// </summary>
        protected ConcreteUmlFlowFinal()
            : base()
        {
        }

        /// <summary>
        /// Creates a new <see cref="ConcreteUmlFlowFinal"/> instance for a given <see cref="UmlFlowFinal"/> item.
        /// </summary>
        /// <param name="element">The <see cref="UmlFlowFinal"/> item.</param>
        public ConcreteUmlFlowFinal(UmlFlowFinal element)
            : base(element)
        {
        }

        /// <summary>
        /// Takes explicit bounds instead of the 25 by 25 default.
        /// </summary>
        public ConcreteUmlFlowFinal(UmlFlowFinal element, RectangleF bounds)
            : base(element, bounds)
        {
        }

        /// <summary>
        /// A 25 by 25 square at the origin, consistent with ApplyBoundsConstraints.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 25, 25);
        }

        /// <summary>
        /// Nothing beyond the base class is persisted.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Recomputes the layout whenever it is flagged invalid or the stored hash has changed,
            // before DrawName uses it.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            // The highlight here is a rounded rectangle with radius 10 around the bounds, not an
            // ellipse as in the final state.
            if (param.IsSelected)
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);
            if (param.IsHover)
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);

            // Shadow, then background, then border, so each layer is painted over the one before.
            drawer.DrawEllipseShadow(Style, bounds);
            drawer.DrawEllipseBackground(Style, bounds);
            drawer.DrawEllipseBorder(Style, bounds);

            // The cross ends lie on the circle at 45, 135, 225 and 315 degrees; joining 45 to 225
            // and 135 to 315 gives two diameters at right angles, forming the X.
            PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
            float minorRadius = bounds.Width / 2;
            PointF p1a = DrawingUtils.GetPointOnCircle(center, minorRadius, 45);
            PointF p2a = DrawingUtils.GetPointOnCircle(center, minorRadius, 135);
            PointF p3a = DrawingUtils.GetPointOnCircle(center, minorRadius, 225);
            PointF p4a = DrawingUtils.GetPointOnCircle(center, minorRadius, 315);
            drawer.DrawLine(Style.Border.BorderPen, p1a, p3a);
            drawer.DrawLine(Style.Border.BorderPen, p2a, p4a);

            DrawName(drawer, param);
        }

        /// <summary>
        /// Nothing extra to read from XML.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Maps the perimeter position to an angle on a circle of radius Width / 2, which relies on
        /// bounds staying square.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            return Point.Round(DrawingUtils.GetPointOnCircle(center, bounds.Width / 2, angle));
        }

        /// <summary>
        /// Keeps the shorter side for both dimensions and the same top-left corner, e.g. 25 by 40
        /// becomes 25 by 25.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            float side = Math.Min(bounds.Width, bounds.Height);
            bounds = new RectangleF(bounds.Location, new SizeF(side, side));
        }

        /// <summary>
        /// An ellipse path over the bounds, matching the drawn circle.
        /// </summary>
        public override GraphicsPath GetOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(Bounds);
            return path;
        }
    }
}
