using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Properties;

namespace GarreTix.Common.Drawing
{
    public static partial class DrawingUtils
    {
        public static readonly int MaximalCoordinateValue = 10000000;
        private static float dpi = 0;
        /// <summary>
        /// 49 entries, so valid indices run 0 through 48.
        /// </summary>
        private static readonly float[] blendCorrections = new float[]
		{ 
			0, 0, 0, 0, 5, 5, 5, 5, 5, 5, 	//0-9
			4, 3, 3.5f, 3.5f, 3, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f,	//10-19
			2, 2, 2, 1.9f, 1.9f, 1.9f, 1.9f, 1.7f, 1.7f, 	//20-28
			1.7f, 1.7f, 1.3f, 1.3f, 1.3f, 1.3f, 1.3f, 1f, 	//29-36
			1f, 1.1f, 1.1f, 1.1f, 1.1f, 1.2f, 1.2f, 1.2f,	//37-44
			1.2f, 0.8f, 0.8f, 0.8f					//45-48
		};

        /// <summary>
        /// Loaded once by the static initializer and shared by every caller.
        /// </summary>
        private static Image leftShadow = Resources.LeftShadow;
        private static Image rightShadow = Resources.RightShadow;
        private static Image topShadow = Resources.TopShadow;
        private static Image bottomShadow = Resources.BottomShadow;
        private static Image bottomLeftShadow = Resources.LeftBottomShadow;
        private static Image bottomRightShadow = Resources.BottomRightShadow;
        private static Image topLeftShadow = Resources.LeftTopShadow;
        private static Image topRightShadow = Resources.TopRightShadow;

		#region Line Segment intersections
		/// <summary>
        /// Determines whether a line (a, b) intersects the rectangle.
		/// </summary>
		/// <param name="a">The first point defining the line.</param>
		/// <param name="b">The second point defining the line.</param>
		/// <param name="rect">The rectangle to check for intersection.</param>
		/// <returns><c>true</c> if the line intersects the rectangle, <c>false</c> otherwise.</returns>
		public static bool LineIntersectsRectangle(PointF a, PointF b, RectangleF rect)
		{
            // Check if the line segment intersects any of the four edges of the rectangle
            // If either endpoint is inside the rectangle, it intersects
            if (rect.Contains(a) || rect.Contains(b))
				return true;

            // Check each edge of the rectangle
            if (SegmentsIntersect(a, b, new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top)))
                return true;
            if (SegmentsIntersect(a, b, new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom)))
                return true;
            if (SegmentsIntersect(a, b, new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom)))
                return true;
            if (SegmentsIntersect(a, b, new PointF(rect.Left, rect.Bottom), new PointF(rect.Left, rect.Top)))
                return true;

            // Both endpoints lie outside and no edge is touched. Endpoints on the right or bottom
            // edge, which RectangleF.Contains excludes, are still caught by the edge tests.
            return false;
		}

        /// <summary>
        /// Determines whether two line segments intersect.
        /// </summary>
        /// <param name="a">The first point of the first line.</param>
        /// <param name="b">The second point of the first line.</param>
        /// <param name="c">The first point of the second line.</param>
        /// <param name="d">The second point of the second line.</param>
        /// <returns><c>true</c> if the segments intersect, <c>false</c> otherwise.</returns>
        public static bool SegmentsIntersect(PointF a, PointF b, PointF c, PointF d)
        {
            // Orientation of triangle (a, b, c)
            float o1 = Orientation(a, b, c);
            // Orientation of triangle (a, b, d)
            float o2 = Orientation(a, b, d);
            // Orientation of triangle (c, d, a)
            float o3 = Orientation(c, d, a);
            // Orientation of triangle (c, d, b)
            float o4 = Orientation(c, d, b);

            // Special Cases: Collinear points
            // If c is on segment (a, b)
            if (Math.Abs(o1) < 0.001f && IsPointOnSegment(c, a, b)) return true;
            // If d is on segment (a, b)
            if (Math.Abs(o2) < 0.001f && IsPointOnSegment(d, a, b)) return true;
            // If a is on segment (c, d)
            if (Math.Abs(o3) < 0.001f && IsPointOnSegment(a, c, d)) return true;
            // If b is on segment (c, d)
            if (Math.Abs(o4) < 0.001f && IsPointOnSegment(b, c, d)) return true;

            // General Case: Segments cross each other
            // They intersect if the orientations (signs) are different for both pairs
            bool p1p1 = (o1 > 0) != (o2 > 0);
            bool p2p2 = (o3 > 0) != (o4 > 0);

            // A proper crossing needs c and d on opposite sides of ab, and a and b on opposite
            // sides of cd.
            return p1p1 && p2p2;
        }

        private static float Orientation(PointF a, PointF b, PointF c)
        {
            // Twice the signed area of triangle (a, b, c): positive when c lies on one side of ab,
            // negative on the other, near zero when collinear. For a=(0,0), b=(1,0), c=(0,1) it
            // gives 1*1 - 0*0 = 1. The value grows with segment length, so the 0.001 tolerance is
            // in squared coordinate units.
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        /// <summary>
        /// Checks only the bounding box of (a, b), padded by 0.001, so it means "on the segment"
        /// only when the caller has already found p collinear.
        /// </summary>
        private static bool IsPointOnSegment(PointF p, PointF a, PointF b)
        {
            return p.X >= Math.Min(a.X, b.X) - 0.001f && p.X <= Math.Max(a.X, b.X) + 0.001f &&
                   p.Y >= Math.Min(a.Y, b.Y) - 0.001f && p.Y <= Math.Max(a.Y, b.Y) + 0.001f;
        }

		#endregion
	}
}
