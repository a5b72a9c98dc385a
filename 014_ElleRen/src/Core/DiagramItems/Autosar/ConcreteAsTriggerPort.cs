/*
 * Draws a trigger port icon: a box plus a double arrow whose direction depends on the port type
 * and the border side. Service ports use a copy of the current style with a solid background in
 * the border colour, and their arrow is filled with the normal background. Other ports use the
 * plain style with an outlined arrow. The copy is cached in non-serialized fields and rebuilt when
 * the style from the drawing parameters changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Autosar
{
    [Serializable]
    public class ConcreteAsTriggerPort : ConcreteAsPort<AsTriggerPort>
    {
        public ConcreteAsTriggerPort() { }

        public ConcreteAsTriggerPort(AsTriggerPort item) : base(item) { }

        public ConcreteAsTriggerPort(AsTriggerPort item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Cached style for service ports, paired with the style it was built from. Neither field
        /// is serialized, so the cache is rebuilt on the first draw after deserialization.
        /// </summary>
        [NonSerialized]
        ItemStyle adjustedStyle;
        [NonSerialized]
        ItemStyle adjustedStyleForStyle;

        protected override void DrawPort(DiagramDrawer drawer, DrawingParameters param, RectangleF portIconBounds)
        {
            ItemStyle currentStyle = param.GetStyle(this.Style);

            // Rebuilt only when the style from param differs from the one the cache was built
            // from, so repeated draws with the same style reuse the copy.
            if (ModelElement.IsService && adjustedStyleForStyle != currentStyle)
            {
                adjustedStyleForStyle = currentStyle;
                adjustedStyle = new ItemStyle(currentStyle);
                adjustedStyle.Background.BackgroundType = BackgroundType.Solid;
                adjustedStyle.Background.SetColor(0, adjustedStyle.Border.BorderColor);
            }
                

            if (ModelElement.IsService)
                DrawRectangle(drawer, param, portIconBounds, 0, false, null, adjustedStyle);
            else
                DrawRectangle(drawer, param, portIconBounds);

            RectangleF bounds = DrawingUtils.GetInnerBounds(portIconBounds, currentStyle.Padding);
            // Shrinks the padded area by 2 on each side, so a 20x20 inner area becomes 16x16 with
            // its corner moved by 2 and 2.
            bounds.Inflate(-2, -2);

            GraphicsPath llPath = GetShape(bounds);
            if (ModelElement.IsService)
            {
                System.Drawing.Drawing2D.Matrix tr = null;
                // Uses the current style's background, not the adjusted one, so the arrow stands
                // out against the box filled with the border colour.
                Brush drawingBrush = currentStyle.GetBackgroundBrush(drawer, Rectangle.Round(portIconBounds), tr);
                drawer.FillPath(drawingBrush, llPath);
            }
            else
                drawer.DrawPathBorder(currentStyle, llPath, portIconBounds);
        }

        /// <summary>
        /// Gets the requested shape based on flipped orientation
        /// </summary>
        /// <param name="iconBounds">Icon bounds</param>
        /// <returns>Requested graph path</returns>
        GraphicsPath GetShape(RectangleF iconBounds)
        {
            // Provided ports take the arrow named for their border side, and other port types take
            // the opposite one; a side not listed is handled like Right.
            if (ModelElement.PortType == AsPortType.Provided)
            {
                switch (BorderSide)
                {
                    case BorderElementPosition.Left:
                        return ShapeLibrary.GetLeftDoubleArrow(iconBounds);
                    case BorderElementPosition.Top:
                        return ShapeLibrary.GetUpDoubleArrow(iconBounds);
                    case BorderElementPosition.Bottom:
                        return ShapeLibrary.GetDownDoubleArrow(iconBounds);
                    case BorderElementPosition.Right:
                    default:
                        return ShapeLibrary.GetRightDoubleArrow(iconBounds);
                }
            }
            switch (BorderSide)
            {
                case BorderElementPosition.Left:
                    return ShapeLibrary.GetRightDoubleArrow(iconBounds);
                case BorderElementPosition.Top:
                    return ShapeLibrary.GetDownDoubleArrow(iconBounds);
                case BorderElementPosition.Bottom:
                    return ShapeLibrary.GetUpDoubleArrow(iconBounds);
                case BorderElementPosition.Right:
                default:
                    return ShapeLibrary.GetLeftDoubleArrow(iconBounds);
            }
        }

        /// <summary>
        /// Appends " : " and the type name only when UmlType.IsEmpty does not report the type as
        /// empty. If the base name is P and the type is T, the result is "P : T".
        /// </summary>
        public override string GetDisplayedName() => base.GetDisplayedName() + (!Projecting.Types.UmlType.IsEmpty(ModelElement.Type) ? " : " + ModelElement.Type.Name : "");
    }
}
