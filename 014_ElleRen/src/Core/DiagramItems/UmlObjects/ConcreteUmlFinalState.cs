/*
 * Draws a UML final state as a circle (a target ring) holding a smaller filled disc, with its name
 * label. Bounds are forced square, so the outline path and border points can treat the shape as a
 * circle of radius Width / 2. Layout is recomputed before drawing whenever it is flagged invalid
 * or its hash has changed. It stores no details of its own, so save and load do nothing.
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
    /// Represents a concrete UML final state.
    /// </summary>
    [Serializable]
    public class ConcreteUmlFinalState : ConcreteLabeledElement<UmlFinalState>
    {
        protected ConcreteUmlFinalState()
            : base()
        {
        }

        /// <summary>
        /// Uses the base class's default placement; GetDefaultBounds gives the 25 by 25 size.
        /// </summary>
        public ConcreteUmlFinalState(UmlFinalState umlFinalState)
            : base(umlFinalState)
        {
        }

        public ConcreteUmlFinalState(UmlFinalState umlFinalState, RectangleF bounds)
            : base(umlFinalState, bounds)
        {
        }

        /// <summary>
        /// A 25 by 25 square at the origin, which already meets the square constraint.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 25, 25);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Recomputes the layout whenever it is flagged invalid or the stored hash no longer
            // matches, so DrawName uses the current layout.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            // Selection and hover use the same ellipse as the border, so the highlight follows the
            // circle.
            if (param.IsSelected)
                drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover)
                drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));

            drawer.DrawEllipseShadow(Style, bounds);
            // The disc is inset 3 pixels on each side: a 25 by 25 bound gives a 19 by 19 disc
            // inside the ring.
            drawer.FillEllipse(new SolidBrush(Style.Border.BorderColor), Rectangle.Inflate(Rectangle.Round(Bounds), -3, -3));
            drawer.DrawEllipse(Style.Border.BorderPen, Rectangle.Round(Bounds));

            DrawName(drawer, param);
        }

        /// <summary>
        /// No state beyond the base class, so nothing extra is written or read.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Turns the perimeter position into an angle and puts the point on a circle of radius
        /// Width / 2; this is exact only because bounds are kept square.
        /// </summary>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            return Point.Round(DrawingUtils.GetPointOnCircle(center, bounds.Width / 2, angle));
        }

        /// <summary>
        /// Shrinks to the shorter side and keeps the top-left corner: 40 by 30 becomes 30 by 30 at
        /// the same location.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            float side = Math.Min(bounds.Width, bounds.Height);
            bounds = new RectangleF(bounds.Location, new SizeF(side, side));
        }

        /// <summary>
        /// An ellipse path matching the drawn circle.
        /// </summary>
        public override GraphicsPath GetOutlinePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(Bounds);
            return path;
        }
    }
}
