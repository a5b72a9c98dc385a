/*
 * Draws a diagram port for a parameter-port model element as a framed square with a triangle
 * inside. The base port class calls DrawPort, which picks the triangle from the port direction and
 * the border side, then styles it by the element's IsService flag. Service ports fill the square
 * with the border color and draw the triangle outline in the background color. Non-service ports
 * use the normal style for both. The displayed name gets the element's type name appended.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Localization;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Support;
using ElleRen.ProjectXml;
using System;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.Autosar
{
    [Serializable]
    public class ConcreteAsParameterPort : ConcreteAsPort<AsParameterPort>
    {
        public ConcreteAsParameterPort()
        { }

        public ConcreteAsParameterPort(AsParameterPort item)
            : base(item)
        { }

        public ConcreteAsParameterPort(AsParameterPort item, RectangleF bounds)
            : base(item, bounds)
        { }

        /// <summary>
        /// Derived service style, built from a copy of the resolved style and kept between draws.
        /// </summary>
        private ItemStyle adjustedStyle;
        /// <summary>
        /// The resolved style that adjustedStyle was built from; a different style instance causes
        /// a rebuild.
        /// </summary>
        private ItemStyle adjustedStyleForStyle;

        protected override void DrawPort(DiagramDrawer drawer, DrawingParameters param, RectangleF portIconBounds)
        {
            ItemStyle style = param.GetStyle(Style);

            // The copy is rebuilt only when IsService is set and the resolved style is a different
            // reference than last time, so repeated draws with the same style reuse the cached
            // copy. Its background becomes solid and takes the border color.
            if (ModelElement.IsService && adjustedStyleForStyle != style)
            {
                adjustedStyleForStyle = style;
                adjustedStyle = new ItemStyle(style);
                adjustedStyle.Background.BackgroundType = BackgroundType.Solid;
                adjustedStyle.Background.SetColor(0, adjustedStyle.Border.BorderColor);
            }

            // Service ports draw the square with the adjusted style so it appears filled with the
            // border color; other ports use the item's own style.
            if (ModelElement.IsService)
            {
                DrawRectangle(drawer, param, portIconBounds, 0, false, null, adjustedStyle);
            }
            else
            {
                DrawRectangle(drawer, param, portIconBounds, 0, false);
            }

            // The triangle sits inside the style padding and another 2 units in on every side, so
            // it does not touch the square's border.
            var innerBounds = DrawingUtils.GetInnerBounds(portIconBounds, style.Padding);
            innerBounds.Inflate(-2, -2);

            PointF[] shape = GetShape(innerBounds);

            // The square is already filled with the border color, so the service outline uses the
            // style's background color and border width to stand out against it. The pen is
            // disposed after the polygon is drawn.
            if (ModelElement.IsService)
            {
                using (var pen = new Pen(style.Background.BackgroundColor, style.Border.BorderWidth))
                {
                    drawer.DrawPolygon(pen, shape);
                }
            }
            else
            {
                drawer.DrawPolygonBorder(style, shape, portIconBounds);
            }
        }

        /// <summary>
        /// Provided ports get the triangle named after their border side, for example Left gives
        /// the left triangle. Other port types get the opposite one, so on a Left border they get
        /// the right triangle. An unmatched side falls back to the Right case of each branch.
        /// </summary>
        private PointF[] GetShape(RectangleF iconBounds)
        {

            if (ModelElement.PortType == AsPortType.Provided)
            {
                switch (BorderSide)
                {
                    case BorderElementPosition.Left:
                        return ShapeLibrary.GetLeftTrianglePoints(iconBounds);
                    case BorderElementPosition.Right:
                        return ShapeLibrary.GetRightTrianglePoints(iconBounds);
                    case BorderElementPosition.Top:
                        return ShapeLibrary.GetUpTriangleShapePoints(iconBounds);
                    case BorderElementPosition.Bottom:
                        return ShapeLibrary.GetDownTrianglePoints(iconBounds);
                    default:
                        return ShapeLibrary.GetRightTrianglePoints(iconBounds);
                }
            }
            else
            {
                switch (BorderSide)
                {
                    case BorderElementPosition.Left:
                        return ShapeLibrary.GetRightTrianglePoints(iconBounds);
                    case BorderElementPosition.Right:
                        return ShapeLibrary.GetLeftTrianglePoints(iconBounds);
                    case BorderElementPosition.Top:
                        return ShapeLibrary.GetDownTrianglePoints(iconBounds);
                    case BorderElementPosition.Bottom:
                        return ShapeLibrary.GetUpTriangleShapePoints(iconBounds);
                    default:
                        return ShapeLibrary.GetLeftTrianglePoints(iconBounds);
                }
            }
        }

        public override string GetDisplayedName()
        {
            // Appends " : " and the type name only when a type is set, so an element named Speed
            // typed Velocity shows "Speed : Velocity", and an untyped one shows just "Speed".
            return base.GetDisplayedName() + (!UmlType.IsEmpty(ModelElement.Type) ? " : " + ModelElement.Type.Name : "");
        }
    }
}
