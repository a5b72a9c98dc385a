using GarreTix.Common.Geometry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElleRen.Core.Geometry;

namespace ElleRen.Core.Utils
{
    public static class MathUtils
    {
        public static double DegreeToRad(double degree)
        {
            // Example: 90 degrees gives 90 / 180 * pi, which is pi/2.
            return degree / 180.0d * Math.PI;
        }

        /// <summary>
        /// Despite its name, the parameter is in radians.
        /// </summary>
        public static double RadToDegrees(double degree)
        {
            return degree / Math.PI * 180.0d;
        }

        /// <summary>
        /// Returns the distance from the line to the point. The line is treated as infinite
        /// </summary>
        /// <param name="line"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double GetDistanceBetweenPointAndInfiniteLine(Line line, System.Drawing.PointF point)
        {
            return MathUtils.GetDistanceBetweenPointAndInfiniteLine(new System.Drawing.PointF(line.X1, line.Y1), new System.Drawing.PointF(line.X2, line.Y2), point);
        }

        /// <summary>
        /// Returns the distance from the line to the point. The line is treated as infinite
        /// </summary>
        /// <param name="linePoint1"></param>
        /// <param name="linepoint2"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double GetDistanceBetweenPointAndInfiniteLine(System.Drawing.Point linePoint1, System.Drawing.Point linePoint2, System.Drawing.Point point)
        {
            return GetDistanceBetweenPointAndInfiniteLine((System.Drawing.PointF)linePoint1, (System.Drawing.PointF)linePoint2, (System.Drawing.PointF)point);
        }

        /// <summary>
        /// Returns the distance from the line to the specified point
        /// </summary>
        /// <param name="line"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double GetDistanceBetweenPointAndLine(Line line, System.Drawing.PointF point)
        {
            return MathUtils.GetDistanceBetweenPointAndLine(new System.Drawing.PointF(line.X1, line.Y1), new System.Drawing.PointF(line.X2, line.Y2), point);
        }

        /// <summary>
        /// Returns the distance from the line to the specified point
        /// </summary>
        /// <param name="linePoint1"></param>
        /// <param name="linepoint2"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double GetDistanceBetweenPointAndLine(System.Drawing.Point linePoint1, System.Drawing.Point linePoint2, System.Drawing.Point point)
        {
            return GetDistanceBetweenPointAndLine((System.Drawing.PointF)linePoint1, (System.Drawing.PointF)linePoint2, (System.Drawing.PointF)point);
        }

        /// <summary>
        /// Returns the distance from the line to the specified point
        /// </summary>
        /// <param name="linePoint1"></param>
        /// <param name="linepoint2"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double GetDistanceBetweenPointAndLine(System.Drawing.PointF linePoint1, System.Drawing.PointF linePoint2, System.Drawing.PointF point)
        {
            // Projects the point onto segment 1→2. len is the projection as a fraction of the
            // segment length: below 0 clamps to point 1, above 1 to point 2. Example: segment
            // (0,0)-(10,0) with point (15,3) gives len 1.5, so the distance is measured to (10,0),
            // giving about 3.6.
            float dx = point.X - linePoint1.X;
            float dy = point.Y - linePoint1.Y;

            float dx2 = linePoint2.X - linePoint1.X;
            float dy2 = linePoint2.Y - linePoint1.Y;

            float dotProduct = dx * dx2 + dy * dy2;
            // When the two line points coincide, len2 is 0, and the division yields NaN or
            // infinity instead of throwing.
            float len2 = dx2 * dx2 + dy2 * dy2;
            float len = dotProduct / len2;

            float resX, resY;

            if (len < 0)
            {
                resX = linePoint1.X;
                resY = linePoint1.Y;
            }
            else if (len > 1)
            {
                resX = linePoint2.X;
                resY = linePoint2.Y;
            }
            else
            {
                resX = linePoint1.X + len * dx2;
                resY = linePoint1.Y + len * dy2;
            }

            return GetPointDistance(point, new System.Drawing.PointF(resX, resY));
        }

        /// <summary>
        /// Returns the distance from the line to the specified point if the border as infinite
        /// </summary>
        /// <param name="linePoint1"></param>
        /// <param name="linepoint2"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static double GetDistanceBetweenPointAndInfiniteLine(System.Drawing.PointF linePoint1, System.Drawing.PointF linePoint2, System.Drawing.PointF point)
        {
            float dx = point.X - linePoint1.X;
            float dy = point.Y - linePoint1.Y;

            float dx2 = linePoint2.X - linePoint1.X;
            float dy2 = linePoint2.Y - linePoint1.Y;

            float dotProduct = dx * dx2 + dy * dy2;
            float len2 = dx2 * dx2 + dy2 * dy2;
            // Unlike the segment version, len is not clamped, so the foot of the perpendicular may
            // lie beyond either end point.
            float len = dotProduct / len2;

            float resX, resY;
            resX = linePoint1.X + len * dx2;
            resY = linePoint1.Y + len * dy2;

            return GetPointDistance(point, new System.Drawing.PointF(resX, resY));
        }

        public static double GetPointDistance(System.Drawing.Point p1, System.Drawing.Point p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        public static double GetPointDistance(System.Drawing.PointF p1, System.Drawing.PointF p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        /// <summary>
        /// Fits a rectangle with defaultSize's aspect ratio inside bounds, centred along the axis
        /// with spare room. Example: a 2x1 default in a 100x100 bounds gives a 100x50 rectangle at
        /// Y+25.
        /// </summary>
        public static System.Drawing.RectangleF GetRectangleWithRatio(System.Drawing.SizeF defaultSize, System.Drawing.RectangleF bounds)
        {
            float ratioW = bounds.Width / defaultSize.Width;
            float ratioH = bounds.Height / defaultSize.Height;

            float newHeight;
            if (ratioW < ratioH)
            {
                newHeight = ratioW * defaultSize.Height;

                return new System.Drawing.RectangleF(bounds.X, bounds.Y + (bounds.Height - newHeight) / 2, bounds.Width, newHeight);
            }
            else
            {
                float newWidth = ratioH * defaultSize.Width;
                return new System.Drawing.RectangleF(bounds.X + (bounds.Width - newWidth) / 2, bounds.Y, newWidth, bounds.Height);
            }
        }

        public static System.Drawing.RectangleF ResizeRectWidthWithRatio(System.Drawing.RectangleF bounds, float newWidth)
        {
            // Keeps the aspect ratio. A zero bounds.Width gives NaN or infinite height.
            return new System.Drawing.RectangleF(bounds.X, bounds.Y, newWidth, bounds.Height * (newWidth / bounds.Width));
        }

        /// <summary>
        /// Rotates a point with the specified angle around the center
        /// </summary>
        /// <param name="centerPoint"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static System.Drawing.PointF RotatePoint(System.Drawing.PointF centerPoint, System.Drawing.PointF rotatedPoint, float angle)
        {
            // Any multiple of 360, including 0, returns the point unchanged and skips the trig
            // rounding error.
            if (angle % 360 == 0)
            {
                return rotatedPoint;
            }
            double angleRad = MathUtils.DegreeToRad(angle);
            // Standard 2D rotation about the centre. With the y-down screen axis, a positive angle
            // turns clockwise on screen.
            double x = Math.Cos(angleRad) * (rotatedPoint.X - centerPoint.X) - Math.Sin(angleRad) * (rotatedPoint.Y - centerPoint.Y) + centerPoint.X;
            double y = Math.Sin(angleRad) * (rotatedPoint.X - centerPoint.X) + Math.Cos(angleRad) * (rotatedPoint.Y - centerPoint.Y) + centerPoint.Y;
            return new System.Drawing.PointF((float)x, (float)y);
        }

        /// <summary>
        /// Check wether the specified value is within the range
        /// This method does not check if the value is between rangeStart and rangeEnd it just check upper bound and lower bound
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rangeStart"></param>
        /// <param name="ragneEnd"></param>
        /// <returns></returns>
        public static bool IsValueBetween(float value, float rangeStart, float rangeEnd)
        {
            // Bounds may be given in either order, and both ends are inclusive.
            if (rangeStart > rangeEnd)
            {
                return rangeEnd <= value  && rangeStart >= value;
            }

            return rangeStart <= value && rangeEnd >= value;
        }

        public static Side GetNearestSide(System.Drawing.RectangleF bounds, System.Drawing.PointF point)
        {
            double disRight = Math.Abs(MathUtils.GetDistanceBetweenPointAndLine(Line.GetRightSideOfRect(bounds), point));
            double disLeft = Math.Abs(MathUtils.GetDistanceBetweenPointAndLine(Line.GetLeftSideOfRect(bounds), point));
            double disTop = Math.Abs(MathUtils.GetDistanceBetweenPointAndLine(Line.GetTopSideOfRect(bounds), point));
            double disBottom = Math.Abs(MathUtils.GetDistanceBetweenPointAndLine(Line.GetBottomSideOfRect(bounds), point)); 

            // Distances are measured to the finite sides. On a tie, OrderBy is stable, so the
            // order Left, Right, Top, Bottom decides.
            return new Dictionary<Side, double>{ {Side.Left, disLeft}, {Side.Right, disRight}, {Side.Top, disTop}, { Side.Bottom, disBottom} }.OrderBy(x => x.Value).FirstOrDefault().Key;
        }

        /// <summary>
        /// Returns the nearest segment between consecutive points, or null when fewer than two
        /// points are given. On equal distances the first segment wins.
        /// </summary>
        public static Line GetNearestLine(List<System.Drawing.PointF> linePoints, System.Drawing.PointF point)
        {
            Line nearesLine = null;
            double nearestDistance = 0;

            for (int i = 0; i < linePoints.Count - 1; i++)
            {
                Line currentLine = new Line(linePoints[i], linePoints[i + 1]);
                double distance = GetDistanceBetweenPointAndLine(currentLine, point);

                if (nearesLine == null || nearestDistance > distance)
                {
                    nearesLine = currentLine;
                    nearestDistance = distance;
                }
            }

            return nearesLine;
        }

        public static System.Drawing.PointF GetRelativeLocation(System.Drawing.RectangleF mainBounds, System.Drawing.RectangleF innerBounds)
        {
            return new System.Drawing.PointF(innerBounds.X - mainBounds.X, innerBounds.Y - mainBounds.Y);
        }
    }
}
