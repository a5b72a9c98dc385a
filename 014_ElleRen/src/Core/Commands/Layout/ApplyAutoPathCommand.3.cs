/*
 * Finds and scores orthogonal routes for the command's Relation. FindVisibilityPath runs an A*
 * search over a caller-built node list and adjacency, and FindWeightedGridRoute runs an A* search
 * over the map grid, where each state carries the heading it arrived with. CreateRouteResult
 * passes a candidate through OptimizeOrthogonalRoute and ScorePath, which adds weighted penalties:
 * length, bends, blocked and near-blocked samples, crossings, overlaps with other relations, port
 * sides, detours and excursions. The methods share the map, diagram, currentRoutingArea,
 * preferredRouteBounds and routeBlockingBoundsCache fields, and the blocking list is built on
 * first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Drawing;
using ElleRen.Core;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Metadata;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    ///     Provides functionality to select a relation and apply an automatic orthogonal path.
    /// </summary>
    public partial class ApplyAutoPathCommand : GarreTix.Common.Commands.Command, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Walks the points that SampleSegment yields, using a step of max(10, clearance / 2). At
        /// each point the shortfall against the renderer clearance is squared and weighted by 0.85.
        /// For example, with a clearance of 20 and a sample 12 away from the nearest element, the
        /// shortfall is 8 and the sample adds 64 * 0.85 = 54.4. Samples at or beyond the clearance
        /// add nothing.
        /// </summary>
        private double GetVisibilitySoftObstaclePenalty(PointF start, PointF end)
        {
            double penalty = 0d;
            int preferredClearance = GetRendererSafeClearance();

            foreach (PointF p in SampleSegment(start, end, Math.Max(10, preferredClearance / 2)))
            {
                double d = GetMinimumDistanceFromElement(p);
                double shortage = Math.Max(0d, preferredClearance - d);

                penalty += shortage * shortage * 0.85d;
            }

            return penalty;
        }

        /// <summary>
        /// Compares the candidate segment with every segment of every other relation. A collinear
        /// overlap on the same row or column costs 65 per overlap unit, and a proper crossing costs
        /// a flat 45. Without a diagram the penalty is 0.
        /// </summary>
        private double GetVisibilityExistingLinePenalty(PointF start, PointF end)
        {
            if (diagram == null) return 0d;

            double penalty = 0d;

            foreach (ConcreteRelation other in diagram.AllElements.OfType<ConcreteRelation>())
            {
                if (other == Relation) continue;

                // AllPoints may be null, and a relation with fewer than two points has no segment
                // to compare.
                var points = other.AllPoints?.ToList();
                if (points == null || points.Count < 2) continue;

                for (int i = 1; i < points.Count; i++)
                {
                    PointF op1 = points[i - 1];
                    PointF op2 = points[i];

                    // Diagonal segments of other relations are ignored entirely.
                    if (!(IsSameX(op1, op2) || IsSameY(op1, op2)))
                        continue;

                    bool candidateHorizontal = IsSameY(start, end);
                    bool candidateVertical = IsSameX(start, end);
                    bool otherHorizontal = IsSameY(op1, op2);
                    bool otherVertical = IsSameX(op1, op2);

                    // The 1-unit check keeps parallel lines on different rows from being treated
                    // as overlapping. For example, a shared run of 60 gives 60 / 12 = 5 units,
                    // which is 325.
                    if (candidateHorizontal && otherHorizontal && Math.Abs(start.Y - op1.Y) < 1f)
                    {
                        penalty += GetCollinearOverlapUnits(start, end, op1, op2) * 65;
                    }
                    else if (candidateVertical && otherVertical && Math.Abs(start.X - op1.X) < 1f)
                    {
                        penalty += GetCollinearOverlapUnits(start, end, op1, op2) * 65;
                    }
                    else if (SegmentsProperlyIntersect(start, end, op1, op2))
                    {
                        penalty += 45;
                    }
                }
            }

            return penalty;
        }

        /// <summary>
        /// Runs an A* search over nodes, where each adjacency entry is (neighbour index, edge cost)
        /// and the priority is the cost so far plus the Manhattan distance to the end. The result
        /// is the node points from start to end. It is null when the end is never reached, and a
        /// single point when startIndex equals endIndex.
        /// </summary>
        private List<PointF> FindVisibilityPath(List<PointF> nodes,List<List<(int, double)>> adjacency, int startIndex, int endIndex)
        {
            var open = new BinaryHeap<int>();
            var dist = new double[nodes.Count];
            var previous = new int[nodes.Count];
            var closed = new bool[nodes.Count];

            // Infinity marks an unreached node and -1 marks a node with no predecessor; path
            // rebuilding depends on both markers.
            for (int i = 0; i < nodes.Count; i++)
            {
                dist[i] = Infinity;
                previous[i] = -1;
            }

            dist[startIndex] = 0;
            open.Push(startIndex, Heuristic(nodes[startIndex], nodes[endIndex]));

            while (open.Count > 0)
            {
                int current = open.Pop();
                // Nodes are pushed again whenever their distance improves, so older heap entries
                // for a node already settled are dropped here.
                if (closed[current]) continue;

                closed[current] = true;

                // The search stops once the end node is settled, so nodes farther away are never
                // expanded.
                if (current == endIndex)
                    break;

                foreach (var next in adjacency[current])
                {
                    if (closed[next.Item1]) continue;

                    // A turn is judged from the predecessor recorded for current. If a-b-c is
                    // neither all on one X nor all on one Y, the step pays SameSidePortPenalty.
                    // The first step out of the start has no predecessor and never pays it.
                    double arrivalPortPenalty = 0d;
                    if (previous[current] >= 0)
                    {
                        PointF a = nodes[previous[current]];
                        PointF b = nodes[current];
                        PointF c = nodes[next.Item1];

                        if (!(IsSameX(a, b) && IsSameX(b, c))
                            && !(IsSameY(a, b) && IsSameY(b, c)))
                        {
                            arrivalPortPenalty = SameSidePortPenalty;
                        }
                    }

                    double tentative = dist[current] + next.Item2 + arrivalPortPenalty;

                    if (tentative < dist[next.Item1])
                    {
                        dist[next.Item1] = tentative;
                        previous[next.Item1] = current;
                        open.Push(next.Item1, tentative + Heuristic(nodes[next.Item1], nodes[endIndex]));
                    }
                }
            }

            // Only the start node can lack a predecessor and still be a valid end, so any other
            // end without one was unreachable.
            if (previous[endIndex] < 0 && startIndex != endIndex)
                return null;

            var points = new List<PointF>();
            int stepIndex = endIndex;

            // Follows the predecessor chain back from the end and stops at the start, which gives
            // the points in reverse order.
            while (stepIndex >= 0)
            {
                points.Add(nodes[stepIndex]);
                if (stepIndex == startIndex) break;
                stepIndex = previous[stepIndex];
            }

            points.Reverse();
            return points;
        }

        /// <summary>
        /// Builds a lookup key from coordinates rounded to one decimal with the invariant culture,
        /// so the separator is always a dot. For example, (12.34, 5.06) becomes "12.3:5.1", and
        /// points that round alike share a key.
        /// </summary>
        private string GetVisibilityPointKey(PointF point)
        {
            return Math.Round(point.X, 1).ToString(CultureInfo.InvariantCulture) + ":" +
                   Math.Round(point.Y, 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The Manhattan distance matches routes that move only along the axes.
        /// </summary>
        private double Heuristic(PointF point, PointF end)
        {
            return Math.Abs(point.X - end.X) + Math.Abs(point.Y - end.Y);
        }

        /// <summary>
        /// Snaps both escape points to usable grid cells, then runs an A* search over states made
        /// of cell and heading, so one cell reached from different directions is kept apart and
        /// bend costs stay accurate. The result is the start border point, the start escape point,
        /// the grid cells as real points, the end escape point and the end border point. It is null
        /// when either escape point cannot be snapped, when the open set empties, or when
        /// MaxSearchIterations pops pass without reaching the end.
        /// </summary>
        private List<PointF> FindWeightedGridRoute(PortPair pair)
        {
            var context = new RouteSearchContext(
                pair,
                Relation.FromItem.Bounds,
                Relation.ToItem.Bounds,
                IsFlowLayoutRelation(Relation)
            );

            if (!TryFindNearestUsableNode(map.GetPathNode(pair.Start.EscapePoint), context, out GridPoint start)
                || !TryFindNearestUsableNode(map.GetPathNode(pair.End.EscapePoint), context, out GridPoint end))
                return null;

            var open = new BinaryHeap<RouteState>();

            // Heading -1 means no direction yet, so GetBendPenalty charges nothing for the first
            // move.
            var startState = new RouteState(start.X, start.Y, -1);
            var cost = new Dictionary<RouteState, double>
            {
                [startState] = 0d
            };

            var cameFrom = new Dictionary<RouteState, RouteState>();
            var closed = new HashSet<RouteState>();

            open.Push(startState, Heuristic(start.X, start.Y, end.X, end.Y));

            int iterations = 0;
            RouteState endState = default;
            bool found = false;

            // The iteration cap counts every pop, including stale entries that are skipped.
            while (open.Count > 0 && iterations++ < MaxSearchIterations)
            {
                RouteState current = open.Pop();
                // HashSet.Add returns false for a state that was already expanded, so a stale heap
                // entry is skipped.
                if (!closed.Add(current)) continue;

                // The goal test checks the position only, so arriving with any heading ends the
                // search.
                if (current.X == end.X && current.Y == end.Y)
                {
                    endState = current;
                    found = true;
                    break;
                }

                for (int direction = 0; direction < 4; direction++)
                {
                    int nextX = current.X + DirectionDx[direction];
                    int nextY = current.Y + DirectionDy[direction];

                    // IsNodeUsable also rejects coordinates outside the grid, so no separate
                    // bounds check is needed here.
                    if (!IsNodeUsable(nextX, nextY, context)) continue;

                    var next = new RouteState(nextX, nextY, direction);
                    if (closed.Contains(next)) continue;

                    // Each step costs one grid resolution plus the bend, proximity and direction
                    // penalties. For example, a straight move beside a single blocked cell at
                    // Manhattan distance 1 adds (3 + 1 - 1) * 8 = 24.
                    double step = map.Resolution;
                    step += GetBendPenalty(current.Direction, direction);
                    step += GetProximityPenalty(nextX, nextY, context);
                    step += GetDirectionPenalty(direction, context);

                    double newCost = cost[current] + step;

                    // A state is updated on first sight or on a strictly cheaper cost, and the
                    // improved state is pushed again instead of being re-keyed.
                    if (!cost.TryGetValue(next, out double existing) || newCost < existing)
                    {
                        cameFrom[next] = current;
                        cost[next] = newCost;
                        open.Push(next, newCost + Heuristic(nextX, nextY, end.X, end.Y));
                    }
                }
            }

            if (!found) return null;

            var nodes = ReconstructPath(cameFrom, endState)
                .Select(x => map.GetRealPoint(x.X, x.Y))
                .ToList();

            var points = new List<PointF>
            {
                pair.Start.BorderPoint,
                pair.Start.EscapePoint
            };

            foreach (var point in nodes)
                points.Add(point);

            points.Add(pair.End.EscapePoint);
            points.Add(pair.End.BorderPoint);

            return points;
        }


        /// <summary>
        /// Follows cameFrom back from the end state and reverses the list. Every successor state
        /// carries a heading from 0 to 3, so the start state with heading -1 never becomes a key,
        /// and the walk ends on it and includes it.
        /// </summary>
        private List<RouteState> ReconstructPath(
            Dictionary<RouteState, RouteState> cameFrom,
            RouteState endState)
        {
            var list = new List<RouteState>();
            RouteState current = endState;
            list.Add(current);

            while (cameFrom.TryGetValue(current, out RouteState previous))
            {
                current = previous;
                list.Add(current);
            }

            list.Reverse();
            return list;
        }

        /// <summary>
        /// Clamps the node into the grid and returns it when it is usable. Otherwise it scans
        /// square rings of radius 1 to 12 and returns the first usable cell. Ring r holds the 8r
        /// cells where |dx| or |dy| equals r, scanned row by row from dy = -r, so the nearest cell
        /// is judged by the larger axis offset. The method returns false when no ring holds a
        /// usable cell.
        /// </summary>
        private bool TryFindNearestUsableNode(DiagramNode node, RouteSearchContext context, out GridPoint result)
        {
            int startX = Math.Max(0, Math.Min(map.Width - 1, node.X));
            int startY = Math.Max(0, Math.Min(map.Height - 1, node.Y));

            if (IsNodeUsable(startX, startY, context))
            {
                result = new GridPoint(startX, startY);
                return true;
            }

            const int maxRadius = 12;

            for (int radius = 1; radius <= maxRadius; radius++)
            {
                for (int dy = -radius; dy <= radius; dy++)
                {
                    for (int dx = -radius; dx <= radius; dx++)
                    {
                        // Interior cells were already checked at smaller radii, so only cells on
                        // the ring's border are tested.
                        if (Math.Abs(dx) != radius && Math.Abs(dy) != radius) continue;

                        int x = startX + dx;
                        int y = startY + dy;

                        if (!IsNodeUsable(x, y, context)) continue;

                        result = new GridPoint(x, y);
                        return true;
                    }
                }
            }

            result = default;
            return false;
        }

        /// <summary>
        /// A cell inside an endpoint shape is usable only within that endpoint's corridor, whatever
        /// its blocked flag says. Any other cell is usable when it lies on the grid and is not
        /// blocked.
        /// </summary>
        private bool IsNodeUsable(int x, int y, RouteSearchContext context)
        {
            if (map == null || x < 0 || y < 0 || x >= map.Width || y >= map.Height)
                return false;

            PointF realPoint = map.GetRealPoint(x, y);

            if (IsInsideEndpointShape(realPoint, context))
                return IsInsideEndpointCorridor(realPoint, context);

            return !map.IsBlockedNode(x, y);
        }

        /// <summary>
        /// Any change of heading, reversal included, costs the same SameSidePortPenalty. The first
        /// move and straight moves cost nothing.
        /// </summary>
        private double GetBendPenalty(int previousDirection, int newDirection)
        {
            if (previousDirection < 0 || previousDirection == newDirection)
                return 0d;

            return SameSidePortPenalty;
        }

        /// <summary>
        /// Scores a cell by the blocked cells in its diamond of Manhattan radius 3. Each blocked
        /// neighbour adds (4 - distance) * 8, which is 24, 16 or 8. With 4, 8 and 12 cells at
        /// distances 1, 2 and 3, the largest possible penalty is 96 + 128 + 96 = 320. Results are
        /// cached per cell in the search context.
        /// </summary>
        private double GetProximityPenalty(int x, int y, RouteSearchContext context)
        {
            var key = new Point(x, y);
            if (context.ProximityPenaltyCache.TryGetValue(key, out double cached))
                return cached;

            double penalty = 0d;

            const int radius = 3;

            for (int dy = -radius; dy <= radius; dy++)
            {
                for (int dx = -radius; dx <= radius; dx++)
                {
                    int distance = Math.Abs(dx) + Math.Abs(dy);
                    if (distance == 0 || distance > radius) continue;

                    int nx = x + dx;
                    int ny = y + dy;

                    if (nx < 0 || ny < 0 || nx >= map.Width || ny >= map.Height)
                        continue;

                    PointF point = map.GetRealPoint(nx, ny);

                    // Blocked cells of the endpoint shapes are not counted, so the route is not
                    // pushed away from the shapes it must attach to.
                    if (IsInsideEndpointShape(point, context)) continue;
                    if (!map.IsBlockedNode(nx, ny)) continue;

                    penalty += (radius + 1 - distance) * 8d;
                }
            }

            context.ProximityPenaltyCache[key] = penalty;
            return penalty;
        }

        /// <summary>
        /// Compares the offset between the centres of the two endpoint shapes. Flow relations, and
        /// relations where |dy| exceeds 1.25 * |dx|, penalise heading 0 when dy &gt; 0 and heading
        /// 2 when dy &lt; 0. A clearly horizontal offset penalises heading 3 when dx &gt; 0 and
        /// heading 1 when dx &lt; 0. For example, with dx = 100 and dy = 100 neither branch
        /// applies, and the result is 0.
        /// </summary>
        private double GetDirectionPenalty(int direction, RouteSearchContext context)
        {
            PointF fromCenter = GetCenter(Relation.FromItem.Bounds);
            PointF toCenter = GetCenter(Relation.ToItem.Bounds);

            float dx = toCenter.X - fromCenter.X;
            float dy = toCenter.Y - fromCenter.Y;

            const double straightPenalty = RoutingClearance;

            if (context.IsFlowRelation || Math.Abs(dy) > Math.Abs(dx) * 1.25f)
            {
                // Flow relations pay a fixed 35 instead of RoutingClearance.
                if (dy > 0f && direction == 0)
                    return context.IsFlowRelation ? 35d : straightPenalty;

                if (dy < 0f && direction == 2)
                    return context.IsFlowRelation ? 35d : straightPenalty;
            }
            else if (Math.Abs(dx) > Math.Abs(dy) * 1.25f)
            {
                if (dx > 0f && direction == 3)
                    return straightPenalty;

                if (dx < 0f && direction == 1)
                    return straightPenalty;
            }

            return 0d;
        }

        private RouteResult CreateRouteResult(List<PointF> points, PortPair pair)
        {
            return CreateRouteResult(points, pair, 0d);
        }

        /// <summary>
        /// The points are optimized before scoring, so the stored route and its score describe the
        /// same points. All score terms are costs, so the port-pair penalty raises the score and
        /// visualBonus lowers it.
        /// </summary>
        private RouteResult CreateRouteResult(List<PointF> points, PortPair pair, double visualBonus)
        {
            points = OptimizeOrthogonalRoute(points, pair);

            double score = ScorePath(points, pair) + pair.Penalty - visualBonus;
            return new RouteResult(
                points,
                pair.Start.Position,
                pair.End.Position,
                pair.Penalty,
                score,
                pair);
        }

        /// <summary>
        /// Sums weighted costs, so a lower score is a better route. A single blocked sample costs
        /// 100000, which outweighs every ordinary term. For example, a 400-long route with two
        /// bends starts at 400 + 300 = 700 before the other terms are added. Fewer than two points
        /// scores Infinity.
        /// </summary>
        private double ScorePath(List<PointF> points, PortPair pair)
        {
            if (points == null || points.Count < 2)
                return Infinity;

            // Only the local variable is reassigned, so the caller's variable still refers to the
            // list it passed.
            points = SimplifyOrthogonalPoints(points);

            return GetTotalLength(points)
                   + CountBends(points) * 150d
                   + CountBlockedSamples(points, pair) * 100000d
                   + CountNearBlockedSamples(points, pair) * 8d
                   + CountCrossings(points) * 90d
                   + CountOverlappingRelationSegments(points) * 520d
                   + CountBacktrackingSegments(points) * 110d
                   + CountTinySegments(points) * 90d
                   + GetUnsafeRendererControlPointPenalty(points, pair)
                   + GetUnsafeInternalRouteSegmentPenalty(points, pair)
                   + GetPortSideVisualPenalty(pair)
                   + GetDetourLengthPenalty(points, pair)
                   + GetRouteExcursionPenalty(points)
                   + CountMapEdgeSamples(points) * 350d;
        }

        /// <summary>
        /// Adds WrongLockedSidePenalty for each end whose side differs from GetPrimaryPortSide for
        /// the two shapes. It adds 180 more when the end side is not opposite the start side. A
        /// null pair costs nothing.
        /// </summary>
        private double GetPortSideVisualPenalty(PortPair pair)
        {
            if (pair == null)
                return 0d;

            PortSide preferredFromSide = GetPrimaryPortSide(Relation.FromItem.Bounds, Relation.ToItem.Bounds);
            PortSide preferredToSide = GetPrimaryPortSide(Relation.ToItem.Bounds, Relation.FromItem.Bounds);

            double penalty = 0d;

            if (pair.Start.Side != preferredFromSide)
                penalty += WrongLockedSidePenalty;

            if (pair.End.Side != preferredToSide)
                penalty += WrongLockedSidePenalty;

            if (OppositeSide(pair.Start.Side) != pair.End.Side)
                penalty += 180d;

            return penalty;
        }

        /// <summary>
        /// Measures the route length against the Manhattan distance between the border points and
        /// tolerates up to 1.55 times that distance. For example, with a Manhattan distance of 200
        /// and a length of 400, the allowance is 310 and the excess is 90, which costs 90 * 3 +
        /// 8100 * 0.035 = 553.5.
        /// </summary>
        private double GetDetourLengthPenalty(List<PointF> points, PortPair pair)
        {
            if (points == null || points.Count < 2)
                return 0d;

            PointF start = pair?.Start.BorderPoint ?? points[0];
            PointF end = pair?.End.BorderPoint ?? points[points.Count - 1];

            float manhattan = Math.Abs(start.X - end.X) + Math.Abs(start.Y - end.Y);
            // Ends that almost coincide would make the ratio meaningless, so they cost nothing.
            if (manhattan < 1f)
                return 0d;

            double actual = GetTotalLength(points);
            const double AllowedDetourFactor = 1.55d;

            if (actual / manhattan <= AllowedDetourFactor)
                return 0d;

            double excess = actual - manhattan * AllowedDetourFactor;

            return excess * 3d + excess * excess * 0.035d;
        }

        /// <summary>
        /// Charges each route vertex outside preferredRouteBounds by its distance d, as d * 7 + d *
        /// d * 0.08. For example, d = 50 costs 350 + 200 = 550. Interpolated points between
        /// vertices are not checked.
        /// </summary>
        private double GetRouteExcursionPenalty(List<PointF> points)
        {
            if (preferredRouteBounds.IsEmpty)
                return 0d;

            double penalty = 0d;

            foreach (PointF p in points)
            {
                double d = DistanceFromRectangle(p, preferredRouteBounds);
                if (d <= 0d) continue;

                penalty += d * 7d;
                penalty += d * d * 0.08d;
            }

            return penalty;
        }

        /// <summary>
        /// Counts route vertices that fall outside the routing area shrunk by max(10,
        /// RoutingClearance) on every side. An area narrower than twice the margin becomes a
        /// rectangle with negative size that contains no point, so every vertex counts.
        /// </summary>
        private int CountMapEdgeSamples(List<PointF> points)
        {
            if (currentRoutingArea.IsEmpty)
                return 0;

            int count = 0;
            int margin = Math.Max(10, RoutingClearance);

            RectangleF safeArea = RectangleF.Inflate(currentRoutingArea, -margin, -margin);

            foreach (PointF p in points)
            {
                if (!safeArea.Contains(p))
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Returns 0 for points inside or on the rectangle, and otherwise the Euclidean distance to
        /// its nearest edge or corner. For example, a point 3 left of and 4 above a corner gives 5.
        /// </summary>
        private double DistanceFromRectangle(PointF point, RectangleF rect)
        {
            float dx = 0;
            float dy = 0;

            if (point.X < rect.Left) dx = rect.Left - point.X;
            else if (point.X > rect.Right) dx = point.X - rect.Right;

            if (point.Y < rect.Top) dy = rect.Top - point.Y;
            else if (point.Y > rect.Bottom) dy = point.Y - rect.Bottom;

            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Samples at max(6, Resolution / 2), or every 10 units when there is no map, because the
        /// null resolution falls back to 10. Only the interior points that SamplePath yields are
        /// tested, not the vertices.
        /// </summary>
        private int CountBlockedSamples(List<PointF> points, PortPair pair)
        {
            int count = 0;
            foreach (PointF point in SamplePath(points, Math.Max(6, map?.Resolution / 2 ?? 10)))
            {
                if (IsPointBlockedForRoute(point, pair))
                    count++;
            }

            return count;
        }

        /// <summary>
        /// A blocked sample adds 10 and skips its probes. Any other sample probes four points
        /// offset by max(6, Resolution) along the axes and adds 1 for each blocked probe, so one
        /// sample contributes 0 to 4 or 10.
        /// </summary>
        private int CountNearBlockedSamples(List<PointF> points, PortPair pair)
        {
            if (map == null)
                return 0;

            int count = 0;
            foreach (PointF point in SamplePath(points, Math.Max(8, map.Resolution)))
            {
                if (IsPointBlockedForRoute(point, pair))
                {
                    count += 10;
                    continue;
                }

                int clearance = Math.Max(6, map.Resolution);
                var offsets = new[]
                {
                    new PointF(clearance, 0),
                    new PointF(-clearance, 0),
                    new PointF(0, clearance),
                    new PointF(0, -clearance)
                };

                foreach (PointF offset in offsets)
                {
                    PointF sample = new PointF(point.X + offset.X, point.Y + offset.Y);
                    if (IsPointBlockedForRoute(sample, pair))
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns true on the first segment that is blocked or diagonal, then on the first blocked
        /// sample. The diagramMap parameter only gates the sample pass and sets its step; the
        /// samples are tested with IsPointBlockedForRoute against the command's own map.
        /// </summary>
        private bool IsPathOverlapping(DiagramMap diagramMap, List<PointF> points, PortPair pair)
        {
            if (points == null || points.Count < 2)
                return false;

            for (int i = 1; i < points.Count; i++)
            {
                if (IsSegmentBlockedForRoute(points[i - 1], points[i], pair))
                    return true;
            }

            if (diagramMap != null)
            {
                foreach (PointF point in SamplePath(points, Math.Max(5, diagramMap.Resolution / 2)))
                {
                    if (IsPointBlockedForRoute(point, pair))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Diagonal segments always count as blocked. A segment may enter an endpoint's own shape
        /// only when both of its ends lie inside that endpoint's port corridor.
        /// </summary>
        private bool IsSegmentBlockedForRoute(PointF start, PointF end, PortPair pair)
        {
            if (!IsSameX(start, end) && !IsSameY(start, end))
                return true;

            foreach (RectangleF rect in GetRouteBlockingBounds())
            {
                if (DoesOrthogonalSegmentIntersectRectangle(start, end, rect))
                    return true;
            }

            if (pair != null)
            {
                if (DoesOrthogonalSegmentIntersectRectangle(start, end, Relation.FromItem.Bounds)
                    && !IsSegmentInsideEndpointCorridor(start, end, pair.Start))
                    return true;

                if (DoesOrthogonalSegmentIntersectRectangle(start, end, Relation.ToItem.Bounds)
                    && !IsSegmentInsideEndpointCorridor(start, end, pair.End))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Shrinks the rectangle by 0.5 on each side, so a segment running along an edge does not
        /// count. For example, a horizontal segment at y = 0 on a rectangle whose top is 0 is
        /// rejected by the y &lt;= Top test. A crossing must also overlap by more than 0.5. Empty
        /// rectangles never intersect, and a diagonal segment always does.
        /// </summary>
        private bool DoesOrthogonalSegmentIntersectRectangle(PointF start, PointF end, RectangleF rect)
        {
            if (rect.Width <= 0f || rect.Height <= 0f)
                return false;

            rect = RectangleF.Inflate(rect, -0.5f, -0.5f);

            if (IsSameY(start, end))
            {
                float y = start.Y;
                if (y <= rect.Top || y >= rect.Bottom) return false;
                return GetIntervalOverlap(start.X, end.X, rect.Left, rect.Right) > 0.5f;
            }

            if (IsSameX(start, end))
            {
                float x = start.X;
                if (x <= rect.Left || x >= rect.Right) return false;
                return GetIntervalOverlap(start.Y, end.Y, rect.Top, rect.Bottom) > 0.5f;
            }

            return true;
        }

        /// <summary>
        /// For an axis-aligned segment, having both ends in the rectangular corridor puts the whole
        /// segment inside it.
        /// </summary>
        private bool IsSegmentInsideEndpointCorridor(PointF start, PointF end, PortCandidate port)
        {
            RectangleF corridor = GetPortCorridor(port);
            return corridor.Contains(start) && corridor.Contains(end);
        }

        /// <summary>
        /// The from shape is checked before the to shape, so a point inside both is judged only by
        /// the start corridor. After that come the blocking rectangles, and last the map's used
        /// area.
        /// </summary>
        private bool IsPointBlockedForRoute(PointF point, PortPair pair)
        {
            if (pair != null)
            {
                RectangleF fromBounds = Relation.FromItem.Bounds;
                if (fromBounds.Contains(point))
                    return !GetPortCorridor(pair.Start).Contains(point);

                RectangleF toBounds = Relation.ToItem.Bounds;
                if (toBounds.Contains(point))
                    return !GetPortCorridor(pair.End).Contains(point);
            }

            foreach (RectangleF rect in GetRouteBlockingBounds())
            {
                if (rect.Contains(point))
                    return true;
            }

            return map != null && map.IsUsedArea(point);
        }

        /// <summary>
        /// Once built, the same list is returned on every later call while the cache field is
        /// non-null, and without a diagram an empty list is cached. Relations and the relation's
        /// own endpoints are excluded. OutlineBounds is used unless it is empty, and Bounds is used
        /// otherwise.
        /// </summary>
        private IEnumerable<RectangleF> GetRouteBlockingBounds()
        {
            if (routeBlockingBoundsCache != null)
                return routeBlockingBoundsCache;

            var list = new List<RectangleF>();

            if (diagram != null)
            {
                // When a routing area is known and ValidateAgainstAllDiagramElements is off, only
                // elements meeting the area widened through DrawingUtils.InflateRectangle by 36
                // are kept. An empty value here disables that filter.
                RectangleF expandedRoutingArea = ValidateAgainstAllDiagramElements || currentRoutingArea.IsEmpty
                    ? RectangleF.Empty
                    : DrawingUtils.InflateRectangle(
                        new RectangleF(currentRoutingArea.X, currentRoutingArea.Y, currentRoutingArea.Width, currentRoutingArea.Height),
                        36f);

                foreach (IConcreteDiagramElement element in diagram.AllElements)
                {
                    if (element == null) continue;
                    if (element is ConcreteRelation) continue;
                    if (element == Relation.FromItem || element == Relation.ToItem) continue;

                    RectangleF bounds = element.OutlineBounds;
                    if (bounds.Width <= 0 || bounds.Height <= 0)
                        bounds = element.Bounds;

                    if (bounds.Width <= 0 || bounds.Height <= 0) continue;
                    if (!expandedRoutingArea.IsEmpty && !bounds.IntersectsWith(expandedRoutingArea)) continue;

                    list.Add(bounds);
                }
            }

            routeBlockingBoundsCache = list;
            return routeBlockingBoundsCache;
        }

        /// <summary>
        /// Yields points lazily, and only strictly inside each segment. With count = ceil(length /
        /// step), the fractions 1 / count to (count - 1) / count are produced. For example, a
        /// length of 25 with a step of 10 gives count 3 and points at about 8.33 and 16.67.
        /// Segments no longer than the step yield nothing, and vertices are never yielded.
        /// </summary>
        private IEnumerable<PointF> SamplePath(IReadOnlyList<PointF> points, int step)
        {
            step = Math.Max(1, step);

            for (int i = 1; i < points.Count; i++)
            {
                PointF start = points[i - 1];
                PointF end = points[i];
                double length = Distance(start, end);

                if (length <= 0.1f)
                    continue;

                int count = Math.Max(1, (int)Math.Ceiling(length / step));

                for (int j = 1; j < count; j++)
                {
                    float t = (float)j / count;
                    yield return new PointF(
                        start.X + (end.X - start.X) * t,
                        start.Y + (end.Y - start.Y) * t);
                }
            }
        }

        /// <summary>
        /// Counts proper crossings with relations other than this one that do not share an endpoint
        /// with it according to SharesEndpoint. Relations whose point bounds miss the widened route
        /// bounds are skipped. At most 350 segment pairs are compared in total, and past that the
        /// count found so far is returned, so very busy areas are under-counted.
        /// </summary>
        private int CountCrossings(List<PointF> points)
        {
            if (diagram == null || points == null || points.Count < 2)
                return 0;

            RectangleF bounds = GetPathBounds(points);
            bounds = DrawingUtils.InflateRectangle(bounds, 36);

            int crossings = 0;
            int comparisons = 0;

            List<ConcreteRelation> otherRelations = diagram.AllElements
                .OfType<ConcreteRelation>()
                .Where(r => r != Relation)
                .Where(r => !SharesEndpoint(Relation, r))
                .ToList();

            for (int i = 1; i < points.Count; i++)
            {
                PointF a1 = points[i - 1];
                PointF a2 = points[i];

                foreach (ConcreteRelation relation in otherRelations)
                {
                    List<PointF> otherPoints = relation.AllPoints.ToList();
                    RectangleF otherBounds = GetPathBounds(otherPoints);

                    if (!bounds.IntersectsWith(otherBounds))
                        continue;

                    for (int j = 1; j < otherPoints.Count; j++)
                    {
                        if (++comparisons > 350)
                            return crossings;

                        PointF b1 = otherPoints[j - 1];
                        PointF b2 = otherPoints[j];

                        if (SegmentsProperlyIntersect(a1, a2, b1, b2))
                            crossings++;
                    }
                }
            }

            return crossings;
        }

        /// <summary>
        /// Works like CountCrossings, but with a narrower widening of 18, and relations sharing an
        /// endpoint are still compared, so running alongside a neighbour on a shared shape is
        /// charged too. The same 350-comparison budget applies.
        /// </summary>
        private int CountOverlappingRelationSegments(List<PointF> points)
        {
            if (diagram == null || points == null || points.Count < 2)
                return 0;

            RectangleF bounds = GetPathBounds(points);
            bounds = DrawingUtils.InflateRectangle(bounds, 18);

            int overlaps = 0;
            int comparisons = 0;

            List<ConcreteRelation> otherRelations = diagram.AllElements
                .OfType<ConcreteRelation>()
                .Where(r => r != Relation)
                .ToList();

            for (int i = 1; i < points.Count; i++)
            {
                PointF a1 = points[i - 1];
                PointF a2 = points[i];

                foreach (ConcreteRelation relation in otherRelations)
                {
                    List<PointF> otherPoints = relation.AllPoints.ToList();
                    RectangleF otherBounds = GetPathBounds(otherPoints);

                    if (!bounds.IntersectsWith(otherBounds))
                        continue;

                    for (int j = 1; j < otherPoints.Count; j++)
                    {
                        if (++comparisons > 350)
                            return overlaps;

                        PointF b1 = otherPoints[j - 1];
                        PointF b2 = otherPoints[j];

                        overlaps += GetCollinearOverlapUnits(a1, a2, b1, b2);
                    }
                }
            }

            return overlaps;
        }

        /// <summary>
        /// Segments count as overlapping when both are vertical with X within 2, or both are
        /// horizontal with Y within 2. A shared run of 18 or less is ignored, and a longer run
        /// gives max(1, floor(run / 12)) units. For example, 30 gives 2 and 20 gives 1.
        /// </summary>
        private int GetCollinearOverlapUnits(PointF a1, PointF a2, PointF b1, PointF b2)
        {
            bool aVertical = IsSameX(a1, a2);
            bool bVertical = IsSameX(b1, b2);
            bool aHorizontal = IsSameY(a1, a2);
            bool bHorizontal = IsSameY(b1, b2);

            if (aVertical && bVertical && Math.Abs(a1.X - b1.X) <= 2f)
            {
                float overlap = GetIntervalOverlap(a1.Y, a2.Y, b1.Y, b2.Y);
                return overlap <= 18f ? 0 : Math.Max(1, (int)(overlap / 12f));
            }

            if (aHorizontal && bHorizontal && Math.Abs(a1.Y - b1.Y) <= 2f)
            {
                float overlap = GetIntervalOverlap(a1.X, a2.X, b1.X, b2.X);
                return overlap <= 18f ? 0 : Math.Max(1, (int)(overlap / 12f));
            }

            return 0;
        }

        /// <summary>
        /// Returns the length of the intersection of the two intervals, whatever order their ends
        /// are given in, and 0 when they are disjoint. For example, [0, 10] and [20, 6] give 4.
        /// </summary>
        private float GetIntervalOverlap(float a1, float a2, float b1, float b2)
        {
            float aMin = Math.Min(a1, a2);
            float aMax = Math.Max(a1, a2);
            float bMin = Math.Min(b1, b2);
            float bMax = Math.Max(b1, b2);

            return Math.Max(0f, Math.Min(aMax, bMax) - Math.Max(aMin, bMin));
        }
    }
}
