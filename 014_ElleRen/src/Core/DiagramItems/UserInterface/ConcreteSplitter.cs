/*
 * Draws a splitter as a diagram UI element and takes its layout from the shape of its bounds. A
 * taller-than-wide box gets two vertical lines with left and right triangles at its side edges.
 * Any other box gets two horizontal lines with up and down triangles at its top and bottom edges.
 * The class keeps no fields of its own, so its save and load overrides do nothing.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;

using ElleRen.Core.DiagramDesign;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exporting;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    [Serializable()]
    public class ConcreteSplitter : ConcreteUIObject
    {
        protected ConcreteSplitter()
        {
        }

        public ConcreteSplitter(UISplitter obj) : base(obj)
        {
        }

        public ConcreteSplitter(UISplitter obj, RectangleF bounds) : base(obj, bounds)
        {
        }

        /// <summary>
        /// The default is tall and narrow, so a new splitter draws in the vertical layout.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 10, 300);
        }

        protected override void DrawUIElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF b = Bounds;

            // A square box fails this test and uses the horizontal layout.
            if (b.Height > b.Width)
            {
                // The lines sit at 3/7 and 4/7 of the width and frame the middle seventh. With the
                // default 10×300 bounds at the origin, they fall at x ≈ 4.29 and x ≈ 5.71.
                float key_line_left = b.X + b.Width / 7 * 3;
                float key_line_right = b.X + b.Width / 7 * 4;
                float key_line_top = b.Y;
                float key_line_bottom = b.Bottom;
                drawer.DrawLine(style,
                    new PointF(key_line_left, key_line_top),
                    new PointF(key_line_left, key_line_bottom));
                drawer.DrawLine(style,
                    new PointF(key_line_right, key_line_top),
                    new PointF(key_line_right, key_line_bottom));

                // Each triangle is a square with sides of 2/7 of the width, centred vertically.
                // For 10×300, side ≈ 2.86 and top ≈ 148.57.
                float side = (float)(b.Width / 7 * 2);
                RectangleF shape_rect_left = new RectangleF(b.X, b.Y + (b.Height - side) / 2, side, side);
                RectangleF shape_rect_right = new RectangleF(b.Right - side, b.Y + (b.Height - side) / 2, side, side);

                PointF[] shape_left = ShapeLibrary.GetLeftTrianglePoints(shape_rect_left);
                // The background is drawn before the border so the outline stays visible on top of
                // the fill.
                drawer.DrawPolygonBackground(style, shape_left, shape_rect_left);
                drawer.DrawPolygonBorder(style, shape_left, shape_rect_left);

                PointF[] shape_right = ShapeLibrary.GetRightTrianglePoints(shape_rect_right);
                drawer.DrawPolygonBackground(style, shape_right, shape_rect_right);
                drawer.DrawPolygonBorder(style, shape_right, shape_rect_right);
            }
            else
            {
                // In this branch, key_line_left and key_line_right hold y coordinates, and
                // key_line_top and key_line_bottom hold the x span, so both lines run
                // horizontally.
                float key_line_left = b.Y + b.Height / 7 * 3;
                float key_line_right = b.Y + b.Height / 7 * 4;
                float key_line_top = b.X;
                float key_line_bottom = b.Right;
                drawer.DrawLine(style,
                    new PointF(key_line_top, key_line_left),
                    new PointF(key_line_bottom, key_line_left));
                drawer.DrawLine(style,
                    new PointF(key_line_top, key_line_right),
                    new PointF(key_line_bottom, key_line_right));

                // The side here is 2/7 of the height, and each triangle is centred horizontally at
                // the top or bottom edge.
                float side = (float)(b.Height / 7 * 2);
                RectangleF shape_rect_up = new RectangleF(b.X + (b.Width - side) / 2, b.Y, side, side);
                RectangleF shape_rect_down = new RectangleF(b.X + (b.Width - side) / 2, b.Bottom - side, side, side);

                PointF[] shape_up = ShapeLibrary.GetUpTriangleShapePoints(shape_rect_up);
                drawer.DrawPolygonBackground(style, shape_up, shape_rect_up);
                drawer.DrawPolygonBorder(style, shape_up, shape_rect_up);

                PointF[] shape_down = ShapeLibrary.GetDownTrianglePoints(shape_rect_down);
                drawer.DrawPolygonBackground(style, shape_down, shape_rect_down);
                drawer.DrawPolygonBorder(style, shape_down, shape_rect_down);
            }
        }

        /// <summary>
        /// Writes nothing, because the splitter has no fields of its own.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        /// <summary>
        /// Reads nothing, for the same reason as SaveDetails.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
