/*
 * Reads a g element's children into an element list and works out the area they cover, mapped
 * through the group's own transform when it has one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;

namespace RenneTo.Svg
{
    /// <summary>
    /// A "g" element; its children inherit its style and transform.
    /// </summary>
    public class SvgGroup : SvgElement
    {
        public List<SvgElement> Elements { get; } = new List<SvgElement>();

        public static SvgGroup FromXElement(SvgFile owner, XElement xelem)
        {
            SvgGroup group = new SvgGroup();
            // Children that SvgElement.FromXElement turns into null are left out of the list.
            foreach (XElement child in xelem.Elements())
            {
                SvgElement element = SvgElement.FromXElement(owner, child);
                if (element != null)
                    group.Elements.Add(element);
            }
            return group;
        }

        public override RectangleF GetBounds()
        {
            RectangleF bounds = SvgFile.GetElementsBounds(Elements);
            if (Transform == null) return bounds;
            // Only these two corners of the children's union go through the transform; with no
            // children the union is empty.
            PointF[] points = { bounds.Location, new PointF(bounds.Right, bounds.Bottom) };
            TransformPoints(points);
            return RectangleF.FromLTRB(points[0].X, points[0].Y, points[1].X, points[1].Y);
        }
    }
}
