/*
 * Keeps a path element's d text with the parts PathPart.ParseParts splits it into, and measures
 * its box through SvgPathConverter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using RenneTo.Utils;
using ElleRen.Svg;

namespace RenneTo.Svg
{
    /// <summary>
    /// A "path" element: its "d" data split into commands and numbers.
    /// </summary>
    public class SvgPath : SvgElement
    {
        public string Data { get; set; }
        public List<PathPart> Parts { get; set; } = new List<PathPart>();

        public static SvgPath FromXElement(SvgFile owner, XElement xelem)
        {
            SvgPath path = new SvgPath();
            path.Data = XmlUtils.GetValue(xelem.Attribute("d"));
            // Data and Parts are set together only here; assigning Data later does not reparse
            // Parts.
            path.Parts = PathPart.ParseParts(path.Data);
            return path;
        }

        public override RectangleF GetBounds()
        {
            RectangleF bounds = SvgPathConverter.GetBounds(this);
            if (Transform == null) return bounds;
            // The untransformed box's top-left and bottom-right corners are mapped and become the
            // new box's edges.
            PointF[] points = { bounds.Location, new PointF(bounds.Right, bounds.Bottom) };
            TransformPoints(points);
            return RectangleF.FromLTRB(points[0].X, points[0].Y, points[1].X, points[1].Y);
        }
    }
}
