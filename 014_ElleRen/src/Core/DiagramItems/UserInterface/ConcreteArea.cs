/*
 * Draws a plain UI area as a rounded box with shadow, background and border, adds an X of two
 * inner lines from corner to corner, and lays a half-transparent gray over it when the model
 * element is disabled; its save and load overrides write and read nothing.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    [Serializable]
    public class ConcreteArea : ConcreteUIObject
    {
        protected ConcreteArea()
        {
        }

        public ConcreteArea(UIArea obj)
            : base(obj)
        {
        }
        public ConcreteArea(UIArea obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 150, 150);
        }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(this.Style);
            var uiElement = (UIArea)ModelElement;

            var drawRect = Bounds;

            // Negative rounding is clamped to zero, so both the path and the X inset work from a
            // rounding of zero or more.
            var roundingModifier = Math.Max(0f, style.RoundingModifier);
            var mainPath = DrawingUtils.GetRoundRectPath(drawRect, roundingModifier);
            drawer.DrawPathShadow(style, mainPath, drawRect);
            drawer.DrawPathBackground(style, mainPath, drawRect);
            drawer.DrawPathBorder(style, mainPath, drawRect);

            // since area is more open it can look a little plain just as a plain square.  X through
            // the center is an easy way to give it a little more character
            var border = DrawingUtils.RotatePoint(new PointF(0, 0), 45, roundingModifier / 2);
            // Both offsets are taken back from half the rounding and are added at one end and
            // subtracted at the other, so the two diagonals stay symmetric inside the rounded
            // corners.
            border.X = roundingModifier / 2 - border.X;
            border.Y = roundingModifier / 2 - border.Y;

            // First diagonal runs top-left to bottom-right, the second top-right to bottom-left.
            drawer.DrawInnerLine(style, drawRect.X + border.X, drawRect.Y + border.Y, drawRect.Right - border.X, drawRect.Bottom - border.Y);
            drawer.DrawInnerLine(style, drawRect.Right - border.X, drawRect.Y + border.Y, drawRect.X + border.X, drawRect.Bottom - border.Y);

            // Draw disabled overlay if disabled
            if (uiElement.Disabled)
            {
                // Alpha 128 of 255 fills the same rounded path after the lines, so the gray covers
                // the X as well.
                drawer.FillPath(new SolidBrush(Color.FromArgb(128, Color.Gray)), mainPath);
            }

        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
