/*
 * A polyline seeded with exactly two points, so that StartPoint and EndPoint read and write
 * indexes 0 and 1; moving, scaling, grips, saving and loading all come from PolylineElement.
 */
namespace ElleRen.Core.CustomGraphics
{
    /// <summary>A straight line of a graphic from StartPoint to EndPoint.</summary>
    public class LineElement : PolylineElement
    {
        public LineElement()
        {
            points.Add(PointF.Empty);
            points.Add(PointF.Empty);
        }

        protected override string XmlName
        {
            get { return "line"; }
        }

        public PointF StartPoint
        {
            get { return points[0]; }
            set { points[0] = value; }
        }

        public PointF EndPoint
        {
            get { return points[1]; }
            set { points[1] = value; }
        }
    }
}
