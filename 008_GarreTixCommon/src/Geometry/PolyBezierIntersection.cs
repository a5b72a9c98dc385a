/*
 * Holds one crossing between a Bezier chain and a polyline. It records where the crossing lies,
 * its distance from the curve start as GlobalPosition, and its relative position inside the
 * segment that was hit. It also keeps the index of that segment's first point in the curve's point
 * list, which is a multiple of three.
 */
using System.Drawing;

namespace GarreTix.Common.Geometry
{
    public class PolyBezierIntersection
    {
        private PointF location;
        private float segmentPosition;
        private int segmentStartPointIndex;
        private float globalPosition;

        public PointF Location
        {
            get
            {
                return location;
            }
        }

        public float SegmentPosition
        {
            get
            {
                return segmentPosition;
            }
        }

        public int SegmentStartPointIndex
        {
            get
            {
                return segmentStartPointIndex;
            }
        }

        public float GlobalPosition
        {
            get
            {
                return globalPosition;
            }
        }

        /// <summary>
        /// Leaves the location at the origin and every number at zero.
        /// </summary>
        public PolyBezierIntersection()
        {
        }

        /// <summary>
        /// Note the parameter order: the global distance comes before the position within the
        /// segment.
        /// </summary>
        public PolyBezierIntersection(PointF location, 
            float globalPosition,
            float segmentPosition, 
            int segmentStartPointIndex)
        {
            this.location = location;
            this.globalPosition = globalPosition;
            this.segmentPosition = segmentPosition;
            this.segmentStartPointIndex = segmentStartPointIndex;
        }

        public PolyBezierIntersection(float x, float y, float globalPosition, float segmentPosition, int segmentStartPointIndex) : this(new PointF(x, y), globalPosition, segmentPosition, segmentStartPointIndex)
        {
        }
    }
}
