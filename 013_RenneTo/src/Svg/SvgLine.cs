/*
 * Holds a line element's two end points as read from its x1, y1, x2 and y2 attributes, and gives
 * the box they span, after the element's transform if one is set.
 */
using System.Drawing;
using System.Xml.Linq;
using RenneTo.Utils;

namespace RenneTo.Svg
{
    /// <summary>
    /// A "line" element; it is only stroked.
    /// </summary>
    public class SvgLine : SvgElement
    {
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }

        public static SvgLine FromXElement(SvgFile owner, XElement xelem)
        {
            SvgLine line = new SvgLine();
            line.X1 = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("x1")));
            line.Y1 = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("y1")));
            line.X2 = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("x2")));
            line.Y2 = Parsers.ParseFloatInvariant(XmlUtils.GetValue(xelem.Attribute("y2")));
            return line;
        }

        public override RectangleF GetBounds()
        {
            PointF[] points = { new PointF(X1, Y1), new PointF(X2, Y2) };
            if (Transform != null) TransformPoints(points);
            // Min and max make the box right whichever end comes first: (10,5) to (2,8) gives left
            // 2, top 5, right 10, bottom 8; a level line has height 0.
            return RectangleF.FromLTRB(System.Math.Min(points[0].X, points[1].X), System.Math.Min(points[0].Y, points[1].Y),
                System.Math.Max(points[0].X, points[1].X), System.Math.Max(points[0].Y, points[1].Y));
        }
    }
}
