/*
 * Models a chain of cubic Bezier segments stored as one flat point list in which each segment
 * shares its end point with the next, so 3n + 1 points make n segments. The constructor measures
 * every segment once and keeps running totals. Those totals drive all arc-length work: mapping a
 * relative position to a segment and a local position, turning intersections and point hits into
 * distances from the start, and choosing where to split. A split builds two new curves that
 * measure themselves again, and the source curve is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections.ObjectModel;
using ElleRen.Core.Geometry;

namespace GarreTix.Common.Geometry
{
    [Serializable]
    public class PolyBezierCurve
    {
        /// <summary>
        /// offsets[i] is the length from the curve start to the end of segment i, so the last entry
        /// equals length; segment lengths 10 and 20 give [10, 30].
        /// </summary>
        private List<PointF> points = new List<PointF>();
        private List<float> offsets = new List<float>();

        private float length;

        public ReadOnlyCollection<PointF> Points
        {
            get
            {
                return points.AsReadOnly();
            }
        }

        public float Length
        {
            get
            {
                return length;
            }
        }

        public PolyBezierCurve(params PointF[] points) : this((IEnumerable<PointF>)points)
        {
        }

        public PolyBezierCurve(IEnumerable<PointF> points)
        {
            this.points.AddRange(points);
            InitializeOffsets();
        }

        private void InitializeOffsets()
        {
            float total = 0;
            
            // Steps by three from each segment's start while four points remain; with 7 points it
            // visits indices 0 and 3, and trailing points that do not complete a segment are
            // ignored.
            for (int i = 0; i < points.Count - 3; i += 3)
            {
                float segmentLength = BezierCurve.CalculateLength(points, i, 0);
                total += segmentLength;
                offsets.Add(total);
            }

            length = total;
        }

        /// <summary>
        /// Returns null when the position maps to no segment, which covers 1.0 and anything outside
        /// [0, 1), because each segment's range excludes its end distance.
        /// </summary>
        public PointF? GetPointAt(double position)
        {
            
            int segmentIndex = 0;
            double segmentPosition = 0;

            BezierCurve bezier = GetBezierSegment(position, out segmentPosition, out segmentIndex);
            if (bezier != null)
            {
                return bezier.GetPointAt((float)segmentPosition);
            }

            return null;
        }

        /// <summary>
        /// Tests every line segment of linePoints against every Bezier segment and collects all
        /// hits in loop order, unsorted.
        /// </summary>
        public List<PolyBezierIntersection> GetIntersectionWith(List<PointF> linePoints)
        {
            List<PolyBezierIntersection> points = new List<PolyBezierIntersection>();

            for (int lineIndex = 0; lineIndex < linePoints.Count - 1; lineIndex ++)
            {
                for (int bezierIndex = 0; bezierIndex < this.points.Count - 3; bezierIndex += 3)
                {
                    float[] xs = new float[] { linePoints[lineIndex].X, linePoints[lineIndex + 1].X };
                    float[] ys = new float[] { linePoints[lineIndex].Y, linePoints[lineIndex + 1].Y };
                    float[] bxs = new float[] { this.points[bezierIndex].X, this.points[bezierIndex + 1].X, this.points[bezierIndex + 2].X, this.points[bezierIndex + 3].X };
                    float[] bys = new float[] { this.points[bezierIndex].Y, this.points[bezierIndex + 1].Y, this.points[bezierIndex + 2].Y, this.points[bezierIndex + 3].Y };

                    List<BezierPoint> intersections = BezierCurve.ComputeIntersections(bxs, bys, xs, ys);
                    foreach (BezierPoint p in intersections)
                    {
                        int segmentIndex = bezierIndex / 3;
                        PolyBezierSegmentCoordinates segment = GetSegmentCoordinates(segmentIndex);
                        // Converts the hit's relative position into a distance from the curve
                        // start; start 10, segment length 20 and relative 0.5 give 20.
                        float score = segment.StartOffset + (p.RelativePosition * segment.Length);
                        points.Add(new PolyBezierIntersection(p.Location, score, p.RelativePosition, bezierIndex));
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// Segment 0 starts at 0; with offsets [10, 30], index 1 gives start 10 and length 20.
        /// </summary>
        private PolyBezierSegmentCoordinates GetSegmentCoordinates(int segmentIndex)
        {
            float start = 0;
            if (segmentIndex > 0)
            {
                start = offsets[segmentIndex - 1];
            }
            return new PolyBezierSegmentCoordinates(start, offsets[segmentIndex] - start);
        }

        public BezierCurve? GetBezierSegment(double globalRelativePosition)
        {
            double segmentPosition = 0;
            int segmentIndex = 0;

            return GetBezierSegment(globalRelativePosition, out segmentPosition, out segmentIndex);
        }

        /// <summary>
        /// Scales the relative position to a distance, finds the segment whose range [previous
        /// total, own total) holds it, and maps that distance linearly into the segment. With
        /// offsets [10, 30], 0.5 gives distance 15, segment 1 and position 0.25. On no match,
        /// segmentIndex is -1 and null is returned.
        /// </summary>
        public BezierCurve? GetBezierSegment(double globalRelativePosition, out double segmentPosition, out int segmentIndex)
        {
            float distance = (float)(globalRelativePosition * length);

            float? previousOffset = 0;
            for (int i = 0; i < offsets.Count; i++)
            {
                float offset = offsets[i];
                
                if (previousOffset <= distance && distance < offset)
                {
                    segmentIndex = i;
                    segmentPosition = (distance - previousOffset.Value) / (offset - previousOffset.Value);
                    int realIndex = i * 3;
                    return new BezierCurve(points[realIndex], points[realIndex + 1], points[realIndex + 2], points[realIndex + 3]);
                }

                previousOffset = offset;
            }

            segmentIndex = -1;
            segmentPosition = 0;
            return null;
        }

        /// <summary>
        /// fromPoint indexes the point list, normally a segment start such as 0, 3 or 6, and
        /// integer division by three gives the segment index; GetRange throws if fewer than four
        /// points follow it.
        /// </summary>
        public PolyBezierCurve[] SplitAt(int fromPoint, double segmentPosition)
        {
            BezierCurve segment = GetBezierSegment(fromPoint);
            return SplitAt(segment, fromPoint / 3, segmentPosition);
        }

        private BezierCurve GetBezierSegment(int fromPoint)
        {
            return new BezierCurve(points.GetRange(fromPoint, 4));
        }
        
        public PolyBezierCurve[] RelativeSplitAt(double relativePosition)
        {
            int segmentIndex;
            double segmentPosition;

            BezierCurve segment = GetBezierSegment(relativePosition, out segmentPosition, out segmentIndex);
            return SplitAt(segment, segmentIndex, segmentPosition);
        }

        public PolyBezierCurve[] SplitAt(double distanceFromStart)
        {
            int segmentIndex;
            double segmentPosition;

            BezierCurve segment = GetBezierSegment(distanceFromStart / this.length, out segmentPosition, out segmentIndex);
            return SplitAt(segment, segmentIndex, segmentPosition);
        }

        /// <summary>
        /// Returns null when no segment was found; otherwise it splits that segment and stitches
        /// each half to the untouched points on its side.
        /// </summary>
        private PolyBezierCurve[] SplitAt(BezierCurve? segment, int segmentIndex, double segmentPosition)
        {
            if (segment == null)
            {
                return null;
            }

            BezierCurve[] splitResult = segment.SplitAt(segmentPosition);

            // Part one copies every point up to and including the split segment's start, then adds
            // the three remaining points of the first half; 7 points split in segment 1 copy
            // points 0 to 3 and end with 7 points.
            List<PointF> part1 = new List<PointF>();
            
            // special case
            if (segmentIndex > 0)
            {
                // points before the split segment start
                part1.AddRange(new List<PointF>(points.GetRange(0, segmentIndex * 3 + 1)));
            }
            else
            {
                part1.Add(splitResult[0].Point1);
            }
            
            // split segment
            part1.Add(splitResult[0].Point2);
            part1.Add(splitResult[0].Point3);
            part1.Add(splitResult[0].Point4);


            PolyBezierCurve poly1 = new PolyBezierCurve(part1);

            // part 2

            List<PointF> part2 = new List<PointF>(new PointF[] { splitResult[1].Point1, splitResult[1].Point2, splitResult[1].Point3 });
            // points after split segment

            PolyBezierCurve poly2;
            // Part two begins with the first three points of the second half and continues from
            // the split segment's original end point, at index (segmentIndex + 1) * 3, through to
            // the last point.
            if ((segmentIndex + 1) * 3 < points.Count)
            {
                int index = (segmentIndex + 1) * 3;
                part2.AddRange(points.GetRange(index, points.Count - index));
            }
            else
            {
                part2.Add(splitResult[1].Point4);
            }
            
            poly2 = new PolyBezierCurve(part2);

            return new PolyBezierCurve[] { poly1, poly2 };
        }

        /// <summary>
        /// Keeps the part after the given distance, or gives null when the split finds no segment.
        /// </summary>
        public PolyBezierCurve? RemoveFromStart(float length)
        {
            PolyBezierCurve[]? splitResult = SplitAt(length);
            
            if (splitResult == null)
            {
                return null;
            }

            return splitResult[1];
        }
        
        /// <summary>
        /// Splits at total length minus the argument and keeps the first part, so the argument is
        /// measured back from the end.
        /// </summary>
        public PolyBezierCurve? RemoveFromEnd(float length)
        {
            PolyBezierCurve[]? splitResult = SplitAt(this.length - length);

            if (splitResult == null)
            {
                return null;
            }

            return splitResult[0];
        }

        /// <summary>
        /// Asks each segment in order for the point's parameter and turns the first hit into a
        /// distance from the curve start.
        /// </summary>
        public double? GetPositionOfPoint(PointF point)
        {
            for (int i = 0; i < points.Count - 3; i += 3)
            {
                double? position = GetBezierSegment(i).GetPositionOfPoint(point);
                if (position != null)
                {
                    PolyBezierSegmentCoordinates coordinates = GetSegmentCoordinates(i / 3);
                    var offset = coordinates.StartOffset;
                    var length = position * coordinates.Length;
                    return offset + length;
                }
            }
            return null;
        }

        public List<PointF> Flatten(int precision = 0)
        {
            if (precision == 0)
            {
                // The default is one sample per five length units, at least 2 and at most 100 per
                // point; length 100 with 7 points gives 20.
                precision = Math.Min(points.Count * 100, Math.Max((int)(this.length / 5), 2));
            }
            List<PointF> flatteningResult = new List<PointF>();
            // Samples run from 0 up to but not including 1, so the curve's final end point is not
            // in the result.
            for (int i = 0; i < precision; i ++)
            {
                PointF? p = GetPointAt(i / (float)precision);
                if (p != null)
                    flatteningResult.Add(p.Value);
            }
            return flatteningResult;
        }

        public void InvertPointOrder()
        {
            points.Reverse();
        }
    }
}
