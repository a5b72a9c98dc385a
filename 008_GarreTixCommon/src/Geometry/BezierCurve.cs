using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Geometry;

namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// One cubic Bezier segment: start Point1, control points Point2 and Point3, end Point4.
    /// Positions on it are the curve parameter, from 0 at the start to 1 at the end.
    /// </summary>
    [Serializable]
    public class BezierCurve
    {
        private const int MaximumDepth = 10;

        public PointF Point1 { get; }
        public PointF Point2 { get; }
        public PointF Point3 { get; }
        public PointF Point4 { get; }

        public BezierCurve(PointF point1, PointF point2, PointF point3, PointF point4)
        {
            Point1 = point1;
            Point2 = point2;
            Point3 = point3;
            Point4 = point4;
        }

        public BezierCurve(IList<PointF> points)
            : this(points[0], points[1], points[2], points[3])
        {
        }

        public PointF GetPointAt(float position)
        {
            float u = 1 - position;
            float a = u * u * u, b = 3 * u * u * position, c = 3 * u * position * position, d = position * position * position;
            return new PointF(a * Point1.X + b * Point2.X + c * Point3.X + d * Point4.X,
                a * Point1.Y + b * Point2.Y + c * Point3.Y + d * Point4.Y);
        }

        /// <summary>
        /// The two curves that the point at the position divides this one into (de Casteljau).
        /// </summary>
        public BezierCurve[] SplitAt(double position)
        {
            float t = (float)position;
            PointF p12 = Lerp(Point1, Point2, t), p23 = Lerp(Point2, Point3, t), p34 = Lerp(Point3, Point4, t);
            PointF p123 = Lerp(p12, p23, t), p234 = Lerp(p23, p34, t);
            PointF middle = Lerp(p123, p234, t);
            return new[] { new BezierCurve(Point1, p12, p123, middle), new BezierCurve(middle, p234, p34, Point4) };
        }

        /// <summary>
        /// The position of the curve point nearest to the given point, when that lies within one
        /// unit of it; null otherwise.
        /// </summary>
        public double? GetPositionOfPoint(PointF point)
        {
            const int steps = 100;
            double best = 0, bestDistance = double.MaxValue;
            for (int i = 0; i <= steps; i++)
            {
                double distance = Distance(GetPointAt((float)i / steps), point);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = (double)i / steps;
                }
            }
            double step = 1.0 / steps;
            for (int i = 0; i < 20; i++)
            {
                step /= 2;
                foreach (double candidate in new[] { best - step, best + step })
                {
                    if (candidate < 0 || candidate > 1) continue;
                    double distance = Distance(GetPointAt((float)candidate), point);
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        best = candidate;
                    }
                }
            }
            return bestDistance <= 1 ? best : (double?)null;
        }

        /// <summary>
        /// The length of the segment whose four points start at index, found by halving the curve
        /// until its control polygon is as long as its chord; depth counts the halvings so far.
        /// </summary>
        public static float CalculateLength(IList<PointF> points, int index, int depth)
        {
            PointF p1 = points[index], p2 = points[index + 1], p3 = points[index + 2], p4 = points[index + 3];
            double chord = Distance(p1, p4);
            double polygon = Distance(p1, p2) + Distance(p2, p3) + Distance(p3, p4);
            if (depth >= MaximumDepth || polygon - chord < 0.01)
            {
                return (float)((chord + polygon) / 2);
            }
            BezierCurve[] halves = new BezierCurve(p1, p2, p3, p4).SplitAt(0.5);
            return CalculateLength(halves[0].ToArray(), 0, depth + 1) + CalculateLength(halves[1].ToArray(), 0, depth + 1);
        }

        /// <summary>
        /// The points where the cubic with the x and y coordinates bx, by crosses the segment from
        /// (lx[0], ly[0]) to (lx[1], ly[1]), each with its curve position.
        /// </summary>
        public static List<BezierPoint> ComputeIntersections(float[] bx, float[] by, float[] lx, float[] ly)
        {
            var result = new List<BezierPoint>();
            double a = ly[1] - ly[0];
            double b = lx[0] - lx[1];
            double c = lx[0] * (ly[0] - ly[1]) + ly[0] * (lx[1] - lx[0]);
            double[] cx = Coefficients(bx), cy = Coefficients(by);
            double[] polynomial =
            {
                a * cx[0] + b * cy[0],
                a * cx[1] + b * cy[1],
                a * cx[2] + b * cy[2],
                a * cx[3] + b * cy[3] + c
            };
            foreach (double t in CubicRoots(polynomial))
            {
                if (t < 0 || t > 1) continue;
                double x = ((cx[0] * t + cx[1]) * t + cx[2]) * t + cx[3];
                double y = ((cy[0] * t + cy[1]) * t + cy[2]) * t + cy[3];
                double s = lx[1] != lx[0] ? (x - lx[0]) / (lx[1] - lx[0]) : (y - ly[0]) / (ly[1] - ly[0]);
                if (s < 0 || s > 1) continue;
                result.Add(new BezierPoint(new PointF((float)x, (float)y), (float)t));
            }
            return result;
        }

        /// <summary>
        /// The Bezier points (3n + 1 of them) of the cardinal spline through the points: each
        /// segment's handles follow the chord of the neighbouring points, scaled by tension / 3
        /// (0.5 gives a Catmull-Rom spline, 0 straight lines).
        /// </summary>
        public static IEnumerable<PointF> ConvertCardinalSplineToBezier(IList<PointF> points, float tension)
        {
            if (points.Count == 0) yield break;
            yield return points[0];
            for (int i = 0; i < points.Count - 1; i++)
            {
                PointF previous = points[Math.Max(i - 1, 0)], from = points[i], to = points[i + 1], next = points[Math.Min(i + 2, points.Count - 1)];
                yield return new PointF(from.X + (to.X - previous.X) * tension / 3, from.Y + (to.Y - previous.Y) * tension / 3);
                yield return new PointF(to.X - (next.X - from.X) * tension / 3, to.Y - (next.Y - from.Y) * tension / 3);
                yield return to;
            }
        }

        /// <summary>
        /// A smooth curve through the points that leaves the start shape, and enters the end shape,
        /// at right angles to the given sides of them (when a side is given); elsewhere it is the
        /// Catmull-Rom spline through the points.
        /// </summary>
        public static List<PointF> GetSmoothLine(IList<PointF> points, Line startSide, Line endSide)
        {
            List<PointF> result = ConvertCardinalSplineToBezier(points, 0.5f).ToList();
            if (result.Count < 4) return result;
            if (startSide != null) result[1] = GetHandleAcrossSide(result[0], result[3], startSide);
            if (endSide != null) result[result.Count - 2] = GetHandleAcrossSide(result[result.Count - 1], result[result.Count - 4], endSide);
            return result;
        }

        /// <summary>
        /// The handle at the end point, perpendicular to the side and towards the other end of the
        /// segment, a third of the segment long.
        /// </summary>
        private static PointF GetHandleAcrossSide(PointF end, PointF other, Line side)
        {
            double length = side.GetLength();
            double distance = Distance(end, other) / 3;
            if (length == 0 || distance == 0) return end;
            double nx = -(side.Y2 - side.Y1) / length, ny = (side.X2 - side.X1) / length;
            if (nx * (other.X - end.X) + ny * (other.Y - end.Y) < 0)
            {
                nx = -nx;
                ny = -ny;
            }
            return new PointF((float)(end.X + nx * distance), (float)(end.Y + ny * distance));
        }

        /// <summary>
        /// The circular arc from start to end through the third point, as cubic segments of at most a
        /// quarter turn each; null when the three points lie on one line. The arc runs between the
        /// given points; the areas of the shapes at its ends do not change it.
        /// </summary>
        public static PolyBezierCurve GetArcFromThreePoints(PointF start, PointF end, PointF through, RectangleF startArea, RectangleF endArea)
        {
            double d = 2 * (start.X * (through.Y - end.Y) + through.X * (end.Y - start.Y) + end.X * (start.Y - through.Y));
            if (Math.Abs(d) < 1e-6) return null;
            double s2 = start.X * start.X + start.Y * start.Y, t2 = through.X * through.X + through.Y * through.Y, e2 = end.X * end.X + end.Y * end.Y;
            double cx = (s2 * (through.Y - end.Y) + t2 * (end.Y - start.Y) + e2 * (start.Y - through.Y)) / d;
            double cy = (s2 * (end.X - through.X) + t2 * (start.X - end.X) + e2 * (through.X - start.X)) / d;
            double radius = Math.Sqrt((start.X - cx) * (start.X - cx) + (start.Y - cy) * (start.Y - cy));

            double startAngle = Math.Atan2(start.Y - cy, start.X - cx);
            double sweep = NormalizeAngle(Math.Atan2(end.Y - cy, end.X - cx) - startAngle);
            // The sweep goes the way that passes the third point.
            if (NormalizeAngle(Math.Atan2(through.Y - cy, through.X - cx) - startAngle) > sweep) sweep -= 2 * Math.PI;

            int segments = (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 2));
            double step = sweep / segments;
            double handle = 4.0 / 3 * Math.Tan(step / 4) * radius;
            var points = new List<PointF> { start };
            for (int i = 0; i < segments; i++)
            {
                double a1 = startAngle + i * step, a2 = a1 + step;
                points.Add(new PointF((float)(cx + radius * Math.Cos(a1) - handle * Math.Sin(a1)), (float)(cy + radius * Math.Sin(a1) + handle * Math.Cos(a1))));
                points.Add(new PointF((float)(cx + radius * Math.Cos(a2) + handle * Math.Sin(a2)), (float)(cy + radius * Math.Sin(a2) - handle * Math.Cos(a2))));
                points.Add(i == segments - 1 ? end : new PointF((float)(cx + radius * Math.Cos(a2)), (float)(cy + radius * Math.Sin(a2))));
            }
            return new PolyBezierCurve(points);
        }

        /// <summary>
        /// The angle brought into 0 .. 2π.
        /// </summary>
        private static double NormalizeAngle(double angle)
        {
            angle %= 2 * Math.PI;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        private PointF[] ToArray()
        {
            return new[] { Point1, Point2, Point3, Point4 };
        }

        /// <summary>
        /// The power-basis coefficients of one coordinate, highest power first.
        /// </summary>
        private static double[] Coefficients(float[] p)
        {
            return new double[]
            {
                -p[0] + 3 * p[1] - 3 * p[2] + p[3],
                3 * p[0] - 6 * p[1] + 3 * p[2],
                -3 * p[0] + 3 * p[1],
                p[0]
            };
        }

        /// <summary>
        /// The real roots of p[0]t³ + p[1]t² + p[2]t + p[3], falling back to the quadratic and linear
        /// cases when the leading coefficients vanish.
        /// </summary>
        private static IEnumerable<double> CubicRoots(double[] p)
        {
            const double epsilon = 1e-9;
            if (Math.Abs(p[0]) < epsilon)
            {
                if (Math.Abs(p[1]) < epsilon)
                {
                    if (Math.Abs(p[2]) >= epsilon) yield return -p[3] / p[2];
                    yield break;
                }
                double discriminant = p[2] * p[2] - 4 * p[1] * p[3];
                if (discriminant < 0) yield break;
                double root = Math.Sqrt(discriminant);
                yield return (-p[2] + root) / (2 * p[1]);
                if (root > 0) yield return (-p[2] - root) / (2 * p[1]);
                yield break;
            }
            double A = p[1] / p[0], B = p[2] / p[0], C = p[3] / p[0];
            double Q = (3 * B - A * A) / 9;
            double R = (9 * A * B - 27 * C - 2 * A * A * A) / 54;
            double D = Q * Q * Q + R * R;
            if (D >= 0)
            {
                double S = Math.Sign(R + Math.Sqrt(D)) * Math.Pow(Math.Abs(R + Math.Sqrt(D)), 1.0 / 3);
                double T = Math.Sign(R - Math.Sqrt(D)) * Math.Pow(Math.Abs(R - Math.Sqrt(D)), 1.0 / 3);
                yield return -A / 3 + (S + T);
                if (Math.Abs(Math.Sqrt(3) * (S - T) / 2) < epsilon) yield return -A / 3 - (S + T) / 2;
            }
            else
            {
                double theta = Math.Acos(R / Math.Sqrt(-Q * Q * Q));
                for (int k = 0; k < 3; k++) yield return 2 * Math.Sqrt(-Q) * Math.Cos((theta + 2 * k * Math.PI) / 3) - A / 3;
            }
        }

        private static PointF Lerp(PointF from, PointF to, float t)
        {
            return new PointF(from.X + (to.X - from.X) * t, from.Y + (to.Y - from.Y) * t);
        }

        private static double Distance(PointF a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }
    }
}
