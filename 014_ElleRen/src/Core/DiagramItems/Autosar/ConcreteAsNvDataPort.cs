/*
 * Draws a port icon as a rectangle with a triangle outline and a dot at its center. The triangle's
 * direction comes from the port type and the border side. The DrawPort override resolves the style
 * and, for service ports, builds and caches a copy whose solid background is the border color. It
 * draws the rectangle, then swaps which color goes on the symbol so the symbol contrasts with that
 * background. GetShape only picks the triangle points, and GetDisplayedName appends the model type
 * to the label.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using System;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.Autosar
{
    #region ConcreteAsNvDataPort

    [Serializable()]
    public class ConcreteAsNvDataPort : ConcreteAsPort<AsNvDataPort>
    {
        /// <summary>
        /// Copy of the resolved style with a solid background in the border color, used only for
        /// service ports.
        /// </summary>
        private ItemStyle adjustedStyle = null;
        /// <summary>
        /// The style instance the copy above was made from. It is compared by reference, so a
        /// different instance from param triggers a rebuild, while in-place edits to the same
        /// instance do not.
        /// </summary>
        private ItemStyle adjustedStyleForStyle = null;

        #region Constructors & Detructors
        public ConcreteAsNvDataPort() { }

        public ConcreteAsNvDataPort(AsNvDataPort item)
            : base(item)
        {
        }

        public ConcreteAsNvDataPort(AsNvDataPort item, RectangleF bounds)
            : base(item, bounds)
        {
        }
        #endregion

        protected override void DrawPort(DiagramDrawer drawer, DrawingParameters param, RectangleF portIconBounds)
        {
            ItemStyle usedStyle = param.GetStyle(Style);

            //Check
            if (ModelElement.IsService && !ReferenceEquals(adjustedStyleForStyle, usedStyle))
            {
                //Adjust Style to BackgroundColor = Border-Color
                adjustedStyleForStyle = usedStyle;
                adjustedStyle = new ItemStyle(usedStyle);
                adjustedStyle.Background.BackgroundType = BackgroundType.Solid;
                // Slot 0 of the copy's background takes the border color, so the service rectangle
                // is drawn in that color.
                adjustedStyle.Background.SetColor(0, adjustedStyle.Border.BorderColor);
            }

            // Draw port background
            if (ModelElement.IsService)
            {
                DrawRectangle(drawer, param, portIconBounds, 0, false, null, adjustedStyle);
            }
            else
            {
                DrawRectangle(drawer, param, portIconBounds);
            }

            // Calculate points of shape
            RectangleF innerBounds = DrawingUtils.GetInnerBounds(portIconBounds, usedStyle.Padding);
            // Shrinks each side by 2 past the padding: a 20x20 inner area becomes 16x16.
            innerBounds.Inflate(-2, -2);

            // Unlike the dotted variant, no further cap-size inset is applied, so the triangle
            // spans the whole shrunk area.
            PointF[] triangleShape = GetShape(innerBounds);

            if (ModelElement.IsService)
            {
                //Draw Port-Symbol
                using (var portSymbolPen = new Pen(usedStyle.Background.BackgroundColor, usedStyle.Border.BorderWidth))
                {
                    // Outline and center dot use the background color to stand out on the
                    // border-colored rectangle. The pen lives only inside the using block.
                    drawer.DrawPolygon(portSymbolPen, triangleShape);
                    // The center comes from portIconBounds, not innerBounds, so padding never
                    // shifts the dot. Its size is twice usedStyle's cap size, for example 4 for
                    // CapSize 2.
                    drawer.FillCircle(usedStyle.Background.BackgroundColor, DrawingUtils.GetCenterOfRectangle(portIconBounds), 2 * usedStyle.CapSize);
                }
            }
            else
            {
                //Draw Port-Symbol
                drawer.DrawPolygonBorder(usedStyle, triangleShape, portIconBounds);
                // Non-service ports reverse the colors: the outline is drawn from the style's
                // border, and the dot takes the border color.
                drawer.FillCircle(usedStyle.Border.BorderColor, DrawingUtils.GetCenterOfRectangle(portIconBounds), 2 * usedStyle.CapSize);
            }
        }

        private PointF[] GetShape(RectangleF iconBounds)
        {
            // Provided ports take the triangle for their border side, and every other type takes
            // the mirror. An unlisted side returns right for provided ports and left otherwise.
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
            // Adds " : " and the type name when the model type is not empty: "p" with type "T"
            // becomes "p : T".
            return base.GetDisplayedName() + (!UmlType.IsEmpty(ModelElement.Type) ? " : " + ModelElement.Type.Name : "");
        }
    }

    #endregion
}
