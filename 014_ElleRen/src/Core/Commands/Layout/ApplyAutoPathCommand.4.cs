/*
 * Cleans up an orthogonal route for the command's relation and writes it to the relation as line
 * points. ApplyRoute runs OptimizeOrthogonalRoute, which chains simplification, straight
 * shortcuts, backtrack removal and loop cutting. It then snaps the ends to the chosen ports and
 * asks SelectRendererLinePoints for the control points to store. That selection builds several
 * candidate point lists and tries them fewest-points-first, then by score. A candidate must pass
 * element-distance checks, then a check on the polyline the relation would actually render.
 * GetRenderedPolylineForCandidate gets that polyline by briefly setting the candidate on the
 * shared Relation and restoring it afterwards.
 */
using System;
using ElleRen.Core.Algorithms.PathFinding;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Applies an auto layout relation path.
    /// </summary>
    public partial class ApplyAutoPathCommand : Command, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Returns the axis-aligned box around all points, or RectangleF.Empty for null or empty
        /// input; for (0,5) and (10,-2) the result spans left 0, top -2, right 10, bottom 5.
        /// </summary>
        private RectangleF GetPathBounds(IReadOnlyList<PointF> points)
        {
            if (points == null || points.Count == 0)
                return RectangleF.Empty;

            float left = points[0].X;
            float right = points[0].X;
            float top = points[0].Y;
            float bottom = points[0].Y;

            // Seeding the extremes from the first point lets a single-point list produce a
            // zero-size box at that point.
            foreach (PointF point in points)
            {
                left = Math.Min(left, point.X);
                right = Math.Max(right, point.X);
                top = Math.Min(top, point.Y);
                bottom = Math.Max(bottom, point.Y);
            }

            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Compares item identity, not position, so two relations count as sharing an endpoint when
        /// either end of one is the same item object as either end of the other.
        /// </summary>
        private bool SharesEndpoint(Core.DiagramItems.Concrete.ConcreteRelation a, Core.DiagramItems.Concrete.ConcreteRelation b)
        {
            return ReferenceEquals(a.FromItem, b.FromItem) ||
                   ReferenceEquals(a.FromItem, b.ToItem) ||
                   ReferenceEquals(a.ToItem, b.FromItem) ||
                   ReferenceEquals(a.ToItem, b.ToItem);
        }

        /// <summary>
        /// Counts only true crossings: segments that merely touch or share an end do not count.
        /// </summary>
        private bool SegmentsProperlyIntersect(PointF a, PointF b, PointF c, PointF d)
        {
            // Endpoints closer than one unit count as touching, not crossing, so routes that meet
            // at a shared point are not reported.
            if (Distance(a, c) < 1 || Distance(a, d) < 1 || Distance(b, c) < 1 || Distance(b, d) < 1)
                return false;

            double o1 = Orientation(a, b, c);
            double o2 = Orientation(a, b, d);
            double o3 = Orientation(c, d, a);
            double o4 = Orientation(c, d, b);

            // Each segment's ends must lie strictly on opposite sides of the other segment; a
            // collinear point gives an orientation of 0, making the product 0 and the result
            // false.
            return o1 * o2 < 0 && o3 * o4 < 0;
        }

        /// <summary>
        /// Cross product of a-&gt;b and a-&gt;c; its sign tells on which side of line a-b point c
        /// lies, and 0 means collinear, e.g. a(0,0), b(10,0), c(5,5) gives 10*5 - 0*5 = 50.
        /// </summary>
        private double Orientation(PointF a, PointF b, PointF c)
        {
            return
                (b.X - a.X) * (c.Y - a.Y) -
                (b.Y - a.Y) * (c.X - a.X);
        }

        /// <summary>
        /// Counts segments that run against the main direction from the source item's center to the
        /// target item's center; an empty or single-point list gives 0.
        /// </summary>
        private int CountBacktrackingSegments(List<PointF> points)
        {
            PointF start = GetCenter(Relation.FromItem.Bounds);
            PointF end = GetCenter(Relation.ToItem.Bounds);

            float dx = end.X - start.X;
            float dy = end.Y - start.Y;

            // An axis is dominant only when its offset exceeds the other by 25%; for dx=100,
            // dy=200, 200 > 125 so the flow is vertical. Flow-layout relations are always treated
            // as vertical, and when neither axis dominates nothing is counted.
            bool verticalFlow = IsFlowLayoutRelation(Relation) || Math.Abs(dy) > Math.Abs(dx) * 1.25f;
            bool horizontalFlow = Math.Abs(dx) > Math.Abs(dy) * 1.25f;

            int count = 0;

            for (int i = 1; i < points.Count; i++)
            {
                float segDx = points[i].X - points[i - 1].X;
                float segDy = points[i].Y - points[i - 1].Y;

                if (verticalFlow)
                {
                    // Movements under half a unit are ignored so rounding noise does not count as
                    // going back.
                    if (dy > 0 && segDy < -0.5f)
                        count++;

                    if (dy < 0 && segDy > 0.5f)
                        count++;
                }
                else if (horizontalFlow)
                {
                    if (dx > 0 && segDx < -0.5f)
                        count++;

                    if (dx < 0 && segDx > 0.5f)
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Counts visible but short segments: zero-length segments (0.1 or less) are skipped, and
        /// anything shorter than the threshold counts.
        /// </summary>
        private int CountTinySegments(List<PointF> points)
        {
            int count = 0;
            // The threshold is the map resolution with a floor of 8, or 20 when there is no map; a
            // resolution of 5 still gives 8.
            int visibleThreshold = Math.Max(8, map?.Resolution ?? 20);

            for (int i = 1; i < points.Count; i++)
            {
                double length = Distance(points[i - 1], points[i]);

                if (length > 0.1 && length < visibleThreshold)
                    count++;
            }

            return count;
        }

        /// <summary>
        /// The order matters: loops are cut only after obvious shortcuts and spikes are gone.
        /// Backtrack removal and shortcutting then run again so patterns exposed by loop cutting
        /// are also cleaned, and a final simplification merges any collinear runs left behind.
        /// </summary>
        private List<PointF> OptimizeOrthogonalRoute(List<PointF> points, PortPair pair)
        {
            points = SimplifyOrthogonalPoints(points);
            points = ShortcutStraightSegments(points, pair);
            points = RemoveImmediateBacktracks(points, pair);
            points = RemoveDuplicatePointLoops(points);
            points = RemoveSelfIntersectionLoops(points);
            points = RemoveImmediateBacktracks(points, pair);
            points = ShortcutStraightSegments(points, pair);

            return SimplifyOrthogonalPoints(points);
        }

        /// <summary>
        /// Scans each start point from the front and, for it, end points from the back, so the
        /// farthest clear aligned point wins. For (0,0),(0,10),(20,10),(20,0),(40,0), if the line
        /// from (0,0) to (40,0) is clear, the three middle points are removed in one step.
        /// </summary>
        private List<PointF> ShortcutStraightSegments(List<PointF> points, PortPair pair)
        {
            points = SimplifyOrthogonalPoints(points);

            // With three points or fewer there is no pair at least two apart to shortcut that is
            // not already a direct bend.
            if (points.Count <= 3)
                return points;

            bool changed;
            int passes = 0;

            do
            {
                changed = false;

                // Allow removing more than one intermediate point.
                // If only the immediate neighbour can be removed, lines above/below
                // or left/right still survive.
                for (int start = 0; start < points.Count - 2 && !changed; start++)
                {
                    // After a removal the scan restarts from the first start point, because
                    // indices past the removed range have shifted.
                    for (int end = points.Count - 1; end >= start + 2; end--)
                    {
                        PointF p1 = points[start];
                        PointF p2 = points[end];

                        // Only horizontal or vertical shortcuts are allowed, keeping the route
                        // orthogonal.
                        if (!IsSameX(p1, p2) && !IsSameY(p1, p2))
                            continue;

                        if (!IsStraightSegmentClear(p1, p2, pair))
                            continue;

                        // Removing a single point is only done when it saves more than one unit of
                        // length; removing two or more points is always accepted once the shortcut
                        // is clear.
                        double currentLength = GetPolylineLength(points, start, end);
                        double shortcutLength = Distance(p1, p2);

                        // Only shortcut when it actually removes a bend or lane detour.
                        if (shortcutLength > currentLength - 1.0 && end - start <= 2)
                            continue;

                        // Keeps start and end and drops every point between them.
                        points.RemoveRange(start + 1, end - start - 1);
                        changed = true;
                        break;
                    }
                }

                // Stops as soon as a pass finds nothing, and in any case after 20 successful
                // removals, bounding the work on long routes.
                if (!changed)
                    break;

                passes++;
            }
            while (passes < 20);

            return points;
        }

        /// <summary>
        /// Looks at every window of four consecutive points a, b, c, d and drops b and c when a and
        /// d line up and the straight link between them is clear. Routes with fewer than four
        /// points are returned without change.
        /// </summary>
        private List<PointF> RemoveImmediateBacktracks(List<PointF> points, PortPair pair)
        {
            points = SimplifyOrthogonalPoints(points);

            bool changed;
            int passes = 0;

            // Remove A -> B -> A patterns. These are the mirrored pinch spikes.
            // Also contract tiny same-direction go-backs when the surrounding lane
            // can be shortened safely.
            do
            {
                changed = false;

                for (int i = 0; i < points.Count - 3; i++)
                {
                    PointF a = points[i];
                    PointF b = points[i + 1];
                    PointF c = points[i + 2];
                    PointF d = points[i + 3];

                    // Strict U-turn:
                    // a -> b -> c -> d where a and d are aligned and the lane goes away and back.
                    if (IsSameX(a, d) || IsSameY(a, d))
                    {
                        // Replacing the away-and-back detour with the direct a-d segment only
                        // happens when that segment passes the same blocking checks as shortcuts.
                        if (IsStraightSegmentClear(a, d, pair))
                        {
                            // Removes b and c; the scan then restarts from the beginning because
                            // the indices have shifted.
                            points.RemoveRange(i + 1, 2);
                            changed = true;
                            break;
                        }
                    }

                    // Tiny same-direction go-back:
                    // a -> b -> c -> d where b/c create a small unnecessary spur.
                    if (IsSameX(a, b) && IsSameX(c, d) && Math.Abs(a.X - c.X) < 18f)
                    {
                        // This branch handles two vertical legs whose x positions differ by under
                        // 18 units; it still requires a and d aligned and a clear link.
                        if (IsSameX(a, d) || IsSameY(a, d))
                        {
                            if (IsStraightSegmentClear(a, d, pair))
                            {
                                points.RemoveRange(i + 1, 2);
                                changed = true;
                                break;
                            }
                        }
                    }

                    // Same as the vertical case, for two horizontal legs closer than 18 units in
                    // y.
                    if (IsSameY(a, b) && IsSameY(c, d) && Math.Abs(a.Y - c.Y) < 18f)
                    {
                        if (IsSameX(a, d) || IsSameY(a, d))
                        {
                            if (IsStraightSegmentClear(a, d, pair))
                            {
                                points.RemoveRange(i + 1, 2);
                                changed = true;
                                break;
                            }
                        }
                    }
                }

                if (!changed)
                    break;

                passes++;
            }
            while (passes < 20);

            return points;
        }

        /// <summary>
        /// Accepts only axis-aligned segments that pass the segment block test and whose sampled
        /// interior points are all unblocked.
        /// </summary>
        private bool IsStraightSegmentClear(PointF start, PointF end, PortPair pair)
        {
            if (!IsSameX(start, end) && !IsSameY(start, end))
                return false;

            if (IsSegmentBlockedForRoute(start, end, pair))
                return false;

            // Sample the shortcut itself. Element blocking is handled by the
            // shared IsPointBlockedForRoute rule so candidates cannot overlap
            // raw source/target/other element rectangles.
            PointF sampleStart = start;
            PointF sampleEnd = end;
            int step = 5;

            // Sampling spacing is half the map resolution, or 10 with no map, but never under 5;
            // the start and end points themselves are not sampled.
            foreach (PointF sample in SampleSegment(sampleStart, sampleEnd, Math.Max(step, map == null ? 10 : map.Resolution / 2)))
            {
                if (IsPointBlockedForRoute(sample, pair))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Yields evenly spaced interior points only, excluding both ends; for length 100 and step
        /// 10 it yields nine points at t = 0.1 to 0.9.
        /// </summary>
        private IEnumerable<PointF> SampleSegment(PointF start, PointF end, int step)
        {
            step = Math.Max(1, step);

            double length = Distance(start, end);

            if (length <= 0.1)
                yield break;

            // A segment shorter than one step gives count 1, so the loop yields nothing; the same
            // happens for lengths of 0.1 or less, handled above.
            int count = Math.Max(1, (int)Math.Ceiling(length / step));

            for (int i = 1; i < count; i++)
            {
                float t = i / (float)count;

                yield return new PointF(
                    start.X + (end.X - start.X) * t,
                    start.Y + (end.Y - start.Y) * t);
            }
        }

        /// <summary>
        /// Cuts out a loop whenever the route revisits a point already seen, keeping the first
        /// visit; it stops after a pass with no change or after 12 removals.
        /// </summary>
        private List<PointF> RemoveDuplicatePointLoops(List<PointF> points)
        {
            points = SimplifyOrthogonalPoints(points);

            bool changed;
            int passes = 0;

            do
            {
                changed = false;

                Dictionary<Point, int> seen = new Dictionary<Point, int>();

                for (int i = 0; i < points.Count; i++)
                {
                    // Points are keyed to a 0.1-unit grid, so points within rounding of each other
                    // count as the same.
                    Point key = new Point(
                        (int)Math.Round(points[i].X * 10),
                        (int)Math.Round(points[i].Y * 10));

                    if (seen.TryGetValue(key, out int previousIndex))
                    {
                        // Same point visited again. Cut out the loop between them.
                        if (i - previousIndex > 1)
                        {
                            // For a repeat at indices 2 and 6 this removes indices 3 to 6, keeping
                            // the first visit and dropping the second along with the loop.
                            points.RemoveRange(previousIndex + 1, i - previousIndex);
                            changed = true;
                            break;
                        }
                    }

                    // Adjacent repeats are not cut here; the latest index is stored so later
                    // comparisons measure from the most recent visit.
                    seen[key] = i;
                }

                if (!changed)
                    break;

                passes++;
            }
            while (passes < 12);

            return points;
        }

        /// <summary>
        /// Compares each segment with every later segment that is not its direct neighbour; when
        /// they cross or overlap, the route jumps from the first segment straight to the meeting
        /// point and continues from the later segment's end.
        /// </summary>
        private List<PointF> RemoveSelfIntersectionLoops(List<PointF> points)
        {
            points = SimplifyOrthogonalPoints(points);

            bool changed;
            int passes = 0;

            do
            {
                changed = false;

                for (int i = 1; i < points.Count && !changed; i++)
                {
                    PointF a = points[i - 1];
                    PointF b = points[i];

                    for (int j = i + 2; j < points.Count; j++)
                    {
                        PointF c = points[j - 1];
                        PointF d = points[j];

                        if (!TryGetOrthogonalIntersection(a, b, c, d, out PointF intersection))
                            continue;

                        // Ignore normal endpoint touching.
                        if (Distance(intersection, b) < 0.5 && Distance(intersection, c) < 0.5)
                            continue;

                        // The new route keeps points up to the first segment's start, then the
                        // meeting point, then everything from the later segment's end, dropping
                        // the loop between.
                        var newPoints = new List<PointF>();

                        for (int k = 0; k < i; k++)
                            newPoints.Add(points[k]);

                        // Points within half a unit of the previous kept point are skipped, so the
                        // meeting point or its neighbours do not create zero-length segments.
                        if (newPoints.Count == 0 || Distance(newPoints[newPoints.Count - 1], intersection) > 0.5)
                            newPoints.Add(intersection);

                        for (int k = j; k < points.Count; k++)
                        {
                            if (newPoints.Count == 0 || Distance(newPoints[newPoints.Count - 1], points[k]) > 0.5)
                                newPoints.Add(points[k]);
                        }

                        // The list is rebuilt instead of edited in place, so the scan restarts on
                        // the new list in the next pass.
                        points = SimplifyOrthogonalPoints(newPoints);
                        changed = true;
                        break;
                    }
                }

                if (!changed)
                    break;

                passes++;
            }
            while (passes < 12);

            return points;
        }

        /// <summary>
        /// Handles only axis-aligned segments and returns false for any diagonal one. A crossing of
        /// a vertical and a horizontal segment yields the crossing point; two overlapping segments
        /// on the same line yield the middle of the overlap.
        /// </summary>
        private bool TryGetOrthogonalIntersection(PointF a1, PointF a2, PointF b1, PointF b2, out PointF intersection)
        {
            intersection = PointF.Empty;

            bool aVertical = IsSameX(a1, a2);
            bool aHorizontal = IsSameY(a1, a2);
            bool bVertical = IsSameX(b1, b2);
            bool bHorizontal = IsSameY(b1, b2);

            // The crossing point takes its x from the vertical segment and its y from the
            // horizontal one, and must fall within both extents.
            if (aVertical && bHorizontal)
            {
                float x = a1.X;
                float y = b1.Y;

                if (IsBetween(x, b1.X, b2.X) && IsBetween(y, a1.Y, a2.Y))
                {
                    intersection = new PointF(x, y);
                    return true;
                }

                return false;
            }

            if (aHorizontal && bVertical)
            {
                float x = b1.X;
                float y = a1.Y;

                if (IsBetween(x, a1.X, a2.X) && IsBetween(y, b1.Y, b2.Y))
                {
                    intersection = new PointF(x, y);
                    return true;
                }

                return false;
            }

            // Parallel vertical segments within half a unit of each other count as the same lane;
            // if their y ranges share even one point, the midpoint of the shared range is
            // returned.
            if (aVertical && bVertical && Math.Abs(a1.X - b1.X) < 0.5f)
            {
                float min = Math.Max(Math.Min(a1.Y, a2.Y), Math.Min(b1.Y, b2.Y));
                float max = Math.Min(Math.Max(a1.Y, a2.Y), Math.Max(b1.Y, b2.Y));

                if (max >= min)
                {
                    intersection = new PointF(a1.X, (min + max) / 2f);
                    return true;
                }

                return false;
            }

            if (aHorizontal && bHorizontal && Math.Abs(a1.Y - b1.Y) < 0.5f)
            {
                float min = Math.Max(Math.Min(a1.X, a2.X), Math.Min(b1.X, b2.X));
                float max = Math.Min(Math.Max(a1.X, a2.X), Math.Max(b1.X, b2.X));

                if (max >= min)
                {
                    intersection = new PointF((min + max) / 2f, a1.Y);
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Sums segment lengths between the two indices inclusive; equal indices give 0.
        /// </summary>
        private double GetPolylineLength(IReadOnlyList<PointF> points, int startIndex, int endIndex)
        {
            double length = 0;

            for (int i = startIndex + 1; i <= endIndex; i++)
                length += Distance(points[i - 1], points[i]);

            return length;
        }
        /// <summary>
        /// Pads the box around a port's border point and escape point by 10 on every side; border
        /// (100,50) and escape (100,30) give left 90, top 20, right 110, bottom 60.
        /// </summary>
        private static RectangleF GetPortCorridor(PortCandidate port)
        {
            float corridor = 10f;

            float left = Math.Min(port.BorderPoint.X, port.EscapePoint.X) - corridor;
            float right = Math.Max(port.BorderPoint.X, port.EscapePoint.X) + corridor;
            float top = Math.Min(port.BorderPoint.Y, port.EscapePoint.Y) - corridor;
            float bottom = Math.Max(port.BorderPoint.Y, port.EscapePoint.Y) + corridor;

            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        private bool IsInsideEndpointShape(PointF point, RouteSearchContext context)
        {
            // Strict rule: a bend/control point must not overlap either endpoint obstacle.
            return context.SourceObstacle.Contains(point) ||
                   context.TargetObstacle.Contains(point);
        }

        /// <summary>
        /// True when the point falls in the padded corridor of either port, as set on the search
        /// context.
        /// </summary>
        private bool IsInsideEndpointCorridor(PointF point, RouteSearchContext context)
        {
            return context.SourceCorridor.Contains(point) ||
                   context.TargetCorridor.Contains(point);
        }

        /// <summary>
        /// Writes an optimized route to the relation and records the command's new state. Routes
        /// that shrink below two points leave the relation and the new-state fields untouched.
        /// </summary>
        private void ApplyRoute(RouteResult route)
        {
            List<PointF> routePoints = OptimizeOrthogonalRoute(route.Points, route.Pair);

            if (routePoints.Count < 2)
                return;

            // With a port pair, the ends come from the chosen perimeter positions and the route's
            // first and last points are snapped onto those border points.
            if (route.Pair != null)
            {
                Relation.StartPerimeterPosition = route.StartPosition;
                Relation.EndPerimeterPosition = route.EndPosition;

                Relation.StartPoint = (PointF)Relation.FromItem.GetPointOnBorder(route.StartPosition);
                Relation.EndPoint = (PointF)Relation.ToItem.GetPointOnBorder(route.EndPosition);

                routePoints[0] = Relation.StartPoint;
                routePoints[routePoints.Count - 1] = Relation.EndPoint;
            }
            else
            {
                // Without a port pair the route's own ends are used, and perimeter positions are
                // recomputed from the stored points further down.
                Relation.StartPoint = routePoints[0];
                Relation.EndPoint = routePoints[routePoints.Count - 1];
            }

            List<PointF> rendererPoints = SelectRendererLinePoints(routePoints, route.Pair);

            // When no renderable point list is found, every property of the relation is reset to
            // its old values and the new state is set equal to the old state.
            if (rendererPoints == null || rendererPoints.Count < 2)
            {
                Relation.StartPoint = oldStartPoint;
                Relation.EndPoint = oldEndPoint;
                Relation.LockedStartPoint = oldStartLock;
                Relation.LockedEndPoint = oldEndLock;
                Relation.SetLinePoints(oldPoints);

                newStartPoint = oldStartPoint;
                newEndPoint = oldEndPoint;
                newPoints = new List<PointF>(oldPoints);
                newStartLock = oldStartLock;
                newEndLock = oldEndLock;
                return;
            }

            // The stored points are the selected renderer points, which may differ from the
            // optimized route points.
            Relation.SetLinePoints(rendererPoints);

            if (route.Pair == null)
            {
                Relation.CalculatePerimeterStartPosition(false);
                Relation.CalculatePerimeterEndPosition(false);
            }

            // Start and end locks are carried over unchanged from the old state.
            Relation.LockedStartPoint =
                newStartLock = oldStartLock;

            Relation.LockedEndPoint =
                newEndLock = oldEndLock;

            newPoints = new List<PointF>(rendererPoints);
            newStartPoint = Relation.StartPoint;
            newEndPoint = Relation.EndPoint;

            // Called last, after points, ends and locks are all set.
            Relation.UpdatePoints(true);
        }

        /// <summary>
        /// Returns the point list to store on the relation, or null when none can be accepted. The
        /// list is tried as exact route points, then as candidates that pass the safety check, then
        /// as the deduplicated route if it does not overlap.
        /// </summary>
        private List<PointF> SelectRendererLinePoints(List<PointF> routePoints, PortPair pair)
        {
            List<PointF> route = SimplifyOrthogonalPoints(routePoints);
            route = RemoveDuplicateRendererPoints(route);

            if (route.Count < 2)
                return null;

            // In exact mode the route is stored as is unless it overlaps, with no control-point
            // candidates built.
            if (UseExactOrthogonalRoutePoints)
            {
                // Exact mode must not contract bends into midpoint-only control nodes.
                // The final polyline should be the actual validated orthogonal route.
                return IsPathOverlapping(map, route, pair) ? null : route;
            }

            // A two-point route has no bends and needs no controls.
            if (route.Count <= 2)
                return route;

            var candidates = BuildRendererLinePointCandidates(route, pair);

            // Candidates arrive sorted by point count and then score, so the first safe one is the
            // smallest, best-scoring list.
            foreach (List<PointF> candidate in candidates)
            {
                if (IsRendererLinePointCandidateSafe(candidate, pair))
                    return candidate;
            }

            // Last safety valve: if the corrected route is already overlapping or
            // passing through blocked chunks, do not keep it. Use the raw A* route.
            List<PointF> fallback = RemoveDuplicateRendererPoints(route);

            // Null here makes ApplyRoute restore the old state.
            return IsPathOverlapping(map, fallback, pair) ? null : fallback;
        }

        /// <summary>
        /// Builds up to five candidate point lists; their final order is set by point count and
        /// then score, not by the order in which they are added.
        /// </summary>
        private List<List<PointF>> BuildRendererLinePointCandidates(List<PointF> points, PortPair pair)
        {
            var result = new List<List<PointF>>();

            // Each candidate is simplified and deduplicated before being kept, and any with fewer
            // than two points is dropped.
            Action<List<PointF>> add = candidate =>
            {
                if (candidate == null || candidate.Count < 2)
                    return;

                candidate = RemoveDuplicateRendererPoints(SimplifyOrthogonalPoints(candidate));

                if (candidate.Count >= 2)
                    result.Add(candidate);
            };

            // Preferred: pure route without extra center controls.
            add(BuildRendererLinePointsCore(points, pair));

            // Strongest visible for blocked/lane examples: one clean side-centre control,
            // placed away from controls/elements and exactly on the shortest safe route.
            add(BuildRendererLinePointsFromControls(
                points,
                BuildSegmentMidpointControlPoints(points, pair)
                    .OrderByDescending(GetRendererControlImportance)
                    .Take(Math.Min(2, Math.Max(1, MaxRendererControlPoints)))
                    .OrderBy(c => c.SegmentIndex)
                    .ToList()));

            // Medium visible: more row/side-centre controls.
            add(BuildRendererLinePointsFromControls(
                points,
                BuildAllSafeSegmentMidpointControlPoints(points, pair)));

            // Safe fallback: keep visible route and keep every bend/control point away from elements.
            add(KeepBendPointsButMoveThemAwayFromElements(points, pair));

            // Last fallback: raw route. Only chosen by score after safety checks.
            add(points.ToList());

            // Fewer points wins first; among equal counts, the lower score wins.
            return result
                .OrderBy(x => x.Count)
                .ThenBy(x => ScoreRendererLinePointCandidate(x, pair))
                .Take(12)
                .ToList();
        }

        /// <summary>
        /// Routes with no bends are returned as simplified; otherwise bends are kept and moved away
        /// from elements, or replaced by the minimal set of midpoint controls when those are
        /// enabled.
        /// </summary>
        private List<PointF> BuildRendererLinePointsCore(List<PointF> routePoints, PortPair pair)
        {
            List<PointF> points = SimplifyOrthogonalPoints(routePoints);

            if (points.Count <= 2)
                return points;

            // Without midpoint controls, keep the bend points of the route.
            if (!UseSegmentMidpointControlPoints)
                return KeepBendPointsButMoveThemAwayFromElements(points, pair);

            List<RendererControlPoint> minimalControls = BuildMinimalRendererControlPoints(points, pair);
            return BuildRendererLinePointsFromControls(points, minimalControls);
        }

        /// <summary>
        /// Produces first route point, then the controls' points in list order, then last route
        /// point; a null control list gives just the two ends.
        /// </summary>
        private List<PointF> BuildRendererLinePointsFromControls(IReadOnlyList<PointF> points, IReadOnlyList<RendererControlPoint> controls)
        {
            var rendererPoints = new List<PointF>
            {
                points[0]
            };

            if (controls != null)
                rendererPoints.AddRange(controls.Select(x => x.Point));

            rendererPoints.Add(points[points.Count - 1]);

            return RemoveDuplicateRendererPoints(rendererPoints);
        }

        /// <summary>
        /// For a three-point list whose middle point is 20 from the nearest element, with a
        /// required distance of 30, the score is 360 + 10*10*30 - 20*0.25 = 3355, and 3275 if that
        /// point lines up with a port.
        /// </summary>
        private double ScoreRendererLinePointCandidate(List<PointF> rendererPoints, PortPair pair)
        {
            // Smaller is better. More controls are bad, control points on elements are bad.
            double score = rendererPoints.Count * 120.0;

            // Only interior points are scored; the two ends are fixed by the ports.
            for (int i = 1; i < rendererPoints.Count - 1; i++)
            {
                double minDistance = GetMinimumDistanceFromElement(rendererPoints[i]);
                // Only the amount below the required distance is penalized, and squaring it makes
                // small shortfalls cheap and large ones very costly.
                double tooClose = Math.Max(0, MinimumControlPointDistanceFromElement - minDistance);

                // Strongly penalize near-element controls.
                score += tooClose * tooClose * 30.0;

                // Mild reward for being farther away from elements, but never more than a sane cap.
                score -= Math.Min(minDistance, 160.0) * 0.25;

                // Small reward for alignment with ports. This is what makes direct links
                // prefer to align with their exact start/end ports instead of adding
                // unnecessary controls on the opposite side.
                if (pair != null && IsAlignedWithAnyPort(rendererPoints[i], pair))
                    score -= 80.0;
            }

            return score;
        }

        /// <summary>
        /// Rejects a candidate if any interior point is too close to an element or blocked. It then
        /// renders the candidate through the relation and rejects it if the rendered polyline shows
        /// a correction artifact or overlaps.
        /// </summary>
        private bool IsRendererLinePointCandidateSafe(List<PointF> rendererPoints, PortPair pair)
        {
            if (rendererPoints == null || rendererPoints.Count < 2)
                return false;

            for (int i = 1; i < rendererPoints.Count - 1; i++)
            {
                PointF point = rendererPoints[i];

                if (GetMinimumDistanceFromElement(point) < MinimumControlPointDistanceFromElement)
                    return false;

                if (IsPointBlockedForRoute(point, pair))
                    return false;
            }

            // The renderer control positions do not have perfect correspondence with the
            // A* route points. Because of that, a candidate can be safe as a control list
            // but render as an unnecessary detour. Validate the rendered polyline as well.
            List<PointF> rendered = GetRenderedPolylineForCandidate(rendererPoints);

            // No rendered polyline of at least two points means the candidate cannot be used.
            if (rendered == null || rendered.Count < 2)
                return false;

            rendered = SimplifyOrthogonalPoints(rendered);

            if (HasRendererCorrectionArtifact(rendered, pair))
                return false;

            return !IsPathOverlapping(map, rendered, pair);
        }

        /// <summary>
        /// Returns the full polyline the relation produces for the candidate points. Ends,
        /// perimeter positions and control points are saved first and restored in the finally
        /// block, even if rendering throws.
        /// </summary>
        private List<PointF> GetRenderedPolylineForCandidate(List<PointF> rendererPoints)
        {
            PointF oldStart = Relation.StartPoint;
            PointF oldEnd = Relation.EndPoint;
            double oldStartPos = Relation.StartPerimeterPosition;
            double oldEndPos = Relation.EndPerimeterPosition;
            // The control points are copied so the saved list is not affected when new line points
            // are set.
            List<PointF> oldControls = new List<PointF>(Relation.ControlPoints);

            try
            {
                Relation.SetLinePoints(rendererPoints);
                return Relation.AllPoints.ToList();
            }
            finally
            {
                Relation.StartPoint = oldStart;
                Relation.EndPoint = oldEnd;
                Relation.StartPerimeterPosition = oldStartPos;
                Relation.EndPerimeterPosition = oldEndPos;
                Relation.SetLinePoints(oldControls);
            }
        }

        /// <summary>
        /// True when the normalized position is within 0.01 of 0.125, 0.375, 0.625 or 0.875.
        /// </summary>
        private bool IsSideCenter(double position)
        {
            double[] centers = new[] { 0.125, 0.375, 0.625, 0.875 };

            return centers.Any(center =>
                Math.Abs(NormalizePerimeterPosition(position) - center) < 0.01);
        }

        /// <summary>
        /// Builds the same point list as BuildRendererLinePointsCore: a bend-free route as is, kept
        /// bends when midpoint controls are off, or ends around the minimal controls.
        /// </summary>
        private List<PointF> BuildRendererLinePoints(List<PointF> routePoints, PortPair pair)
        {
            List<PointF> points = SimplifyOrthogonalPoints(routePoints);

            // Routes without bends are used as they are.
            if (points.Count <= 2)
                return points;

            if (!UseSegmentMidpointControlPoints)
                return KeepBendPointsButMoveThemAwayFromElements(points, pair);

            List<RendererControlPoint> minimalControls =
                BuildMinimalRendererControlPoints(points, pair);

            var rendererPoints = new List<PointF>
            {
                points[0]
            };

            rendererPoints.AddRange(minimalControls.Select(x => x.Point));
            rendererPoints.Add(points[points.Count - 1]);

            return RemoveDuplicateRendererPoints(rendererPoints);
        }

        /// <summary>
        /// Picks as few midpoint controls as possible. It prefers one control on a lane covering
        /// most of the internal route, then up to the configured number on long lanes, then at most
        /// one of any length.
        /// </summary>
        private List<RendererControlPoint> BuildMinimalRendererControlPoints(
            IReadOnlyList<PointF> routePoints,
            PortPair pair)
        {
            List<RendererControlPoint> allSafeControls =
                BuildSegmentMidpointControlPoints(routePoints, pair);

            if (allSafeControls.Count <= 1)
                return allSafeControls;

            // Controls on the same lane are reduced to one before ranking by importance.
            List<RendererControlPoint> candidates = RemoveDuplicateLaneControlPoints(allSafeControls)
                .OrderByDescending(GetRendererControlImportance)
                .ToList();

            double totalInternalLength = 0;

            // Internal length skips the first and last segments, which leave and enter the ports;
            // segment lengths 10, 80, 30, 10 give 80 + 30 = 110.
            for (int i = 1; i < routePoints.Count - 2; i++)
                totalInternalLength += Distance(routePoints[i], routePoints[i + 1]);

            // If one unblocked lane is used for the whole detour, one center control
            // is enough.
            if (totalInternalLength > 0)
            {
                // A lane must cover at least 55% of the internal length; with 110 that is 60.5, so
                // a control on the 80-long lane alone suffices.
                RendererControlPoint singleLaneControl = candidates
                    .Where(c => Distance(c.SegmentStart, c.SegmentEnd) >= totalInternalLength * 0.55)
                    .OrderByDescending(GetRendererControlImportance)
                    .FirstOrDefault();

                if (singleLaneControl != null)
                    return new List<RendererControlPoint> { singleLaneControl };
            }

            // Lanes must be at least 65 long, or 1.25 times the minimum control distance from
            // elements if that is larger.
            double minLaneLength = Math.Max(MinimumControlPointDistanceFromElement * 1.25, 65);

            // The most important long-lane controls are kept up to the configured limit, then put
            // back into route order by segment index.
            List<RendererControlPoint> limitedSafeControls =
                candidates
                    .Where(c => Distance(c.SegmentStart, c.SegmentEnd) >= minLaneLength)
                    .Take(MaxRendererControlPoints)
                    .OrderBy(c => c.SegmentIndex)
                    .ToList();

            if (limitedSafeControls.Count > 0)
                return limitedSafeControls;

            // Falls back to the single most important control, or to none when the configured
            // limit is zero or less.
            return candidates
                .Take(Math.Min(1, MaxRendererControlPoints))
                .OrderBy(c => c.SegmentIndex)
                .ToList();
        }
    }
}
