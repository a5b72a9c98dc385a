/*
 * Reads a rect element's position, size and corner radii, and gives its area either as stored or
 * with its two corners mapped through the element's transform.
 */
using System.Drawing;
using System.Xml.Linq;
using RenneTo.Utils;

namespace RenneTo.Svg
{
    /// <summary>
    /// A "rect" element, with optional rounded corners (rx, ry).
    /// </summary>
    public class SvgRectangle : SvgElement
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float RadiusX { get; set; }
        public float RadiusY { get; set; }

        public static SvgRectangle FromXElement(SvgFile owner, XElement xelem)
        {
            SvgRectangle rect = new SvgRectangle();
            rect.X = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("x")));
            rect.Y = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("y")));
            rect.Width = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("width")));
            rect.Height = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("height")));
            // A missing radius takes the other one, as SVG says.
            float? rx = Parsers.ParseNullableFloatInvariant(XmlUtils.GetValue(xelem.Attribute("rx")));
            float? ry = Parsers.ParseNullableFloatInvariant(XmlUtils.GetValue(xelem.Attribute("ry")));
            // For example rx 4 with no ry gives radii 4 and 4; neither given gives 0 and 0.
            rect.RadiusX = rx ?? ry ?? 0;
            rect.RadiusY = ry ?? rx ?? 0;
            return rect;
        }

        /// <summary>
        /// The stored position and size with no transform applied, unlike GetBounds.
        /// </summary>
        public RectangleF GetRectangle()
        {
            return new RectangleF(X, Y, Width, Height);
        }

        public override RectangleF GetBounds()
        {
            if (Transform == null) return GetRectangle();
            // The far corner is X plus Width and Y plus Height, so x 10 with width 20 puts the
            // right edge at 30 before mapping.
            PointF[] points = { new PointF(X, Y), new PointF(X + Width, Y + Height) };
            TransformPoints(points);
            return RectangleF.FromLTRB(points[0].X, points[0].Y, points[1].X, points[1].Y);
        }
    }
}
