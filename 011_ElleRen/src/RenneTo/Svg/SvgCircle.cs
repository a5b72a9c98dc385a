/*
 * Models an SVG circle read from its cx, cy and r attributes and computes its bounding rectangle,
 * either raw or mapped through the element's transform when one is set.
 */
using RenneTo.Utils;
using System.Drawing;
using System.Xml.Linq;

namespace RenneTo.Svg
{
    /// <summary>
    /// Represents Svg Circle element
    /// </summary>
    public class SvgCircle : SvgElement
    {
        public float CenterX { get; set; }
        public float CenterY { get; set; }
        public float Radius { get; set; }

        /// <summary>
        /// Fills only the geometry; SvgElement.FromXElement, which dispatches "circle" here, sets
        /// Owner, style classes, Style and Transform on the returned object afterwards.
        /// </summary>
        public static SvgCircle FromXElement(SvgFile owner, XElement xelem)
        {
            SvgCircle circle = new SvgCircle();
            circle.CenterX = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("cx")));
            circle.CenterY = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("cy")));
            circle.Radius = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("r")));

            return circle;
        }

        /// <summary>
        /// Gets a <see cref="RectangleF"/> structure that represents the bounds of this circle
        /// </summary>
        /// <returns>A <see cref="RectangleF"/> structure that represents the bounds of this circle</returns>
        public RectangleF GetCircle()
        {
            // The square spans twice the radius around the centre: cx=10, cy=20, r=5 gives X=5,
            // Y=15, width and height 10.
            return new RectangleF(CenterX - Radius, CenterY - Radius, Radius * 2, Radius * 2);
        }

        public override RectangleF GetBounds()
        {
            RectangleF circleBounds = new RectangleF(CenterX - Radius, CenterY - Radius, Radius * 2, Radius * 2);
            if (Transform == null) return circleBounds;

            // Only the top-left and bottom-right corners are transformed, and the result is
            // rebuilt from those two points with FromLTRB.
            PointF[] points = new[]
            {
                new PointF(circleBounds.X, circleBounds.Y),
                new PointF(circleBounds.Right, circleBounds.Bottom)
            };

            TransformPoints(points);

            return RectangleF.FromLTRB(points[0].X, points[0].Y, points[1].X, points[1].Y);
        }
    }
}
