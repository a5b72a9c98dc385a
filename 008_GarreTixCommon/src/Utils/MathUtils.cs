/*
 * Geometry helpers for drawing code: angle conversion, point-to-segment and point-to-line
 * distances, aspect-ratio fitting, rotation, nearest-edge lookup and clamping of values to a
 * range. Most distance helpers funnel into the PointF overload of GetDistanceBetweenPointAndLine,
 * which projects the point onto a segment and then measures with GetPointDistance. GetNearestSide,
 * GetNearestLine and GetDistanceBetweenPointAndRectangle build on that projection to pick the
 * closest edge or segment. No method keeps state between calls.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace GarreTix.Common.Utils
{
    public static class MathUtils
    {
        /// <summary>
        /// Extension on double that scales by π/180, so 180 becomes π and 90 becomes π/2.
        /// </summary>
        public static double DegreeToRad(this double degree)
        {
            return degree / 180f * Math.PI;
        }

        /// <summary>
        /// Inverse of DegreeToRad: multiplies the radian value passed as degree by 180/π, so π
        /// gives 180.
        /// </summary>
        public static double RadToDegrees(double degree)
        {
            return degree / Math.PI * 180;
        }

        /// <summary>
        /// Measures to the whole line through the Line's two end points, not clipped at them; it
        /// unpacks X1,Y1 and X2,Y2 and defers to the PointF overload.
        /// </summary>
        public static double GetDistanceBetweenPointAndInfiniteLine(Line line, PointF point)
        {
            return GetDistanceBetweenPointAndInfiniteLine(new PointF(line.X1, line.Y1), new PointF(line.X2, line.Y2), point);
        }

        /// <summary>
        /// Same unpacking as above, but measures to the segment between the end points.
        /// </summary>
        public static double GetDistanceBetweenPointAndLine(Line line, PointF point)
        {
            return GetDistanceBetweenPointAndLine(new PointF(line.X1, line.Y1), new PointF(line.X2, line.Y2), point);
        }

        /// <summary>
        /// Integer points are widened to PointF so one implementation serves both.
        /// </summary>
        public static double GetDistanceBetweenPointAndLine(Point linePoint1, Point linePoint2, Point point)
        {
            return GetDistanceBetweenPointAndLine((PointF)linePoint1, (PointF)linePoint2, (PointF)point);
        }

        /// <summary>
        /// Projects point onto the segment. param is the foot's position along it, 0 at linePoint1
        /// and 1 at linePoint2, and values outside 0..1 are clamped to the nearer end. Example: for
        /// segment (0,0)-(10,0) and point (5,3), dot is 50, len_sq is 100 and param is 0.5, so the
        /// foot is (5,0) and the distance is 3. For point (-4,3), param is -0.4, so the foot is
        /// (0,0) and the distance is 5.
        /// </summary>
        public static double GetDistanceBetweenPointAndLine(PointF linePoint1, PointF linePoint2, PointF point)
        {
            float A = point.X - linePoint1.X;
            float B = point.Y - linePoint1.Y;
            float C = linePoint2.X - linePoint1.X;
            float D = linePoint2.Y - linePoint1.Y;

            float dot = A * C + B * D;
            float len_sq = C * C + D * D;
            // When both end points coincide, len_sq and dot are both 0, so param is NaN. No
            // comparison below is then true, the foot coordinates become NaN, and so does the
            // result.
            float param = dot / len_sq;

            float xx, yy;

            if (param < 0)
            {
                xx = linePoint1.X;
                yy = linePoint1.Y;
            }
            else if (param > 1)
            {
                xx = linePoint2.X;
                yy = linePoint2.Y;
            }
            else
            {
                xx = linePoint1.X + param * C;
                yy = linePoint1.Y + param * D;
            }

            return GetPointDistance(point, new PointF(xx, yy));
        }

        /// <summary>
        /// Uses the same projection as the segment version but never clamps param, so the foot may
        /// lie beyond either end. For segment (0,0)-(10,0) and point (-4,3), the foot is (-4,0) and
        /// the distance is 3.
        /// </summary>
        public static double GetDistanceBetweenPointAndInfiniteLine(PointF linePoint1, PointF linePoint2, PointF point)
        {
            float A = point.X - linePoint1.X; 
            float B = point.Y - linePoint1.Y;
            float C = linePoint2.X - linePoint1.X;
            float D = linePoint2.Y - linePoint1.Y;

            float dot = A * C + B * D;
            float len_sq = C * C + D * D;
            float param = dot / len_sq;

            float xx, yy;

            xx = linePoint1.X + param * C;
            yy = linePoint1.Y + param * D;

            return GetPointDistance(point, new PointF(xx, yy));
        }

        /// <summary>
        /// decimal.GetBits()[3] is the flags word whose bits 16–23 hold the scale, and on
        /// little-endian hardware byte 2 of its bytes is that scale. Trailing zeros count, so 1.50m
        /// gives 2 and 1.5m gives 1.
        /// </summary>
        public static int GetDecimalPlaces(decimal value)
        {
            return BitConverter.GetBytes(decimal.GetBits(value)[3])[2];
        }

        /// <summary>
        /// Euclidean distance; for (0,0) and (3,4) the result is 5.
        /// </summary>
        public static double GetPointDistance(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        public static double GetPointDistance(this PointF p1, PointF p2)
        {
            return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
        }

        /// <summary>
        /// Fits a box with defaultSize's proportions inside bounds, as large as possible and
        /// centred along the axis that has spare room; the smaller of the two scale ratios wins.
        /// Example: defaultSize 4×3 in bounds (0,0,100,100) gives ratios 25 and 33.3, so width
        /// wins, the height is 75, and the result is (0,12.5,100,75).
        /// </summary>
        public static RectangleF GetRectangleWithRatio(SizeF defaultSize, RectangleF bounds)
        {
            float widthRatio = bounds.Width / defaultSize.Width;
            float heightRatio = bounds.Height / defaultSize.Height;

            if (widthRatio < heightRatio)
            {
                // Resize bounds based on width
                float newHeight = widthRatio * defaultSize.Height;
                return new RectangleF(bounds.X, bounds.Y + (bounds.Height - newHeight) / 2, bounds.Width, newHeight);
            }
            else
            {
                // Resize bounds based on height
                float newWidth = heightRatio * defaultSize.Width;
                return new RectangleF(bounds.X + (bounds.Width - newWidth) / 2, bounds.Y, newWidth, bounds.Height);
            }
        }

        /// <summary>
        /// Keeps X and Y and scales the height by newWidth/bounds.Width, so 200×100 resized to
        /// width 50 becomes 50×25.
        /// </summary>
        public static RectangleF ResizeRectWidthWithRatio(RectangleF bounds, float newWidth)
        {
            return new RectangleF(bounds.X, bounds.Y, newWidth, bounds.Height * (newWidth / bounds.Width));
        }

        /// <summary>
        /// Standard 2D rotation of rotatedPoint about centerPoint by angle degrees; in a y-down
        /// drawing space a positive angle turns clockwise on screen. Example: centre (0,0), point
        /// (1,0) and angle 90 give about (0,1).
        /// </summary>
        public static PointF RotatePoint(PointF centerPoint, PointF rotatedPoint, float angle)
        {
            // Any whole multiple of 360, including 0 and negatives such as -720, returns the input
            // unchanged and skips the float rounding of the trig below.
            if (angle % 360 == 0) return rotatedPoint;

            double rad = DegreeToRad(angle);
            double x = Math.Cos(rad) * (rotatedPoint.X - centerPoint.X)
                                            - Math.Sin(rad) * (rotatedPoint.Y - centerPoint.Y) + centerPoint.X;
            double y = Math.Sin(rad) * (rotatedPoint.X - centerPoint.X)
                                            + Math.Cos(rad) * (rotatedPoint.Y - centerPoint.Y) + centerPoint.Y;

            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Inclusive at both ends and works whichever end is larger, so (5, 10, 0) and (5, 0, 10)
        /// both return true.
        /// </summary>
        public static bool IsValueBetween(float value, float rangeStart, float rangeEnd)
        {
            if (rangeStart > rangeEnd)
                return rangeEnd <= value && rangeStart >= value;
            else
                return rangeStart <= value && rangeEnd >= value;
        }

        /// <summary>
        /// Measures the point's distance to each side segment of bounds, so a point beyond a corner
        /// measures to that corner, and returns the side with the smallest value via OrderBy.
        /// </summary>
        public static Side GetNearestSide(RectangleF bounds, PointF point)
        {
            double right = Math.Abs(GetDistanceBetweenPointAndLine(Line.GetRightSideOfRect(bounds), point));
            double left = Math.Abs(GetDistanceBetweenPointAndLine(Line.GetLeftSideOfRect(bounds), point));
            double top = Math.Abs(GetDistanceBetweenPointAndLine(Line.GetTopSideOfRect(bounds), point));
            double bottom = Math.Abs(GetDistanceBetweenPointAndLine(Line.GetBottomSideOfRect(bounds), point));

            var dict = new Dictionary<Side, double>
            {
                { Side.Left, left },
                { Side.Right, right },
                { Side.Top, top },
                { Side.Bottom, bottom}
            };

            return dict.OrderBy(x => x.Value).FirstOrDefault().Key;
        }

        /// <summary>
        /// Treats linePoints as a polyline and returns the segment closest to point. With fewer
        /// than two points no segment is built and null is returned; on a tie the earlier segment
        /// stays, because the comparison is strict.
        /// </summary>
        public static Line GetNearestLine(List<PointF> linePoints, PointF point)
        {
            Line nearestLine = null;
            double nearestDistance = 0;
            for (int i = 0; i < linePoints.Count - 1; i++)
            {
                Line line = new Line(linePoints[i], linePoints[i + 1]);
                double distance = GetDistanceBetweenPointAndLine(line, point);
                if (nearestLine == null || nearestDistance > distance)
                {
                    nearestLine = line;
                    nearestDistance = distance;
                }
            }

            return nearestLine;
        }

        public static PointF GetRelativeLocation(RectangleF mainBounds, RectangleF innerBounds)
        {
            // Offset of innerBounds' top-left corner from mainBounds' top-left corner: a main
            // rectangle at (4,6) and an inner one at (10,10) give (6,4).
            return new PointF(innerBounds.X - mainBounds.X, innerBounds.Y - mainBounds.Y);
        }

        /// <summary>
        /// Clamps value into minimum..maximum, checking minimum first, so 15 with 0..10 gives 10
        /// and -3 gives 0. The overloads below repeat the same two comparisons for decimal, float,
        /// double, short, byte, DateTime, TimeSpan and long.
        /// </summary>
        public static int FixValueToRange(int value, int minimum, int maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static decimal FixValueToRange(decimal value, decimal minimum, decimal maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static float FixValueToRange(float value, float minimum, float maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }


        public static double FixValueToRange(double value, double minimum, double maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static short FixValueToRange(short value, short minimum, short maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static byte FixValueToRange(byte value, byte minimum, byte maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static DateTime FixValueToRange(DateTime value, DateTime minimum, DateTime maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static TimeSpan FixValueToRange(TimeSpan value, TimeSpan minimum, TimeSpan maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        public static long FixValueToRange(long value, long minimum, long maximum)
        {
            if (value < minimum)
                return minimum;
            if (value > maximum)
                return maximum;
            return value;
        }

        /// <summary>
        /// angleRad is in radians, measured from the +X axis. Each coordinate is cast to int, which
        /// truncates toward zero, so the point lands on whole units: centre (0,0), radius 10 and
        /// angle π/4 give 7.07, which becomes (7,7).
        /// </summary>
        public static PointF GetPointAtAngle(PointF center, float angleRad, float radius)
        {
            float x = (float)(int)(center.X + radius * Math.Cos(angleRad));
            float y = (float)(int)(center.Y + radius * Math.Sin(angleRad));

            return new PointF(x, y);
        }
            
        /// <summary>
        /// Approximates the ellipse perimeter as 2π·√((a²+b²)/2), where a and b are the half-width
        /// and half-height. The formula is exact for a circle, so a 10×10 box gives 10π.
        /// </summary>
        public static double GetEllipseCircumference(RectangleF bounds)
        {
            float radiusX = bounds.Width / 2;
            float radiusY = bounds.Height / 2;
            return 2 * Math.PI * Math.Sqrt((radiusX * radiusX + radiusY * radiusY) / 2);
        }

        /// <summary>
        /// Distance between the centres that DrawingUtils.GetCenter returns for the two rectangles,
        /// not the gap between their edges.
        /// </summary>
        public static double GetDistance(RectangleF bounds1, RectangleF bounds2)
        {
            return GetPointDistance(DrawingUtils.GetCenter(bounds1), DrawingUtils.GetCenter(bounds2));
        }

        /// <summary>
        /// Smallest segment distance from location to the lines that DrawingUtils.GetRectangleLines
        /// yields for bounds. A point inside still measures to its nearest edge unless insideAsZero
        /// is set; if no lines come back, double.MaxValue is returned.
        /// </summary>
        public static double GetDistanceBetweenPointAndRectangle(PointF location, RectangleF bounds, bool insideAsZero = false)
        {
            if (insideAsZero && bounds.Contains(location))
            {
                return 0;
            }

            double minimumDistance = double.MaxValue;

            foreach (var line in DrawingUtils.GetRectangleLines(bounds))
            {
                var lineLength = GetDistanceBetweenPointAndLine(line, location);
                if (lineLength < minimumDistance)
                {
                    minimumDistance = lineLength;
                }
            }

            return minimumDistance;
        }

        /// <summary>
        /// Euclid's algorithm by remainders: the larger value is reduced modulo the smaller until
        /// one of them is 0, and a | b then yields the other. Example: for 12 and 18, b becomes 6,
        /// then a becomes 0, and the result is 6. Two zeros return 0.
        /// </summary>
        public static int GreatestCommonDivisor(int a, int b)
        {
            while (a != 0 && b != 0)
            {
                if (a > b)
                    a %= b;
                else
                    b %= a;
            }

            return a | b;
        }

        /// <summary>
        /// Angles are in degrees, and the +360 step normalises inputs down to -360. Example: start
        /// 350 with sweep 20 gives end 10, so the wrap-around branch accepts 5 and rejects 20. A
        /// sweep of 360 makes end equal start, which also lands in that branch and accepts every
        /// angle.
        /// </summary>
        public static bool IsAngleInSweep(double startAngle, double sweepAngle, double compareAngle)
        {
            // 1. 规范化角度到[0,360)
            startAngle = (startAngle + 360) % 360;
            compareAngle = (compareAngle + 360) % 360;

            // 2. 计算扫掠终止角度
            double endAngle = (startAngle + sweepAngle) % 360;

            // 3. 判断角度是否在正扫掠区间
            if (startAngle < endAngle)
                return compareAngle >= startAngle && compareAngle <= endAngle;

            // 4. 判断角度是否在跨越0°的扫掠区间
            else
                return compareAngle <= endAngle || compareAngle >= startAngle;
        }
    }
}
