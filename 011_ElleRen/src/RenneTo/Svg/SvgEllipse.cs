/*
 * Models an SVG ellipse read from cx, cy, rx and ry, and gives its axis-aligned rectangle either
 * raw through GetRectangle or passed through the element's transform through GetBounds.
 */
using RenneTo.Utils;
using System.Drawing;
using System.Xml.Linq;

namespace RenneTo.Svg
{
    /// <summary>
    /// Represents Svg Ellipse element
    /// </summary>
    public class SvgEllipse : SvgElement
    {
        public float CenterX { get; set; }
        public float CenterY { get; set; }
        public float RadiusX { get; set; }
        public float RadiusY { get; set; }

        /// <summary>
        /// Only the four geometry attributes are read here; owner, classes, style and transform are
        /// assigned by SvgElement.FromXElement after this returns.
        /// </summary>
        public static SvgEllipse FromXElement(SvgFile owner, XElement xelem)
        {
            SvgEllipse ellipse = new SvgEllipse();
            ellipse.CenterX = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("cx")));
            ellipse.CenterY = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("cy")));
            ellipse.RadiusX = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("rx")));
            ellipse.RadiusY = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("ry")));

            return ellipse;
        }

        public override RectangleF GetBounds()
        {
            // The rectangle spans twice each radius around the centre: cx=0, cy=0, rx=4, ry=2
            // gives X=-4, Y=-2, width 8, height 4; this is returned unchanged when no transform is
            // set.
            RectangleF ellipseBounds = new RectangleF(CenterX - RadiusX, CenterY - RadiusY, RadiusX * 2, RadiusY * 2);
            if (Transform == null) return ellipseBounds;

            // With a transform, the two opposite corners are mapped through the element's matrix
            // and the bounds are rebuilt from the mapped points.
            PointF[] points = new[]
            {
                new PointF(ellipseBounds.X, ellipseBounds.Y),
                new PointF(ellipseBounds.X + ellipseBounds.Width, ellipseBounds.Y + ellipseBounds.Height)
            };

            TransformPoints(points);

            return RectangleF.FromLTRB(points[0].X, points[0].Y, points[1].X, points[1].Y);
        }

        /// <summary>
        /// Gets a <see cref="RectangleF"/> structure that contains ellipse parameters
        /// </summary>
        /// <returns>A <see cref="RectangleF"/> structure that contains ellipse parameters</returns>
        public RectangleF GetRectangle()
        {
            return new RectangleF(CenterX - RadiusX, CenterY - RadiusY, RadiusX * 2, RadiusY * 2);
        }
    }
}
