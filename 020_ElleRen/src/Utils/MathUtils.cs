using System;
using System.Drawing;

namespace ElleRen.Utils
{
    public static class MathUtils
    {
        public static double DegreeToRad(double degree)
        {
            // Converts degrees to radians; 90 degrees gives 90 / 180 * PI, about 1.5708.
            return degree / 180 * Math.PI;
        }

        /// <summary>
        /// The parameter is named degree but holds radians; PI radians gives 180.
        /// </summary>
        public static double RadToDegrees(double degree)
        {
            return degree / Math.PI * 180;
        }

        /// <summary>
        /// Calculates the distance between a point and an infinite line segment.
        /// </summary>
        /// <param name="line">The line which identifies the infinite line.</param>
        /// <param name="point">The point.</param>
        /// <returns>Distance in pixels between the line and the point. There are no endings on the line segment.</returns>
        public static double GetDistanceBetweenPointAndInfiniteLine(Line line, PointF point)
        {
            return GetDistanceBetweenPointAndInfiniteLine(new PointF(line.X1, line.Y1), new PointF(line.X2, line.Y2), point);
        }

        /// <summary>
        /// Calculates the distance between a point and an infinite line segment.
        /// </summary>
        /// <param name="linePoint1">The first point which identifies the infinite line.</param>
        /// <param name="linePoint2">The second point which identifies the infinite line.</param>
        /// <param name="point">The point.</param>
        /// <returns>Distance in pixels between the line and the point. There are no endings on the line segment.</returns>
        public static double GetDistanceBetweenPointAndInfiniteLine(Point linePoint1, Point linePoint2, Point point)
        {
            return GetDistanceBetweenPointAndInfiniteLine((PointF)linePoint1, (PointF)linePoint2, (PointF)point);
        }

        /// <summary>
        /// Calculates the distance between a point and a line segment.
        /// </summary>
        /// <param name="line">The line which identifies the infinite line.</param>
        /// <param name="point">The point.</param>
        /// <returns>Distance in pixels between the line and the point.</returns>
        public static double GetDistanceBetweenPointAndLine(Line line, PointF point)
        {
            return GetDistanceBetweenPointAndLine(new PointF(line.X1, line.Y1), new PointF(line.X2, line.Y2), point);
        }

        /// <summary>
        /// Calculates the distance between a point and a line segment.
        /// </summary>
        /// <param name="linePoint1">The start point of the line segment.</param>
        /// <param name="linePoint2">The end point of the line segment.</param>
        /// <param name="point">The point.</param>
        /// <returns>Distance in pixels between the line and the point.</returns>
        public static double GetDistanceBetweenPointAndLine(Point linePoint1, Point linePoint2, Point point)
        {
            return GetDistanceBetweenPointAndLine((PointF)linePoint1, (PointF)linePoint2, (PointF)point);
        }

        /// <summary>
        /// Calculates the distance between a point and a line segment.
        /// </summary>
        /// <param name="linePoint1">The start point of the line segment.</param>
        /// <param name="linePoint2">The end point of the line segment.</param>
        /// <param name="point">The point.</param>
        /// <returns>Distance in pixels between the line and the point.</returns>
        public static double GetDistanceBetweenPointAndLine(PointF linePoint1, PointF linePoint2, PointF point)
        {
            float ux = point.X - linePoint1.X;
            float uy = point.Y - linePoint1.Y;
            float vx = linePoint2.X - linePoint1.X;
            float vy = linePoint2.Y - linePoint1.Y;
            float uDotV = ux * vx + uy * vy;
            float V2 = vx * vx + vy * vy;
            // Fraction of the segment vector at which the perpendicular foot falls; 0 is
            // linePoint1 and 1 is linePoint2. When both line points coincide V2 is zero and the
            // division yields NaN or infinity in float arithmetic.
            float projVonU = uDotV / V2;

            float nx, ny;
            // A foot before the start clamps to linePoint1, so the distance is measured to that
            // endpoint.
            if (projVonU < 0)
            {
                nx = linePoint1.X;
                ny = linePoint1.Y;
            }
            else if (projVonU > 1)
            {
                nx = linePoint2.X;
                ny = linePoint2.Y;
            }
            else
            {
                nx = linePoint1.X + projVonU * vx;
                ny = linePoint1.Y + projVonU * vy;
            }

            return GetPointDistance(point, new PointF(nx, ny));
        }

        /// <summary>
        /// Calculates the distance between a point and an infinite line segment.
        /// </summary>
        /// <param name="linePoint1">The first point which identifies the infinite line.</param>
        /// <param name="linePoint2">The second point which identifies the infinite line.</param>
        /// <param name="point">The point.</param>
        /// <returns>Distance in pixels between the line and the point. There are no endings on the line segment.</returns>
        public static double GetDistanceBetweenPointAndInfiniteLine(PointF linePoint1, PointF linePoint2, PointF point)
        {
            float ux = point.X - linePoint1.X;
            float uy = point.Y - linePoint1.Y;
            float vx = linePoint2.X - linePoint1.X;
            float vy = linePoint2.Y - linePoint1.Y;
            float uDotV = ux * vx + uy * vy;
            float V2 = vx * vx + vy * vy;
            // Same projection as the segment version but never clamped, so points beyond either
            // end still measure to the extended line; for (0,0)-(10,0) and point (15,3) the result
            // is 3, not the segment distance to (10,0).
            float projVonU = uDotV / V2;

            float nx = linePoint1.X + projVonU * vx;
            float ny = linePoint1.Y + projVonU * vy;

            return GetPointDistance(point, new PointF(nx, ny));
        }

        /// <summary>
        /// Calculates the distance between a point and another point.
        /// </summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <returns>Distance between the points.</returns>
        /// <remarks>http://en.wikipedia.org/wiki/Pythagorean_theorem</remarks>
        public static double GetPointDistance(Point p1, Point p2)
        {
            // Integer differences are widened to double by Math.Pow, so large coordinates do not
            // overflow int when squared.
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        /// <summary>
        /// Calculates the distance between a point and another point.
        /// </summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <returns>Distance between the points.</returns>
        /// <remarks>http://en.wikipedia.org/wiki/Pythagorean_theorem</remarks>
        public static double GetPointDistance(PointF p1, PointF p2)
        {
            // Euclidean distance; (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }
    }
}
