/*
 * Reads an XML element's points attribute into a list of coordinate pairs and computes the
 * bounding box of those pairs. When a Transform is set, the box corners are mapped through
 * TransformPoints.
 */
using RenneTo.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace RenneTo.Svg
{
    public class SvgPolyline : SvgElement
    {
        private List<PointF> points = new List<PointF>();

        public List<PointF> Points
        {
            get { return points; }
        }

        public static SvgPolyline FromXElement(SvgFile owner, XElement xelem)
        {
            SvgPolyline elem = new SvgPolyline();
            string pointData = XmlUtils.GetValue(xelem.Attribute("points"));
            elem.points = ParsePoints(pointData);
            return elem;
        }

        protected static List<PointF> ParsePoints(string data)
        {
            List<PointF> points = new List<PointF>();
            // Commas, spaces and tabs all separate numbers, and empty tokens are dropped, so "1,2
            // 3 4" and "1 2,3,4" give the same two points.
            string[] tokens = data.Split(new char[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            float X = 0.0f;
            float Y = 0.0f;
            bool isX = true;
            foreach (string s in tokens)
            {
                if (isX)
                {
                    X = Parsers.ParseFloatInvariant(s, 0.0f);
                }
                else
                {
                    Y = Parsers.ParseFloatInvariant(s, 0.0f);
                    points.Add(new PointF(X, Y));
                }
                // Tokens alternate between X and Y, and a trailing lone X is never added, so "1,2
                // 3" yields only (1,2).
                isX = !isX;
            }
            return points;
        }

        public override RectangleF GetBounds()
        {
            // Min and Max throw on an empty list, so computing bounds needs at least one point.
            float minX = points.Min(p => p.X);
            float minY = points.Min(p => p.Y);
            float maxX = points.Max(p => p.X);
            float maxY = points.Max(p => p.Y);
            if (Transform == null)
            {
                return RectangleF.FromLTRB(minX, minY, maxX, maxY);
            }
            PointF[] bounds = new PointF[] {
                new PointF(minX, minY),
                new PointF(maxX, maxY)
            };
            // Only the min and max corners are transformed, and the result is rebuilt from them in
            // that order as left-top and right-bottom.
            TransformPoints(bounds);
            return RectangleF.FromLTRB(bounds[0].X, bounds[0].Y, bounds[1].X, bounds[1].Y);
        }
    }
}
