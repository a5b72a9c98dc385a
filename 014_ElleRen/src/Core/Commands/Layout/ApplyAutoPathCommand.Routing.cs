using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>The value types that the router of ApplyAutoPathCommand works with.</summary>
    public partial class ApplyAutoPathCommand
    {
        /// <summary>The side of an element that a relationship end leaves from.</summary>
        private enum PortSide
        {
            Top,
            Right,
            Bottom,
            Left
        }

        /// <summary>
        /// A place where a relationship may end on an element: its side, its perimeter position,
        /// the border point and the point in front of it that the route leaves through, and the
        /// penalty for using it.
        /// </summary>
        private class PortCandidate
        {
            public PortCandidate(PortSide side, double position, PointF borderPoint, PointF escapePoint, double penalty)
            {
                Side = side;
                Position = position;
                BorderPoint = borderPoint;
                EscapePoint = escapePoint;
                Penalty = penalty;
            }

            public PortSide Side { get; }
            public double Position { get; }
            public PointF BorderPoint { get; }
            public PointF EscapePoint { get; }
            public double Penalty { get; }
        }

        /// <summary>A start port and an end port tried together, with their joint penalty.</summary>
        private class PortPair
        {
            public PortPair(PortCandidate start, PortCandidate end, double penalty)
            {
                Start = start;
                End = end;
                Penalty = penalty;
            }

            public PortCandidate Start { get; }
            public PortCandidate End { get; }
            public double Penalty { get; }
        }

        /// <summary>A found route: its points, the perimeter positions of its ends and its score (lower is better).</summary>
        private class RouteResult
        {
            public RouteResult(List<PointF> points, double startPosition, double endPosition, double penalty, double score, PortPair pair)
            {
                Points = points;
                StartPosition = startPosition;
                EndPosition = endPosition;
                Penalty = penalty;
                Score = score;
                Pair = pair;
            }

            public List<PointF> Points { get; }
            public double StartPosition { get; }
            public double EndPosition { get; }
            public double Penalty { get; }
            public double Score { get; }
            /// <summary>The ports the route was found for; null for a route that keeps the present ends.</summary>
            public PortPair Pair { get; }
        }

        /// <summary>
        /// What one grid search knows about its ends: the two elements' areas, the corridors in
        /// front of the chosen ports, whether the relation is a flow, and the proximity penalties
        /// already worked out per grid cell.
        /// </summary>
        private class RouteSearchContext
        {
            public RouteSearchContext(PortPair pair, RectangleF sourceObstacle, RectangleF targetObstacle, bool isFlowRelation)
            {
                Pair = pair;
                SourceObstacle = sourceObstacle;
                TargetObstacle = targetObstacle;
                SourceCorridor = GetPortCorridor(pair.Start);
                TargetCorridor = GetPortCorridor(pair.End);
                IsFlowRelation = isFlowRelation;
            }

            public PortPair Pair { get; }
            public RectangleF SourceObstacle { get; }
            public RectangleF TargetObstacle { get; }
            public RectangleF SourceCorridor { get; }
            public RectangleF TargetCorridor { get; }
            public bool IsFlowRelation { get; }
            public Dictionary<Point, double> ProximityPenaltyCache { get; } = new Dictionary<Point, double>();
        }

        /// <summary>A grid cell reached in a given direction (-1 for the start cell).</summary>
        private struct RouteState
        {
            public RouteState(int x, int y, int direction)
            {
                X = x;
                Y = y;
                Direction = direction;
            }

            public int X { get; }
            public int Y { get; }
            public int Direction { get; }
        }

        /// <summary>A cell of the path-finding grid.</summary>
        private struct GridPoint
        {
            public GridPoint(int x, int y)
            {
                X = x;
                Y = y;
            }

            public int X { get; }
            public int Y { get; }
        }

        /// <summary>A control point of the drawn line, in the middle of one route segment (a lane).</summary>
        private class RendererControlPoint
        {
            public RendererControlPoint(PointF point, int segmentIndex, PointF segmentStart, PointF segmentEnd)
            {
                Point = point;
                SegmentIndex = segmentIndex;
                SegmentStart = segmentStart;
                SegmentEnd = segmentEnd;
            }

            public PointF Point { get; }
            public int SegmentIndex { get; }
            public PointF SegmentStart { get; }
            public PointF SegmentEnd { get; }
        }

        /// <summary>A priority queue for the searches: Pop gives the item pushed with the lowest priority.</summary>
        private class BinaryHeap<T>
        {
            private readonly List<KeyValuePair<T, double>> items = new List<KeyValuePair<T, double>>();

            public int Count => items.Count;

            public void Push(T item, double priority)
            {
                items.Add(new KeyValuePair<T, double>(item, priority));
                int child = items.Count - 1;
                while (child > 0)
                {
                    int parent = (child - 1) / 2;
                    if (items[parent].Value <= items[child].Value)
                        break;
                    Swap(parent, child);
                    child = parent;
                }
            }

            public T Pop()
            {
                T result = items[0].Key;
                int last = items.Count - 1;
                items[0] = items[last];
                items.RemoveAt(last);
                int parent = 0;
                while (true)
                {
                    int smallest = parent, left = 2 * parent + 1, right = left + 1;
                    if (left < items.Count && items[left].Value < items[smallest].Value)
                        smallest = left;
                    if (right < items.Count && items[right].Value < items[smallest].Value)
                        smallest = right;
                    if (smallest == parent)
                        break;
                    Swap(parent, smallest);
                    parent = smallest;
                }
                return result;
            }

            private void Swap(int a, int b)
            {
                KeyValuePair<T, double> item = items[a];
                items[a] = items[b];
                items[b] = item;
            }
        }
    }
}
