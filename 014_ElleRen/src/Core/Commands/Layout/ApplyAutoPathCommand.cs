/*
 * Chooses and applies an orthogonal polyline for a relation between two diagram elements, scoring
 * candidate routes and keeping the cheapest. Both routers start with port candidates on each
 * element's perimeter. Each candidate has a side, a perimeter position, a border point and a
 * penalty. The exact router tries every source/target port combination and writes the winner
 * straight into the relation and the newPoints/newStartPoint/newEndPoint fields. FindBestRoute
 * instead combines up to twelve cheapest port pairs with several route generators, filters out
 * routes that overlap the map, and returns the lowest-scoring result. State shared through the
 * class includes Relation, diagram, map, currentRoutingArea and three cached bound sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Automatically connects a relation orthogonally and calculates an obstacle-aware path.
    /// </summary>
    public partial class ApplyAutoPathCommand : Command, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Tests each consecutive pair of points as a segment against every obstacle and stops at
        /// the first hit. A list with fewer than two points has no segments and returns false. For
        /// example, points (0,0),(0,10),(10,10) give two segments, each checked against all
        /// obstacles.
        /// </summary>
        private bool PathIntersectsAnyObstacle(IReadOnlyList<PointF> points, IReadOnlyList<RectangleF> obstacles)
        {
            for (int i = 1; i < points.Count; i++)
            {
                PointF a = points[i - 1];
                PointF b = points[i];

                foreach (RectangleF obstacle in obstacles)
                {
                    if (SegmentIntersectsRectangle(a, b, obstacle))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Endpoint containment is checked first, then vertical and horizontal segments use
        /// inclusive interval tests, so a segment lying exactly on an edge counts as intersecting.
        /// Example: rect (0,0,10,10) and segment (10,-5)-(10,5). Contains rejects both endpoints
        /// because RectangleF.Contains excludes the right edge. The vertical branch then accepts x
        /// = 10 and overlaps y -5..5 with 0..10, returning true.
        /// </summary>
        private bool SegmentIntersectsRectangle(PointF a, PointF b, RectangleF rect)
        {
            if (rect.Contains(a) || rect.Contains(b))
            {
                return true;
            }

            // Exact orthogonal segments are the normal case.  Use direct interval
            // tests first so shared/projected endpoint coordinates are not lost
            // by generic floating point segment-rectangle math.
            if (NearlyEqual(a.X, b.X))
            {
                float x = a.X;
                // A vertical segment outside the rectangle's horizontal extent cannot touch it,
                // whatever its length.
                if (x < rect.Left || x > rect.Right)
                {
                    return false;
                }

                // Min/Max make the test independent of the direction the segment was drawn in.
                float segmentTop = Math.Min(a.Y, b.Y);
                float segmentBottom = Math.Max(a.Y, b.Y);
                return segmentBottom >= rect.Top && segmentTop <= rect.Bottom;
            }

            if (NearlyEqual(a.Y, b.Y))
            {
                float y = a.Y;
                // Mirror of the vertical case: a horizontal segment above or below the rectangle
                // cannot touch it.
                if (y < rect.Top || y > rect.Bottom)
                {
                    return false;
                }

                float segmentLeft = Math.Min(a.X, b.X);
                float segmentRight = Math.Max(a.X, b.X);
                return segmentRight >= rect.Left && segmentLeft <= rect.Right;
            }

            // Only segments that are neither vertical nor horizontal within tolerance reach the
            // general line-rectangle test.
            GarreTix.Common.Geometry.Line line = new GarreTix.Common.Geometry.Line(a, b);
            return DrawingUtils.LineIntersectsRectangle(line, rect);
        }

        /// <summary>
        /// Exact routeline-style endpoint connection.
        ///
        /// Evaluates searched outgoing/incoming port candidates against the final
        /// visible node bounds, then replaces the relation geometry with the best
        /// orthogonal polyline.
        /// </summary>
        private bool TryApplyExactOrthogonalRouteV22()
        {
            // Without both endpoint elements there is nothing to route, and the relation is left
            // unchanged.
            if (Relation.FromItem == null || Relation.ToItem == null)
            {
                return false;
            }

            IConcreteDiagramElement source = Relation.FromItem;
            IConcreteDiagramElement target = Relation.ToItem;

            // Obstacles and the search area are computed once and shared by every port combination
            // tried below.
            IReadOnlyList<RectangleF> obstacles = BuildHardObstacleBoundsForExactRoute(source, target);
            RectangleF localSearchArea = BuildStrictLocalRoutingArea(source, target);

            // Target candidates are built with the roles swapped and false passed, so each
            // element's ports are chosen relative to the other element.
            List<ExactPortCandidate> sourcePorts = BuildExactPortCandidates(source, target, true);
            List<ExactPortCandidate> targetPorts = BuildExactPortCandidates(target, source, false);

            List<PointF> bestRoute = null;
            ExactPortCandidate bestSource = null;
            ExactPortCandidate bestTarget = null;
            // Starting at float.MaxValue means the first complete route always becomes the current
            // best.
            float bestScore = float.MaxValue;

            foreach (ExactPortCandidate sourcePort in sourcePorts)
            {
                foreach (ExactPortCandidate targetPort in targetPorts)
                {
                    List<PointF> route = BuildExactOrthogonalRoute(
                        sourcePort,
                        targetPort,
                        obstacles,
                        localSearchArea);

                    // Routes that could not be built, or that degenerate to a single point, are
                    // skipped rather than scored.
                    if (route == null || route.Count < 2)
                    {
                        continue;
                    }

                    // Lengths and bend count mirror routeline's final coordinate
                    // path optimization.  Endpoint penalties preserve the existing
                    // host-side/locked-port preferences without creating more bends.
                    // An additional detour penalty only ranks the candidate geometries.
                    float score = GetPolylineManhattanLength(route)
                        + CountBends(route) * 90f
                        + sourcePort.Penalty
                        + targetPort.Penalty
                        + GetRouteDetourPenalty(route, sourcePort.BorderPoint, targetPort.BorderPoint);
                    // The comparison is strict, so on equal scores the earlier source/target
                    // combination is kept.
                    if (score < bestScore)
                    {
                        bestScore = score;
                        bestRoute = route;
                        bestSource = sourcePort;
                        bestTarget = targetPort;
                    }
                }
            }

            // Every combination failed, so no geometry has been written.
            if (bestRoute == null)
            {
                return false;
            }

            // The perimeter positions and border points of the winning ports are stored before the
            // polyline is passed to SetLinePoints and the points are updated.
            Relation.StartPerimeterPosition = bestSource.PerimeterPosition;
            Relation.EndPerimeterPosition = bestTarget.PerimeterPosition;
            Relation.StartPoint = bestSource.BorderPoint;
            Relation.EndPoint = bestTarget.BorderPoint;
            Relation.SetLinePoints(bestRoute);
            Relation.UpdatePoints(true);

            // newPoints is a separate copy of the route list, and the start and end points are
            // read back after UpdatePoints so they reflect whatever the relation now holds.
            newPoints = new List<PointF>(bestRoute);
            newStartPoint = Relation.StartPoint;
            newEndPoint = Relation.EndPoint;

            return true;
        }

        /// <summary>
        /// Nulls the three cached bound collections held by the class so they are not carried into
        /// a later route.
        /// </summary>
        private void ResetRoutingCaches()
        {
            endpointAndObstacleBoundsCache = null;
            controlPointAvoidanceBoundsCache = null;
            routeBlockingBoundsCache = null;
        }

        private Rectangle GetRoutingSearchArea(int padding)
        {
            // Starts from the union of both outline bounds and falls back to plain Bounds when
            // that union has no width or height.
            RectangleF bounds = RectangleF.Union(Relation.FromItem.OutlineBounds, Relation.ToItem.OutlineBounds);

            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                bounds = RectangleF.Union(Relation.FromItem.Bounds, Relation.ToItem.Bounds);
            }

            // Adds the box spanned by the current start and end points so the existing endpoints
            // stay inside the search area.
            PointF currentStart = Relation.StartPoint;
            PointF currentEnd = Relation.EndPoint;
            bounds = RectangleF.Union(
                bounds,
                new RectangleF(
                    Math.Min(currentStart.X, currentEnd.X),
                    Math.Min(currentStart.Y, currentEnd.Y),
                    Math.Abs(currentStart.X - currentEnd.X),
                    Math.Abs(currentStart.Y - currentEnd.Y)));

            bounds = DrawingUtils.InflateRectangle(bounds, (float)padding);

            // Clips to the diagram bounds grown by half the padding, using integer division, so a
            // padding of 41 grows them by 20.
            if (diagram != null)
            {
                Rectangle diagramBounds = DrawingUtils.InflateRectangle(diagram.GetBounds(), padding / 2);
                bounds = RectangleF.Intersect(bounds, diagramBounds);

                // If clipping leaves nothing, the unclipped element bounds inflated by the full
                // padding are used instead.
                if (bounds.IsEmpty)
                {
                    bounds = DrawingUtils.InflateRectangle(
                        RectangleF.Union(Relation.FromItem.Bounds, Relation.ToItem.Bounds),
                        (float)padding);
                }
            }

            // Rectangle.Ceiling rounds X, Y, Width and Height up separately. For example, (10.2,
            // 5.5, 20.1, 3.0) becomes (11, 6, 21, 3).
            return Rectangle.Ceiling(bounds);
        }

        private RectangleF GetPreferredRouteBounds()
        {
            RectangleF bounds = RectangleF.Union(Relation.FromItem.Bounds, Relation.ToItem.Bounds);
            // Math.Max(80, 90) evaluates to 90, so the union of both element bounds is inflated by
            // 90.
            int preferredPadding = Math.Max(80, 90);
            bounds = DrawingUtils.InflateRectangle(bounds, (float)preferredPadding);

            return bounds;
        }

        private DiagramMapBuilder BuildMapBuilderForRelation()
        {
            // Neither endpoint is nested, so the map builder gets the whole diagram.
            if (Relation.FromItem.Container == null && Relation.ToItem.Container == null)
            {
                return new DiagramMapBuilder(diagram);
            }

            // Both containers being null was handled above, so equality here means both elements
            // share one non-null container, and only its nested elements are mapped.
            if (Relation.FromItem.Container == Relation.ToItem.Container)
            {
                return new DiagramMapBuilder(
                    diagram,
                    Relation.FromItem.Container.NestedElements.ToList<IConcreteDiagramElement>());
            }

            // The endpoints sit in different containers, or only one is nested. Every diagram
            // element except the two containers is mapped, and removing a null container simply
            // finds nothing.
            List<IConcreteDiagramElement> selectedElements = new List<IConcreteDiagramElement>();
            selectedElements.AddRange(diagram.AllElements);
            selectedElements.Remove(Relation.FromItem.Container);
            selectedElements.Remove(Relation.ToItem.Container);

            return new DiagramMapBuilder(diagram, selectedElements);
        }

        private RouteResult FindBestRoute()
        {
            List<PortCandidate> startPorts = BuildPortCandidates(Relation.FromItem, Relation.ToItem, true);
            List<PortCandidate> endPorts = BuildPortCandidates(Relation.ToItem, Relation.FromItem, false);

            // Forms the cross product of start and end ports. For example, 5 start and 6 end
            // candidates make 30 pairs, ranked by combined penalty then border-point distance, and
            // only the best 12 are kept.
            List<PortPair> pairs = startPorts
                .SelectMany(start => endPorts, (start, end) => new PortPair(start, end, start.Penalty + end.Penalty + GetPortPairPenalty(start, end)))
                .OrderBy(x => x.Penalty)
                .ThenBy(x => Distance(x.Start.BorderPoint, x.End.BorderPoint))
                .Take(12)
                .ToList();

            List<RouteResult> candidates = new List<RouteResult>();

            // Strong natural pairs are built from the element geometry rather than from the ranked
            // pairs, and their routes carry StrongNaturalRouteBonus.
            foreach (PortPair pair in BuildStrongNaturalPortPairs())
            {
                foreach (List<PointF> simpleStrong in BuildStrongNaturalRoutes(pair))
                {
                    TryAddCandidate(candidates, simpleStrong, pair, StrongNaturalRouteBonus);
                }
            }

            // Visibility-graph routes are tried only for the first ten ranked pairs, and at most
            // two routes are taken per pair.
            foreach (PortPair pair in pairs.Take(Math.Min(10, pairs.Count)))
            {
                foreach (List<PointF> visibility in BuildVisibilityGraphRoutes(pair).Take(2))
                {
                    TryAddCandidate(candidates, visibility, pair, VisibilityGraphRouteBonus);
                }
            }

            // Simple and channel routes are generated for all of the up to twelve ranked pairs,
            // with no bonus.
            foreach (PortPair pair in pairs)
            {
                foreach (List<PointF> simple in BuildSimpleOrthogonalRoutes(pair))
                {
                    TryAddCandidate(candidates, simple, pair, 0);
                }

                foreach (List<PointF> channel in BuildChannelOrthogonalRoutes(pair))
                {
                    TryAddCandidate(candidates, channel, pair, 0);
                }
            }

            // LINQ OrderBy is stable, so among equal scores the candidate added first wins, which
            // favours strong natural routes.
            RouteResult best = candidates
                .Where(x => x.Points != null && x.Points.Count >= 2)
                .OrderBy(x => x.Score)
                .FirstOrDefault();

            // The coordinate visibility-channel router owns normal routing.
            // The weighted map fallback remains disabled by default and can
            // still be enabled for diagnostics.
            if (best != null || !EnableWeightedGridFallback)
            {
                return best;
            }

            // Take(Math.Min(1, count)).FirstOrDefault() yields the best-ranked pair, or null when
            // there are no pairs.
            PortPair fallbackPair = pairs.Take(Math.Min(1, pairs.Count)).FirstOrDefault();
            if (fallbackPair != null)
            {
                List<PointF> weighted = FindWeightedGridRoute(fallbackPair);
                if (weighted != null && weighted.Count >= 2)
                {
                    TryAddCandidate(candidates, weighted, fallbackPair, 0);
                }
            }

            // No earlier candidate passed the filter, so this returns the weighted route if it was
            // added, otherwise null.
            return candidates
                .Where(x => x.Points != null && x.Points.Count >= 2)
                .OrderBy(x => x.Score)
                .FirstOrDefault();
        }

        /// <summary>
        /// Simplifies, then optimizes the path for the given pair. The path is dropped if it
        /// shrinks below two points or overlaps the map; otherwise it is scored together with the
        /// pair and bonus.
        /// </summary>
        private void TryAddCandidate(List<RouteResult> candidates, List<PointF> path, PortPair pair, double visualBonus)
        {
            if (path == null || path.Count < 2)
            {
                return;
            }

            path = SimplifyOrthogonalPoints(path);
            path = OptimizeOrthogonalRoute(path, pair);
            if (path.Count < 2 || IsPathOverlapping(map, path, pair))
            {
                return;
            }

            candidates.Add(CreateRouteResult(path, pair, visualBonus));
        }

        /// <summary>
        /// Builds a small set of fixed-shape routes between the current endpoints and returns the
        /// lowest-scoring one that does not overlap the map, or null if all overlap.
        /// </summary>
        private RouteResult FindSafeFallbackRoute()
        {
            // The control points are copied first so they can be restored after the temporary
            // clear below.
            List<PointF> originalPoints = new List<PointF>(Relation.ControlPoints);
            // With the control points cleared, AllPoints yields the relation's point list without
            // bends, and that list is simplified as the first fallback.
            Relation.SetLinePoints(Enumerable.Empty<PointF>());
            List<PointF> candidate = SimplifyOrthogonalPoints(Relation.AllPoints.ToList());
            // Puts the copied control points back so the relation keeps its previous shape.
            Relation.SetLinePoints(originalPoints);

            List<List<PointF>> fallbacks = new List<List<PointF>>();
            if (candidate.Count >= 2)
            {
                fallbacks.Add(candidate);
            }

            PointF start = Relation.StartPoint;
            PointF end = Relation.EndPoint;
            // Z-shaped routes through the snapped midpoint. For example, start (0,0) and end
            // (100,60) give a horizontal leg at the snapped value of 30:
            // (0,0),(0,30),(100,30),(100,60).
            float horizontalY = Snap((start.Y + end.Y) / 2f);
            float verticalX = Snap((start.X + end.X) / 2f);
            fallbacks.Add(new List<PointF>
            {
                start,
                new PointF(start.X, horizontalY),
                new PointF(end.X, horizontalY),
                end
            });
            fallbacks.Add(new List<PointF>
            {
                start,
                new PointF(verticalX, start.Y),
                new PointF(verticalX, end.Y),
                end
            });

            // Lane routes need a routing area; each lane runs parallel to one edge of the area,
            // inset by the renderer clearance.
            if (!currentRoutingArea.IsEmpty)
            {
                int clearance = GetRendererSafeClearance();
                float topLane = Snap(currentRoutingArea.Top + clearance);
                float bottomLane = Snap(currentRoutingArea.Bottom - clearance);
                float leftLane = Snap(currentRoutingArea.Left + clearance);
                float rightLane = Snap(currentRoutingArea.Right - clearance);

                fallbacks.Add(new List<PointF>
                {
                    start,
                    new PointF(start.X, topLane),
                    new PointF(end.X, topLane),
                    end
                });
                fallbacks.Add(new List<PointF>
                {
                    start,
                    new PointF(start.X, bottomLane),
                    new PointF(end.X, bottomLane),
                    end
                });
                fallbacks.Add(new List<PointF>
                {
                    start,
                    new PointF(leftLane, start.Y),
                    new PointF(leftLane, end.Y),
                    end
                });
                fallbacks.Add(new List<PointF>
                {
                    start,
                    new PointF(rightLane, start.Y),
                    new PointF(rightLane, end.Y),
                    end
                });
            }

            // Fallbacks are scored without a port pair and keep the relation's current perimeter
            // positions.
            return fallbacks
                .Select(SimplifyOrthogonalPoints)
                .Select(path => OptimizeOrthogonalRoute(path, null))
                .Where(path => path.Count >= 2 && !IsPathOverlapping(map, path, null))
                .Select(path => new RouteResult(path, Relation.StartPerimeterPosition, Relation.EndPerimeterPosition, 0, ScorePath(path, null), null))
                .OrderBy(x => x.Score)
                .FirstOrDefault();
        }

        /// <summary>
        /// Produces the ports for one end, sorted by penalty and then by distance from the border
        /// point to the other element's centre.
        /// </summary>
        private List<PortCandidate> BuildPortCandidates(IConcreteDiagramElement item, IConcreteDiagramElement other, bool isStart)
        {
            List<PortCandidate> candidates = new List<PortCandidate>();
            // Only the lock flag for this end (start or end) matters.
            bool locked = (isStart && Relation.LockedStartPoint) || (!isStart && Relation.LockedEndPoint);
            PortSide primarySide = GetPrimaryPortSide(item.Bounds, other.Bounds);
            List<ValueTuple<PortSide, double>> sides = GetCandidateSides(primarySide).ToList();

            double currentPerimeter = NormalizePerimeterPosition(isStart ? Relation.StartPerimeterPosition : Relation.EndPerimeterPosition);
            PortSide currentSide = GetPortSide(currentPerimeter);
            // The current port costs nothing on the primary side. Off that side it costs
            // WrongLockedSidePenalty when locked, otherwise 260.
            double currentSidePenalty = currentSide == primarySide ? 0 : (locked ? WrongLockedSidePenalty : 260);
            AddPortCandidate(candidates, item, currentSide, currentPerimeter, currentSidePenalty, isStart);

            foreach (ValueTuple<PortSide, double> sidePenalty in sides)
            {
                foreach (double rawPosition in GetPerimeterPositions(sidePenalty.Item1, item.Bounds, other.Bounds))
                {
                    double penalty = sidePenalty.Item2;
                    // A locked end pays extra for moving away by more than 0.002 of the perimeter.
                    // For example, current 0.30 and candidate 0.31 differ by 0.01, so 24.5 is
                    // added on the primary side and SoftLockedPortPenalty on any other side.
                    if (locked && Math.Abs(NormalizePerimeterPosition(rawPosition) - currentPerimeter) > .002)
                    {
                        penalty += sidePenalty.Item1 == primarySide ? 24.5 : SoftLockedPortPenalty;
                    }

                    AddPortCandidate(candidates, item, sidePenalty.Item1, rawPosition, penalty, isStart);
                }
            }

            // Positions rounded to four decimals are merged, keeping the cheapest. For example,
            // 0.12341 and 0.12344 collapse into one candidate.
            return candidates
                .GroupBy(x => Math.Round(x.Position, 4))
                .Select(g => g.OrderBy(x => x.Penalty).First())
                .OrderBy(x => x.Penalty)
                .ThenBy(x => Distance(x.BorderPoint, GetCenter(other.Bounds)))
                .ToList();
        }

        /// <summary>
        /// Yields the primary side at no cost, then the two perpendicular sides at
        /// SoftLockedPortPenalty, and last the opposite side at 260.
        /// </summary>
        private IEnumerable<ValueTuple<PortSide, double>> GetCandidateSides(PortSide primarySide)
        {
            yield return new ValueTuple<PortSide, double>(primarySide, 0);

            if (primarySide == PortSide.Top || primarySide == PortSide.Bottom)
            {
                yield return new ValueTuple<PortSide, double>(PortSide.Left, SoftLockedPortPenalty);
                yield return new ValueTuple<PortSide, double>(PortSide.Right, SoftLockedPortPenalty);
                yield return new ValueTuple<PortSide, double>(OppositeSide(primarySide), 260);
            }
            else
            {
                yield return new ValueTuple<PortSide, double>(PortSide.Top, SoftLockedPortPenalty);
                yield return new ValueTuple<PortSide, double>(PortSide.Bottom, SoftLockedPortPenalty);
                yield return new ValueTuple<PortSide, double>(OppositeSide(primarySide), 260);
            }
        }

        /// <summary>
        /// The parallel-relation offset is applied before normalization, so the stored position and
        /// the deduplication above both use the shifted value.
        /// </summary>
        private void AddPortCandidate(List<PortCandidate> candidates, IConcreteDiagramElement item, PortSide side, double position, double penalty, bool isStart)
        {
            position = ApplyParallelRelationOffsetToPerimeterPosition(item, side, position, isStart);
            position = NormalizePerimeterPosition(position);
            Point point = item.GetPointOnBorder(position);
            PointF border = point;
            // The escape point is derived from the border point, the side and the endpoint escape
            // clearance.
            PointF escape = GetEscapePoint(item.Bounds, side, border, GetEndpointEscapeClearance());
            candidates.Add(new PortCandidate(side, position, border, escape, penalty));
        }

        /// <summary>
        /// Shifts a port along its side by a quarter of the sibling offset, converted to perimeter
        /// units. Example: an offset of 20 pixels on a Top side 100 wide gives 20 * 0.25 / 100 =
        /// 0.05. Top and Right add the delta, while Bottom and Left subtract it.
        /// </summary>
        private double ApplyParallelRelationOffsetToPerimeterPosition(IConcreteDiagramElement item, PortSide side, double position, bool isStart)
        {
            if (!SeparateParallelRelations || ParallelRelationOffset <= 0 || Relation?.FromItem == null || Relation.ToItem == null)
            {
                return position;
            }

            float pixels = GetParallelRelationSlotOffsetPixels();
            if (Math.Abs(pixels) < .01f)
            {
                return position;
            }

            RectangleF bounds = item.Bounds;
            double positionDelta;

            switch (side)
            {
                case PortSide.Top:
                    // Math.Max(1f, ...) keeps zero-width or zero-height bounds from dividing by
                    // zero.
                    positionDelta = (pixels * .25d) / Math.Max(1f, bounds.Width);
                    return ClampPerimeterPositionToSide(side, position + positionDelta);
                case PortSide.Bottom:
                    positionDelta = (pixels * .25d) / Math.Max(1f, bounds.Width);
                    return ClampPerimeterPositionToSide(side, position - positionDelta);
                case PortSide.Right:
                    positionDelta = (pixels * .25d) / Math.Max(1f, bounds.Height);
                    return ClampPerimeterPositionToSide(side, position + positionDelta);
                case PortSide.Left:
                    positionDelta = (pixels * .25d) / Math.Max(1f, bounds.Height);
                    return ClampPerimeterPositionToSide(side, position - positionDelta);
                default:
                    return position;
            }
        }

        /// <summary>
        /// Centres the sibling relations around zero. Three siblings at indices 0, 1 and 2 get -1,
        /// 0 and +1 times ParallelRelationOffset; two get -0.5 and +0.5.
        /// </summary>
        private float GetParallelRelationSlotOffsetPixels()
        {
            if (Relation?.FromItem == null || Relation.ToItem == null)
            {
                return 0;
            }

            // Siblings are found from FromItem's relationships in either direction, ordered by
            // CreationDate with the hash code as a tie-breaker.
            List<ConcreteRelation> siblings = Relation.FromItem.Relationships
                .OfType<ConcreteRelation>()
                .Where(r => ConnectsSameUnorderedPair(r, Relation.FromItem, Relation.ToItem))
                .Distinct()
                .OrderBy(r => r.CreationDate)
                .ThenBy(r => r.GetHashCode())
                .ToList();

            // A relation with no parallel siblings gets no offset.
            if (siblings.Count <= 1)
            {
                return 0;
            }

            int index = siblings.IndexOf(Relation);
            // A relation missing from its own sibling list gets no offset instead of a negative
            // index.
            if (index < 0)
            {
                return 0;
            }

            return (float)((index - ((siblings.Count - 1) / 2.0)) * ParallelRelationOffset);
        }

        private bool ConnectsSameUnorderedPair(ConcreteRelation relation, IConcreteDiagramElement a, IConcreteDiagramElement b)
        {
            return (relation.FromItem == a && relation.ToItem == b)
                || (relation.FromItem == b && relation.ToItem == a);
        }

        /// <summary>
        /// Keeps a position inside its side's quarter of the perimeter with a 0.018 margin at each
        /// corner: Top 0.018–0.232, Right 0.268–0.482, Bottom 0.518–0.732, Left 0.768–0.982.
        /// </summary>
        private double ClampPerimeterPositionToSide(PortSide side, double position)
        {
            position = NormalizePerimeterPosition(position);

            switch (side)
            {
                case PortSide.Top:
                    return ClampPerimeter(position, .018, .232);
                case PortSide.Right:
                    return ClampPerimeter(position, .268, .482);
                case PortSide.Bottom:
                    return ClampPerimeter(position, .518, .732);
                case PortSide.Left:
                    // A position strictly between 0.25 and 0.75 is moved to 0.875, the middle of
                    // the Left range. Values of 0.25 or less are clamped to 0.768.
                    if (position < .75 && position > .25)
                    {
                        position = .875;
                    }
                    return ClampPerimeter(position, .768, .982);
                default:
                    return position;
            }
        }

        /// <summary>
        /// Plain clamp that assumes min is not greater than max.
        /// </summary>
        private double ClampPerimeter(double value, double min, double max)
        {
            if (value < min)
            {
                return min;
            }

            if (value > max)
            {
                return max;
            }

            return value;
        }

        /// <summary>
        /// Yields at most two pairs: a horizontal one when the boxes are separated left-right and a
        /// vertical one when they are separated top-bottom. Touching edges count as separated, and
        /// boxes overlapping on both axes yield nothing.
        /// </summary>
        private IEnumerable<PortPair> BuildStrongNaturalPortPairs()
        {
            RectangleF source = Relation.FromItem.Bounds;
            RectangleF target = Relation.ToItem.Bounds;
            PointF sourceCenter = GetCenter(source);
            PointF targetCenter = GetCenter(target);

            if (source.Right <= target.Left)
            {
                float y = GetSharedOrProjectedY(source, target, sourceCenter.Y, targetCenter.Y);
                // The last argument is true for left/right pairs aligned on a shared Y and false
                // for top/bottom pairs aligned on a shared X.
                yield return CreateAlignedPortPair(PortSide.Right, PortSide.Left, y, true);
            }
            else if (target.Right <= source.Left)
            {
                float y = GetSharedOrProjectedY(source, target, sourceCenter.Y, targetCenter.Y);
                yield return CreateAlignedPortPair(PortSide.Left, PortSide.Right, y, true);
            }

            if (source.Bottom <= target.Top)
            {
                float x = GetSharedOrProjectedX(source, target, sourceCenter.X, targetCenter.X);
                yield return CreateAlignedPortPair(PortSide.Bottom, PortSide.Top, x, false);
            }
            else if (target.Bottom <= source.Top)
            {
                float x = GetSharedOrProjectedX(source, target, sourceCenter.X, targetCenter.X);
                yield return CreateAlignedPortPair(PortSide.Top, PortSide.Bottom, x, false);
            }
        }
    }
}
