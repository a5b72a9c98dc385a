/*
 * Keeps an ordered list of points treated as connected straight segments and measures it: bounds,
 * total length, width and height, and the point or split at a fraction of the length. A fractional
 * position is found by walking the segments and summing their distances until the target is
 * reached, then interpolating linearly inside that segment. The Points property exposes the live
 * list, so edits made through it affect every later calculation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Utils;

namespace GarreTix.Common.Geometry
{
    public class Polyline
    {
        private List<PointF> points;

        public List<PointF> Points
        {
            get
            {
                return points;
            }
        }

        public bool IsSimpleLine
        {
            get
            {
                return points.Count == 2;
            }
        }

        public Polyline()
        {
            points = new List<PointF>();
        }

        public Polyline(IEnumerable<PointF> points)
        {
            this.points = new List<PointF>(points);
        }

        public Polyline(params PointF[] points)
        {
            this.points = new List<PointF>(points);
        }

        /// <summary>
        /// Reads the coordinates as x, y pairs; an odd count makes the last read run past the array
        /// and throw.
        /// </summary>
        public Polyline(params float[] coordinates)
        {
            points = new List<PointF>(coordinates.Length / 2);
            for (int i = 0; i < coordinates.Length; i += 2)
            {
                points.Add(new PointF(coordinates[i], coordinates[i + 1]));
            }
            
        }

        public Polyline(Line line)
        {
            points = new List<PointF>() { line.StartPoint, line.EndPoint };
        }

        public void Add(PointF point)
        {
            points.Add(point);
        }

        public void Clear()
        {
            points.Clear();
        }
        
        public Line GetLine()
        {
            if (points.Count == 2)
            {
                return new Line(points[0], points[1]);
            }
            return null;
        }

        public void UpdatePoint(int i, PointF point)
        {
            points[i] = point;
        }

        /// <summary>
        /// A null or empty list yields RectangleF.Empty; otherwise min and max start at the first
        /// point and widen over all points.
        /// </summary>
        public RectangleF GetBounds()
        {
            if (points == null || points.Count == 0)
            {
                return RectangleF.Empty;
            }

            float minX = points[0].X;
            float minY = points[0].Y;
            float maxX = points[0].X;
            float maxY = points[0].Y;
            foreach (PointF point in points)
            {
                minX = point.X < minX ? point.X : minX;
                minY = point.Y < minY ? point.Y : minY;

                maxX = point.X > maxX ? point.X : maxX;
                maxY = point.Y > maxY ? point.Y : maxY;
            }
            return RectangleF.FromLTRB(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Fewer than two points give 0; otherwise the distances between consecutive points are
        /// summed.
        /// </summary>
        public double GetLength()
        {
            if (points.Count < 2) 
            {
                return 0.0;
            }
            double totalLength = 0.0;
            PointF lastPoint = points.First();
            foreach (PointF point in points.Skip(1))
            {
                totalLength += MathUtils.GetPointDistance(lastPoint, point);
                lastPoint = point;
            }
            return totalLength;
        }

        /// <summary>
        /// Both halves share the split point. For (0,0), (10,0), (10,10) with position 0.25, the
        /// split distance is 5, which lies half way along segment 0, so the split point is (5,0)
        /// and the halves are [(0,0),(5,0)] and [(5,0),(10,0),(10,10)].
        /// </summary>
        public Polyline[] Split(float position = 0.5f)
        {
            if (position <= 0 || position >= 1)
            {
                throw new ArgumentException("Position must be between 0 and 1 (exclusive)", nameof(position));
            }

            float totalLength = (float)GetLength();
            float splitDistance = position * totalLength;
            
            float currentDistance = 0;
            int splitIndex = 0;
            for (int i = 0; i < points.Count - 1; i ++)
            {
                float distance = (float)MathUtils.GetPointDistance(points[i], points[i + 1]);
                // Picks the first segment whose end reaches the split distance, so a split that
                // lands exactly on a vertex uses the segment before that vertex.
                if (currentDistance + distance >= splitDistance)
                {
                    splitIndex = i;
                    break;
                }
                currentDistance += distance;
            }

            // Turns the remaining distance into a fraction of the chosen segment for linear
            // interpolation.
            float positionInSegment = (splitDistance - currentDistance) / (float)MathUtils.GetPointDistance(points[splitIndex], points[splitIndex + 1]);
            PointF splitPoint = new PointF(
                points[splitIndex].X + positionInSegment * (points[splitIndex + 1].X - points[splitIndex].X),
                points[splitIndex].Y + positionInSegment * (points[splitIndex + 1].Y - points[splitIndex].Y)
            );


            Polyline polyline1 = new Polyline();
            polyline1.Points.AddRange(points.GetRange(0, splitIndex + 1));
            polyline1.Points.Add(splitPoint);

            Polyline polyline2 = new Polyline();
            polyline2.Points.Add(splitPoint);
            polyline2.Points.AddRange(points.GetRange(splitIndex + 1, points.Count - (splitIndex + 1)));

            return new Polyline[] { polyline1, polyline2 };
        }

        public float GetWidth()
        {
            // Enumerable.Min and Max throw on an empty list.
            float xMin = points.Min(x => x.X);
            float xMax = points.Max(x => x.X);
            return xMax - xMin;
        }

        public float GetHeight()
        {
            float yMin = points.Min(x => x.Y);
            float yMax = points.Max(x => x.Y);
            return yMax - yMin;
        }

        public PointF GetPoint(float relativePosition)
        {
            if (points == null || points.Count == 0)
            {
                throw new InvalidOperationException("No points in polyline");
            }

            // Positions at or below 0 and at or above 1 return the end points directly, without
            // walking the segments.
            if (relativePosition <= 0)
            {
                return points[0];
            }
            if (relativePosition >= 1)
            {
                return points[points.Count - 1];
            }

            double totalLength = GetLength();
            double targetDistance = relativePosition * totalLength;
            double cumulativeDistance = 0;

            for (int i = 0; i < points.Count - 1; i++)
            {
                PointF p1 = points[i];
                PointF p2 = points[i + 1];
                double segmentLength = MathUtils.GetPointDistance(p1, p2);

                // With two segments of length 10, position 0.75 targets 15: the first segment ends
                // at 10 and the second reaches 20, so the result is half way along the second.
                if (cumulativeDistance + segmentLength >= targetDistance)
                {
                    double segmentRelativePos = (targetDistance - cumulativeDistance) / segmentLength;
                    return new PointF(
                        (float)(p1.X + (p2.X - p1.X) * segmentRelativePos),
                        (float)(p1.Y + (p2.Y - p1.Y) * segmentRelativePos)
                    );
                }

                cumulativeDistance += segmentLength;
            }

            // Reached when there is only a single point, because then no segment exists to walk.
            return points[0];
        }
    }
}
