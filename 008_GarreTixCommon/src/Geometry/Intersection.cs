using System.Drawing;

namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// A point where two paths cross: SegmentIndex is the index of the end point of the first path's
    /// segment, Offset the relative position along that segment (or along a whole curve).
    /// </summary>
    public class Intersection
    {
        public PointF Location { get; }
        public int SegmentIndex { get; }
        public double Offset { get; }

        public Intersection(PointF location, int segmentIndex, double offset)
        {
            Location = location;
            SegmentIndex = segmentIndex;
            Offset = offset;
        }
    }
}
