using System.Xml.Linq;
using RenneTo.Utils;

namespace RenneTo.Svg
{
    /// <summary>
    /// A "polygon" element: a polyline that is closed and may be filled.
    /// </summary>
    public class SvgPolygon : SvgPolyline
    {
        public new static SvgPolygon FromXElement(SvgFile owner, XElement xelem)
        {
            SvgPolygon polygon = new SvgPolygon();
            polygon.Points.AddRange(ParsePoints(XmlUtils.GetValue(xelem.Attribute("points"))));
            return polygon;
        }
    }
}
