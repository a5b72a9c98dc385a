/*
 * Draws a port icon as a rectangle with a pattern of small dots placed on the points of a
 * triangle. The triangle's direction depends on whether the port is provided and on which border
 * side it sits. The DrawPort override resolves the style and draws the background rectangle. For
 * service ports it first builds and caches a recolored copy of that style in the two fields.
 * GetShape then turns the triangle into a path of circles, which DrawPort fills. GetDisplayedName
 * appends the model type to the label.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using System;

namespace ElleRen.Core.DiagramItems.Autosar
{
    #region ConcreteAsModeSwitchPort

    [Serializable()]
    public class ConcreteAsModeSwitchPort : ConcreteAsPort<AsModeSwitchPort>
    {
        /// <summary>
        /// Copy of the resolved style with a solid background in the border color, built only for
        /// service ports. It is not serialized, so after deserialization it is rebuilt on the first
        /// draw: the null key below no longer matches the resolved style.
        /// </summary>
        [NonSerialized]
        private ItemStyle adjustedStyle = null;
        /// <summary>
        /// The resolved style instance that adjustedStyle was copied from. It is compared by
        /// reference, so the copy is rebuilt only when param returns a different ItemStyle object,
        /// not when the same object changes in place.
        /// </summary>
        [NonSerialized]
        private ItemStyle adjustedStyleForStyle = null;

        #region Constructors & Detructors
        public ConcreteAsModeSwitchPort() { }

        public ConcreteAsModeSwitchPort(AsModeSwitchPort item)
            : base(item)
        {
        }

        public ConcreteAsModeSwitchPort(AsModeSwitchPort item, RectangleF bounds)
            : base(item, bounds)
        {
        }
        #endregion

        protected override void DrawPort(DiagramDrawer drawer, DrawingParameters param, RectangleF portIconBounds)
        {
            // The service check below caches against this exact instance, so it must be resolved
            // before that check.
            ItemStyle usedStyle = param.GetStyle(Style);

            //Check
            if (ModelElement.IsService && !ReferenceEquals(adjustedStyleForStyle, usedStyle))
            {
                //Adjust Style to BackgroundColor = Border-Color
                adjustedStyleForStyle = usedStyle;
                // Copies rather than edits usedStyle, so usedStyle keeps its own background, which
                // the service branch later uses to fill the dots.
                adjustedStyle = new ItemStyle(usedStyle);
                adjustedStyle.Background.BackgroundType = BackgroundType.Solid;
                adjustedStyle.Background.SetColor(0, adjustedStyle.Border.BorderColor);
            }

            // Draw port background
            if (ModelElement.IsService)
            {
                // Service ports get a rectangle filled in the border color, so dots drawn
                // afterwards with the normal background stand out against it.
                DrawRectangle(drawer, param, portIconBounds, 0, false, null, adjustedStyle);
            }
            else
            {
                DrawRectangle(drawer, param, portIconBounds);
            }

            RectangleF innerBounds = DrawingUtils.GetInnerBounds(portIconBounds, usedStyle.Padding);
            // Shrinks each side by 2, so a 20x20 inner area becomes 16x16.
            innerBounds.Inflate(-2, -2);

            GraphicsPath triangleShape = GetShape(innerBounds);

            Brush fillBrush;

            if (ModelElement.IsService)
            {
                // For service ports the dots use the style's background brush, the reverse of the
                // border-colored rectangle.
                fillBrush = usedStyle.GetBackgroundBrush(drawer, Rectangle.Round(portIconBounds));
                drawer.FillPath(fillBrush, triangleShape);
            }
            else
            {
                // Here the rectangle keeps its normal background, so the dots are filled with the
                // border brush instead.
                fillBrush = usedStyle.Border.GetBrush();
                drawer.FillPath(fillBrush, triangleShape);
            }
        }

        private GraphicsPath GetShape(RectangleF iconBounds)
        {
            var path = new GraphicsPath();
            // The dot size is twice Style's cap size with a floor of 1: CapSize 3 gives 6, CapSize
            // 0 gives 1. The same amount also insets the bounds below, so dots on the triangle
            // points stay inside the icon.
            float triangleSize = Math.Max(2 * Style.CapSize, 1);
            // A negative inflate shrinks every side: a 16-wide area with size 6 becomes 4 wide.
            iconBounds.Inflate(-triangleSize, -triangleSize);

            PointF[] trianglePts;

            // Provided ports take the triangle matching their border side, and all other port
            // types take the mirrored one. An unlisted side falls back to right for provided ports
            // and left otherwise.
            if (ModelElement.PortType == AsPortType.Provided)
            {
                switch (BorderSide)
                {
                    case BorderElementPosition.Left:
                        trianglePts = ShapeLibrary.GetLeftTrianglePoints(iconBounds);
                        break;
                    case BorderElementPosition.Right:
                        trianglePts = ShapeLibrary.GetRightTrianglePoints(iconBounds);
                        break;
                    case BorderElementPosition.Top:
                        trianglePts = ShapeLibrary.GetUpTriangleShapePoints(iconBounds);
                        break;
                    case BorderElementPosition.Bottom:
                        trianglePts = ShapeLibrary.GetDownTrianglePoints(iconBounds);
                        break;
                    default:
                        trianglePts = ShapeLibrary.GetRightTrianglePoints(iconBounds);
                        break;
                }
            }
            else
            {
                switch (BorderSide)
                {
                    case BorderElementPosition.Left:
                        trianglePts = ShapeLibrary.GetRightTrianglePoints(iconBounds);
                        break;
                    case BorderElementPosition.Right:
                        trianglePts = ShapeLibrary.GetLeftTrianglePoints(iconBounds);
                        break;
                    case BorderElementPosition.Top:
                        trianglePts = ShapeLibrary.GetDownTrianglePoints(iconBounds);
                        break;
                    case BorderElementPosition.Bottom:
                        trianglePts = ShapeLibrary.GetUpTriangleShapePoints(iconBounds);
                        break;
                    default:
                        trianglePts = ShapeLibrary.GetLeftTrianglePoints(iconBounds);
                        break;
                }
            }

            // The last array entry is skipped, so a circle is added for every triangle point
            // except the final one returned.
            for (int i = 0; i < (trianglePts.Length - 1); i++)
            {
                path.AddEllipse(DrawingUtils.GetCircleBounds(trianglePts[i], triangleSize));
            }

            return path;
        }

        public override string GetDisplayedName()
        {
            // Appends the model type to the label: base name "p" with type name "T" gives "p : T".
            // An empty type adds nothing.
            return base.GetDisplayedName() + (!UmlType.IsEmpty(ModelElement.Type) ? " : " + ModelElement.Type.Name : "");
        }
    }

    #endregion
}
