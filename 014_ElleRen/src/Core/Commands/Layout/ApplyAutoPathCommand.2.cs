/*
 * Generates candidate orthogonal routes between a relation's start and end ports, each a list of
 * points from the start border point, through the escape points, to the end border point. Some
 * builders make fixed shapes such as straight, L, Z and U routes. Others try lines near obstacles
 * and the routing area's edges. The last builds a visibility graph and searches it for a path.
 * These builders share currentRoutingArea, Relation, diagram and map. Obstacle bounds are
 * collected once into endpointAndObstacleBoundsCache and reused by later calls. Only the
 * visibility-graph builder checks its result against map before returning it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.CommandCategories;
using GarreTix.Common.Drawing;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    public partial class ApplyAutoPathCommand : Command, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Yields up to three routes lazily, in order. The first is a straight two-point segment,
        /// given only when the border points already share an X or a Y. Then come two routes
        /// through both escape points, one bend each. For start escape (100,50) and end escape
        /// (300,200), the first bends at (300,50) and the second at (100,200).
        /// </summary>
        private IEnumerable<List<PointF>> BuildStrongNaturalRoutes(PortPair pair)
        {
            PortCandidate start = pair.Start;
            PortCandidate end = pair.End;

            // Only the border points are compared here, so the escape points play no part in
            // whether the straight segment is offered.
            if (IsSameX(start.BorderPoint, end.BorderPoint) || IsSameY(start.BorderPoint, end.BorderPoint))
            {
                yield return new List<PointF> { start.BorderPoint, end.BorderPoint };
            }

            yield return new List<PointF>
            {
                start.BorderPoint,
                start.EscapePoint,
                new PointF(end.EscapePoint.X, start.EscapePoint.Y),
                end.EscapePoint,
                end.BorderPoint
            };

            yield return new List<PointF>
            {
                start.BorderPoint,
                start.EscapePoint,
                new PointF(start.EscapePoint.X, end.EscapePoint.Y),
                end.EscapePoint,
                end.BorderPoint
            };
        }

        /// <summary>
        /// Both candidates aim at the same coordinate so that the pair can line up. The pair's
        /// penalty is computed from the two finished candidates, after their offsets have been
        /// applied.
        /// </summary>
        private PortPair CreateAlignedPortPair(PortSide startSide, PortSide endSide, float coordinate, bool horizontal)
        {
            PortCandidate start = CreateAlignedPortCandidate(Relation.FromItem, startSide, coordinate, horizontal, true);
            PortCandidate end = CreateAlignedPortCandidate(Relation.ToItem, endSide, coordinate, horizontal, false);
            return new PortPair(start, end, GetPortPairPenalty(start, end));
        }

        /// <summary>
        /// The target keeps the item's own center on one axis and takes the shared coordinate on
        /// the other. For example, horizontal with coordinate 120 targets (centerX, 120). That
        /// target is projected to a perimeter position on the chosen side. The parallel-relation
        /// offset for this end is added, and only then is the result normalized. The border point
        /// comes from that position, and the escape point is pushed out from it by the endpoint
        /// escape clearance. The last constructor argument is fixed at 0.
        /// </summary>
        private PortCandidate CreateAlignedPortCandidate(IConcreteDiagramElement item, PortSide side, float coordinate, bool horizontal, bool isStart)
        {
            PointF target = horizontal
                ? new PointF(GetCenter(item.Bounds).X, coordinate)
                : new PointF(coordinate, GetCenter(item.Bounds).Y);
            double perimeterPosition = GetProjectedPerimeterPosition(side, item.Bounds, target);
            perimeterPosition = ApplyParallelRelationOffsetToPerimeterPosition(item, side, perimeterPosition, isStart);
            perimeterPosition = NormalizePerimeterPosition(perimeterPosition);
            Point borderPoint = item.GetPointOnBorder(perimeterPosition);
            PointF escapePoint = GetEscapePoint(item.Bounds, side, borderPoint, GetEndpointEscapeClearance());
            return new PortCandidate(side, perimeterPosition, borderPoint, escapePoint, 0);
        }

        /// <summary>
        /// Returns the midpoint of the two fallbacks, clamped into the vertical band the rectangles
        /// share, inset by 8 on each side. Example: spans 0–100 and 40–200 give a band from 48 to
        /// 92; fallbacks 20 and 180 give a midpoint of 100, which is clamped to 92. When the band
        /// is empty (low &gt; high), the midpoint is returned unclamped.
        /// </summary>
        private float GetSharedOrProjectedY(RectangleF source, RectangleF target, float fallbackA, float fallbackB)
        {
            float low = Math.Max(source.Top, target.Top) + 8f;
            float high = Math.Min(source.Bottom, target.Bottom) - 8f;
            float value = (fallbackA + fallbackB) / 2;
            if (low <= high)
            {
                return Clamp(value, low, high);
            }
            return value;
        }

        /// <summary>
        /// Horizontal counterpart of GetSharedOrProjectedY: it uses the Left/Right overlap inset by
        /// 8, and the unclamped midpoint when there is no overlap.
        /// </summary>
        private float GetSharedOrProjectedX(RectangleF source, RectangleF target, float fallbackA, float fallbackB)
        {
            float low = Math.Max(source.Left, target.Left) + 8f;
            float high = Math.Min(source.Right, target.Right) - 8f;
            float value = (fallbackA + fallbackB) / 2;
            if (low <= high)
            {
                return Clamp(value, low, high);
            }
            return value;
        }

        /// <summary>
        /// Collects routes into an array in a fixed order. First come the direct preferred routes,
        /// then an escape-to-escape straight route when aligned, then two L routes and two Z routes
        /// through the midpoint. A U-shaped detour is added last when both ports face the same
        /// side. Every route starts and ends at the border points.
        /// </summary>
        private List<PointF>[] BuildSimpleOrthogonalRoutes(PortPair pair)
        {
            PortCandidate start = pair.Start;
            PortCandidate end = pair.End;
            PointF outStart = start.EscapePoint;
            PointF inEnd = end.EscapePoint;

            var routes = new List<List<PointF>>();
            foreach (List<PointF> preferredRoute in BuildDirectPreferredRoutes(pair))
            {
                routes.Add(preferredRoute);
            }

            // Offered only when the escape points line up; it then needs no bend between them.
            if (IsSameX(outStart, inEnd) || IsSameY(outStart, inEnd))
            {
                routes.Add(new List<PointF> { start.BorderPoint, outStart, inEnd, end.BorderPoint });
            }

            routes.Add(new List<PointF> { start.BorderPoint, outStart, new PointF(outStart.X, inEnd.Y), inEnd, end.BorderPoint });
            routes.Add(new List<PointF> { start.BorderPoint, outStart, new PointF(inEnd.X, outStart.Y), inEnd, end.BorderPoint });
            // The Z routes cross at the snapped midpoint. For example, escape Xs 100 and 250 give
            // 175 before snapping.
            float middleX = Snap((outStart.X + inEnd.X) / 2);
            float middleY = Snap((outStart.Y + inEnd.Y) / 2);
            routes.Add(new List<PointF> { start.BorderPoint, outStart, new PointF(middleX, outStart.Y), new PointF(middleX, inEnd.Y), inEnd, end.BorderPoint });
            routes.Add(new List<PointF> { start.BorderPoint, outStart, new PointF(outStart.X, middleY), new PointF(inEnd.X, middleY), inEnd, end.BorderPoint });

            // With both ports on the same side, the L and Z routes would turn back toward the
            // items. The detour instead runs 36 beyond the outermost escape point on that side.
            if (start.Side == end.Side)
            {
                if (start.Side == PortSide.Top || start.Side == PortSide.Bottom)
                {
                    // Top goes above the higher escape point and Bottom below the lower one. For
                    // example, both on Top with escape Ys 100 and 80 give detourY = 44.
                    float detourY = start.Side == PortSide.Top
                        ? Math.Min(outStart.Y, inEnd.Y) - 36f
                        : Math.Max(outStart.Y, inEnd.Y) + 36f;
                    routes.Add(new List<PointF> { start.BorderPoint, outStart, new PointF(outStart.X, detourY), new PointF(inEnd.X, detourY), inEnd, end.BorderPoint });
                }
                else
                {
                    // Left goes 36 left of the leftmost escape X and Right 36 right of the
                    // rightmost one, mirroring the vertical case.
                    float detourX = start.Side == PortSide.Left
                        ? Math.Min(outStart.X, inEnd.X) - 36f
                        : Math.Max(outStart.X, inEnd.X) + 36f;
                    routes.Add(new List<PointF> { start.BorderPoint, outStart, new PointF(detourX, outStart.Y), new PointF(detourX, inEnd.Y), inEnd, end.BorderPoint });
                }
            }

            return routes.ToArray();
        }

        /// <summary>
        /// Yields shapes suited to how the two sides face each other. Right/Left pairs get a route
        /// through a shared horizontal lane, and Top/Bottom pairs get one through a shared vertical
        /// lane. Perpendicular pairs get two L routes. Same-side pairs get nothing from here.
        /// </summary>
        private IEnumerable<List<PointF>> BuildDirectPreferredRoutes(PortPair pair)
        {
            PortCandidate start = pair.Start;
            PortCandidate end = pair.End;
            PointF outStart = start.EscapePoint;
            PointF inEnd = end.EscapePoint;

            if ((start.Side == PortSide.Right && end.Side == PortSide.Left) ||
                (start.Side == PortSide.Left && end.Side == PortSide.Right))
            {
                // The route leaves at the border point's own Y, out to the escape X, and moves to
                // the lane only after that. Both end segments therefore stay perpendicular to the
                // item edges.
                float laneY = Snap(GetPreferredHorizontalLaneY(start.BorderPoint, end.BorderPoint));
                yield return new List<PointF>
                {
                    start.BorderPoint,
                    new PointF(outStart.X, start.BorderPoint.Y),
                    new PointF(outStart.X, laneY),
                    new PointF(inEnd.X, laneY),
                    new PointF(inEnd.X, end.BorderPoint.Y),
                    end.BorderPoint
                };
            }

            if ((start.Side == PortSide.Bottom && end.Side == PortSide.Top) ||
                (start.Side == PortSide.Top && end.Side == PortSide.Bottom))
            {
                // Vertical mirror of the lane route: the route leaves at the border X, reaches the
                // escape Y, and crosses over at laneX.
                float laneX = Snap(GetPreferredVerticalLaneX(start.BorderPoint, end.BorderPoint));
                yield return new List<PointF>
                {
                    start.BorderPoint,
                    new PointF(start.BorderPoint.X, outStart.Y),
                    new PointF(laneX, outStart.Y),
                    new PointF(laneX, inEnd.Y),
                    new PointF(end.BorderPoint.X, inEnd.Y),
                    end.BorderPoint
                };
            }

            // The check excludes both same-side and opposite-side pairs, leaving only
            // perpendicular ones.
            if (start.Side != end.Side && OppositeSide(start.Side) != end.Side)
            {
                yield return new List<PointF> { start.BorderPoint, outStart, new PointF(inEnd.X, outStart.Y), inEnd, end.BorderPoint };
                yield return new List<PointF> { start.BorderPoint, outStart, new PointF(outStart.X, inEnd.Y), inEnd, end.BorderPoint };
            }
        }

        /// <summary>
        /// When the border Ys are within 27, their midpoint is used directly. Otherwise the
        /// midpoint is clamped into the vertical overlap of the two items' bounds, inset by the
        /// renderer clearance. For example, Ys 50 and 150 with spans 0–120 and 80–200 and a
        /// clearance of 10 give a band from 90 to 110, and the midpoint 100 stays. With no overlap,
        /// the plain midpoint is returned.
        /// </summary>
        private float GetPreferredHorizontalLaneY(PointF start, PointF end)
        {
            if (Math.Abs(start.Y - end.Y) <= 27f)
            {
                return (start.Y + end.Y) / 2;
            }

            int clearance = GetRendererSafeClearance();
            float low = Math.Max(Relation.FromItem.Bounds.Top, Relation.ToItem.Bounds.Top) + clearance;
            float high = Math.Min(Relation.FromItem.Bounds.Bottom, Relation.ToItem.Bounds.Bottom) - clearance;
            if (low <= high)
            {
                float preferred = (start.Y + end.Y) / 2;
                return Clamp(preferred, low, high);
            }

            return (start.Y + end.Y) / 2;
        }

        /// <summary>
        /// Horizontal mirror of GetPreferredHorizontalLaneY: the 27 threshold applies to the border
        /// Xs, and the clamping uses the items' Left/Right overlap.
        /// </summary>
        private float GetPreferredVerticalLaneX(PointF start, PointF end)
        {
            if (Math.Abs(start.X - end.X) <= 27f)
            {
                return (start.X + end.X) / 2;
            }

            int clearance = GetRendererSafeClearance();
            float low = Math.Max(Relation.FromItem.Bounds.Left, Relation.ToItem.Bounds.Left) + clearance;
            float high = Math.Min(Relation.FromItem.Bounds.Right, Relation.ToItem.Bounds.Right) - clearance;
            if (low <= high)
            {
                float preferred = (start.X + end.X) / 2;
                return Clamp(preferred, low, high);
            }

            return (start.X + end.X) / 2;
        }

        /// <summary>
        /// Yields at most 38 routes lazily. Up to 10 cross at a Y channel and up to 10 at an X
        /// channel. Then, for each pairing of the top 3 X channels with the top 3 Y channels, two
        /// routes with more bends are yielded.
        /// </summary>
        private IEnumerable<List<PointF>> BuildChannelOrthogonalRoutes(PortPair pair)
        {
            PortCandidate start = pair.Start;
            PortCandidate end = pair.End;
            PointF outStart = start.EscapePoint;
            PointF inEnd = end.EscapePoint;

            // The channel queries are deferred and already sorted best-first. ToList runs each one
            // once, so the later Take(3) reuses the same ranked values without re-evaluating them.
            List<float> yChannels = BuildCandidateYChannels(outStart, inEnd).Take(10).ToList();
            List<float> xChannels = BuildCandidateXChannels(outStart, inEnd).Take(10).ToList();

            foreach (float y in yChannels)
            {
                yield return new List<PointF>
                {
                    start.BorderPoint,
                    outStart,
                    new PointF(outStart.X, y),
                    new PointF(inEnd.X, y),
                    inEnd,
                    end.BorderPoint
                };
            }

            foreach (float x in xChannels)
            {
                yield return new List<PointF>
                {
                    start.BorderPoint,
                    outStart,
                    new PointF(x, outStart.Y),
                    new PointF(x, inEnd.Y),
                    inEnd,
                    end.BorderPoint
                };
            }

            // For each (x, y) pairing, the first route goes horizontal to x, vertical to y, then
            // horizontal to the end X. The second goes vertical to y first, then horizontal to x,
            // then vertical to the end Y.
            foreach (float x in xChannels.Take(3))
            {
                foreach (float y in yChannels.Take(3))
                {
                    yield return new List<PointF>
                    {
                        start.BorderPoint,
                        outStart,
                        new PointF(x, outStart.Y),
                        new PointF(x, y),
                        new PointF(inEnd.X, y),
                        inEnd,
                        end.BorderPoint
                    };

                    yield return new List<PointF>
                    {
                        start.BorderPoint,
                        outStart,
                        new PointF(outStart.X, y),
                        new PointF(x, y),
                        new PointF(x, inEnd.Y),
                        inEnd,
                        end.BorderPoint
                    };
                }
            }
        }

        /// <summary>
        /// The candidates are the two escape Ys, their midpoint, each obstacle's top and bottom
        /// pushed out by the clearance, and the routing area's top and bottom pulled in by it. The
        /// result is a deferred query, so currentRoutingArea is read again whenever it is
        /// enumerated. Values are filtered again after snapping, because snapping can move a value
        /// outside the area.
        /// </summary>
        private IEnumerable<float> BuildCandidateYChannels(PointF start, PointF end)
        {
            List<float> values = new List<float>();
            AddChannel(values, start.Y, false);
            AddChannel(values, end.Y, false);
            AddChannel(values, (start.Y + end.Y) / 2, false);

            foreach (RectangleF bounds in GetEndpointAndObstacleBounds())
            {
                AddChannel(values, bounds.Top - GetRendererSafeClearance(), false);
                AddChannel(values, bounds.Bottom + GetRendererSafeClearance(), false);
            }

            if (!currentRoutingArea.IsEmpty)
            {
                AddChannel(values, currentRoutingArea.Top + GetRendererSafeClearance(), false);
                AddChannel(values, currentRoutingArea.Bottom - GetRendererSafeClearance(), false);
            }

            // Sorting adds the 500 edge penalty to the distance from the center. The area-edge
            // channels sit only one clearance inside the edge, so they are penalized whenever the
            // clearance is under 36.
            float center = (start.Y + end.Y) / 2;
            return values
                .Select(Snap)
                .Distinct()
                .Where(y => IsInsideRoutingAreaY(y))
                .OrderBy(y => Math.Abs(y - center) + GetChannelEdgePenalty(y, false));
        }

        /// <summary>
        /// Horizontal mirror of BuildCandidateYChannels. It uses escape Xs, obstacle left/right
        /// edges pushed out by the clearance, and the area's left/right edges pulled in, ranked the
        /// same way.
        /// </summary>
        private IEnumerable<float> BuildCandidateXChannels(PointF start, PointF end)
        {
            List<float> values = new List<float>();
            AddChannel(values, start.X, true);
            AddChannel(values, end.X, true);
            AddChannel(values, (start.X + end.X) / 2, true);

            foreach (RectangleF bounds in GetEndpointAndObstacleBounds())
            {
                AddChannel(values, bounds.Left - GetRendererSafeClearance(), true);
                AddChannel(values, bounds.Right + GetRendererSafeClearance(), true);
            }

            if (!currentRoutingArea.IsEmpty)
            {
                AddChannel(values, currentRoutingArea.Left + GetRendererSafeClearance(), true);
                AddChannel(values, currentRoutingArea.Right - GetRendererSafeClearance(), true);
            }

            float center = (start.X + end.X) / 2;
            return values
                .Select(Snap)
                .Distinct()
                .Where(x => IsInsideRoutingAreaX(x))
                .OrderBy(x => Math.Abs(x - center) + GetChannelEdgePenalty(x, true));
        }

        /// <summary>
        /// Drops NaN and infinite values and any value outside the routing area on the given axis.
        /// When the area is empty, every finite value is kept. Duplicates are not removed here;
        /// callers call Distinct after snapping.
        /// </summary>
        private void AddChannel(List<float> values, float value, bool isX)
        {
            if (float.IsNaN(value) || float.IsInfinity(value))
            {
                return;
            }

            if (isX && !IsInsideRoutingAreaX(value))
            {
                return;
            }

            if (!isX && !IsInsideRoutingAreaY(value))
            {
                return;
            }

            values.Add(value);
        }

        /// <summary>
        /// An empty routing area means no limit. Otherwise both edges count as inside.
        /// </summary>
        private bool IsInsideRoutingAreaX(float x)
        {
            return currentRoutingArea.IsEmpty || (x >= currentRoutingArea.Left && x <= currentRoutingArea.Right);
        }

        private bool IsInsideRoutingAreaY(float y)
        {
            return currentRoutingArea.IsEmpty || (y >= currentRoutingArea.Top && y <= currentRoutingArea.Bottom);
        }

        /// <summary>
        /// Gives 500 to any value lying within 36 of either area edge on its axis, and 0 when no
        /// area is set. Example: area Left 0 and Right 400, x = 30: min(30, 370) = 30, which is
        /// under 36, so the penalty is 500. This outweighs most differences in distance from the
        /// center.
        /// </summary>
        private double GetChannelEdgePenalty(float value, bool isX)
        {
            if (currentRoutingArea.IsEmpty)
            {
                return 0;
            }

            float distance = isX
                ? Math.Abs(value - currentRoutingArea.Left)
                : Math.Abs(value - currentRoutingArea.Top);
            float reverseDistance = isX
                ? Math.Abs(value - currentRoutingArea.Right)
                : Math.Abs(value - currentRoutingArea.Bottom);

            float edgeDistance = Math.Min(distance, reverseDistance);
            return edgeDistance < 36f ? 500 : 0;
        }

        /// <summary>
        /// Builds the list once and returns the same list on every later call, so it reflects the
        /// routing area at the time of the first call. The endpoint items come first, then each
        /// other element that is not a relation and overlaps the area (or every such element when
        /// there is no area).
        /// </summary>
        private IEnumerable<RectangleF> GetEndpointAndObstacleBounds()
        {
            if (endpointAndObstacleBoundsCache != null)
            {
                return endpointAndObstacleBoundsCache;
            }

            List<RectangleF> bounds = new List<RectangleF>();
            if (Relation?.FromItem != null)
            {
                bounds.Add(Relation.FromItem.Bounds);
            }
            if (Relation?.ToItem != null)
            {
                bounds.Add(Relation.ToItem.Bounds);
            }

            if (diagram != null)
            {
                RectangleF area = currentRoutingArea.IsEmpty ? RectangleF.Empty : currentRoutingArea;
                foreach (IConcreteDiagramElement element in diagram.AllElements)
                {
                    // The casts to object force reference comparison, so the endpoint items are
                    // skipped by identity and any overloaded == is not used.
                    if (element == null || element is ConcreteRelation || (object)element == (object)Relation.FromItem || (object)element == (object)Relation.ToItem)
                    {
                        continue;
                    }

                    // Falls back to Bounds when the outline has no area. The element is skipped
                    // when neither has positive width and height.
                    RectangleF candidate = element.OutlineBounds;
                    if (candidate.Width <= 0 || candidate.Height <= 0)
                    {
                        candidate = element.Bounds;
                    }
                    if (candidate.Width <= 0 || candidate.Height <= 0)
                    {
                        continue;
                    }

                    if (area.IsEmpty || candidate.IntersectsWith(area))
                    {
                        bounds.Add(candidate);
                    }
                }
            }

            endpointAndObstacleBoundsCache = bounds;
            return endpointAndObstacleBoundsCache;
        }

        /// <summary>
        /// Yields at most one route. Candidate lines are crossed to make nodes, and a node is
        /// dropped if it lies too close to an obstacle. Nodes sharing a row or column are linked,
        /// and a path between the escape points is searched. The border points are then added, the
        /// route is simplified and optimized, and it is yielded only if it does not overlap map.
        /// </summary>
        private IEnumerable<List<PointF>> BuildVisibilityGraphRoutes(PortPair pair)
        {
            if (pair == null)
            {
                yield break;
            }

            PointF start = pair.Start.EscapePoint;
            PointF end = pair.End.EscapePoint;

            List<float> xLines = BuildVisibilityXLines(pair, start, end).ToList();
            List<float> yLines = BuildVisibilityYLines(pair, start, end).ToList();
            // Without at least one line on each axis no grid nodes can exist, so the search is
            // abandoned.
            if (xLines.Count == 0 || yLines.Count == 0)
            {
                yield break;
            }

            List<PointF> nodes = new List<PointF>();
            HashSet<string> nodeKeys = new HashSet<string>();

            // Snaps the point and ignores it when its string key already exists. Unless forced, it
            // also rejects the point when it is within the renderer clearance of any cached
            // bounds, endpoint items included.
            void AddNode(PointF point, bool force)
            {
                point = new PointF(Snap(point.X), Snap(point.Y));
                string key = GetVisibilityPointKey(point);
                if (nodeKeys.Contains(key))
                {
                    return;
                }

                if (!force)
                {
                    foreach (RectangleF bounds in GetEndpointAndObstacleBounds())
                    {
                        if (!PointIsClearOfRectangle(bounds, point, GetRendererSafeClearance()))
                        {
                            return;
                        }
                    }
                }

                nodeKeys.Add(key);
                nodes.Add(point);
            }

            // The escape points are forced in, so the search has its endpoints even when they lie
            // within the clearance of an item. Adding them first also means the node cap can never
            // exclude them.
            AddNode(start, true);
            AddNode(end, true);

            foreach (float x in xLines)
            {
                foreach (float y in yLines)
                {
                    AddNode(new PointF(x, y), false);
                    // The cap is checked after each add, and the outer loop breaks as well. The
                    // node list can therefore end one above MaxVisibilityGraphNodes. Because the
                    // lines are sorted ascending, the lowest X columns are filled first.
                    if (nodes.Count > MaxVisibilityGraphNodes)
                    {
                        break;
                    }
                }

                if (nodes.Count > MaxVisibilityGraphNodes)
                {
                    break;
                }
            }

            // The keys are rebuilt with the same snapping AddNode used, so they match the forced
            // start and end nodes.
            string startKey = GetVisibilityPointKey(new PointF(Snap(start.X), Snap(start.Y)));
            string endKey = GetVisibilityPointKey(new PointF(Snap(end.X), Snap(end.Y)));
            int startIndex = nodes.FindIndex(p => GetVisibilityPointKey(p) == startKey);
            int endIndex = nodes.FindIndex(p => GetVisibilityPointKey(p) == endKey);
            if (startIndex < 0 || endIndex < 0)
            {
                yield break;
            }

            List<List<(int Index, double Cost)>> adjacency = BuildVisibilityAdjacency(nodes, pair);
            List<PointF> path = FindVisibilityPath(nodes, adjacency, startIndex, endIndex);
            if (path == null || path.Count < 2)
            {
                yield break;
            }

            // The search runs between escape points, so the border points are added at both ends.
            // SimplifyOrthogonalPoints runs before OptimizeOrthogonalRoute.
            path.Insert(0, pair.Start.BorderPoint);
            path.Add(pair.End.BorderPoint);
            path = SimplifyOrthogonalPoints(path);
            path = OptimizeOrthogonalRoute(path, pair);

            if (!IsPathOverlapping(map, path, pair))
            {
                yield return path;
            }
        }

        /// <summary>
        /// The candidates are both escape Xs, both border Xs and their midpoint. Each relevant
        /// obstacle adds its left and right edges offset by the clearance, by 18 and by zero, plus
        /// its center. The routing area's inner edges are added too. After snapping, de-duplicating
        /// and filtering, the MaxVisibilityLineCount best lines by center distance plus edge
        /// penalty are kept. They are then re-sorted ascending, which fixes the order in which
        /// nodes are added.
        /// </summary>
        private IEnumerable<float> BuildVisibilityXLines(PortPair pair, PointF start, PointF end)
        {
            List<float> values = new List<float>();
            int clearance = GetRendererSafeClearance();
            AddChannel(values, start.X, true);
            AddChannel(values, end.X, true);
            AddChannel(values, pair.Start.BorderPoint.X, true);
            AddChannel(values, pair.End.BorderPoint.X, true);
            AddChannel(values, (start.X + end.X) / 2, true);

            foreach (RectangleF bounds in GetEndpointAndObstacleBounds())
            {
                if (!ShouldUseObstacleForVisibilityGraph(bounds, start, end))
                {
                    continue;
                }

                AddChannel(values, bounds.Left - clearance, true);
                AddChannel(values, bounds.Right + clearance, true);
                AddChannel(values, bounds.Left - 18f, true);
                AddChannel(values, bounds.Right + 18f, true);
                AddChannel(values, bounds.Left, true);
                AddChannel(values, bounds.Right, true);
                AddChannel(values, bounds.Left + bounds.Width / 2, true);
            }

            if (!currentRoutingArea.IsEmpty)
            {
                AddChannel(values, currentRoutingArea.Left + clearance, true);
                AddChannel(values, currentRoutingArea.Right - clearance, true);
            }

            float center = (start.X + end.X) / 2;
            return values
                .Select(Snap)
                .Distinct()
                .Where(IsInsideRoutingAreaX)
                .OrderBy(x => Math.Abs(x - center) + GetChannelEdgePenalty(x, true))
                .Take(MaxVisibilityLineCount)
                .OrderBy(x => x);
        }

        /// <summary>
        /// Vertical counterpart of BuildVisibilityXLines. It builds the same set of offsets from
        /// obstacle tops, bottoms and centers, ranks them the same way, and returns them sorted
        /// ascending by Y.
        /// </summary>
        private IEnumerable<float> BuildVisibilityYLines(PortPair pair, PointF start, PointF end)
        {
            List<float> values = new List<float>();
            int clearance = GetRendererSafeClearance();
            AddChannel(values, start.Y, false);
            AddChannel(values, end.Y, false);
            AddChannel(values, pair.Start.BorderPoint.Y, false);
            AddChannel(values, pair.End.BorderPoint.Y, false);
            AddChannel(values, (start.Y + end.Y) / 2, false);

            foreach (RectangleF bounds in GetEndpointAndObstacleBounds())
            {
                if (!ShouldUseObstacleForVisibilityGraph(bounds, start, end))
                {
                    continue;
                }

                AddChannel(values, bounds.Top - clearance, false);
                AddChannel(values, bounds.Bottom + clearance, false);
                AddChannel(values, bounds.Top - 18f, false);
                AddChannel(values, bounds.Bottom + 18f, false);
                AddChannel(values, bounds.Top, false);
                AddChannel(values, bounds.Bottom, false);
                AddChannel(values, bounds.Top + bounds.Height / 2, false);
            }

            if (!currentRoutingArea.IsEmpty)
            {
                AddChannel(values, currentRoutingArea.Top + clearance, false);
                AddChannel(values, currentRoutingArea.Bottom - clearance, false);
            }

            float center = (start.Y + end.Y) / 2;
            return values
                .Select(Snap)
                .Distinct()
                .Where(IsInsideRoutingAreaY)
                .OrderBy(y => Math.Abs(y - center) + GetChannelEdgePenalty(y, false))
                .Take(MaxVisibilityLineCount)
                .OrderBy(y => y);
        }

        /// <summary>
        /// An obstacle counts only if it lies near the route. The region used is the union of both
        /// items' bounds and the box spanned by the escape points, enlarged by 144.5 through
        /// InflateRectangle. Far-off obstacles then add no lines, which keeps the grid small.
        /// Bounds with no area are never used.
        /// </summary>
        private bool ShouldUseObstacleForVisibilityGraph(RectangleF bounds, PointF start, PointF end)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return false;
            }

            RectangleF relevant = RectangleF.Union(Relation.FromItem.Bounds, Relation.ToItem.Bounds);
            relevant = RectangleF.Union(relevant, new RectangleF(
                Math.Min(start.X, end.X),
                Math.Min(start.Y, end.Y),
                Math.Abs(start.X - end.X),
                Math.Abs(start.Y - end.Y)));
            relevant = DrawingUtils.InflateRectangle(relevant, 144.5f);

            return relevant.IntersectsWith(bounds) || relevant.Contains(bounds);
        }

        /// <summary>
        /// Nodes are grouped by X rounded to one decimal and sorted by Y, then grouped by Y and
        /// sorted by X. Only neighbours that are consecutive on a shared column or row are linked.
        /// A longer straight move therefore passes through every node between its ends.
        /// </summary>
        private List<List<(int Index, double Cost)>> BuildVisibilityAdjacency(List<PointF> nodes, PortPair pair)
        {
            var adjacency = nodes.Select(_ => new List<(int Index, double Cost)>()).ToList();

            foreach (var group in nodes.Select((Point, Index) => new { Point, Index }).GroupBy(x => Math.Round(x.Point.X, 1)))
            {
                var ordered = group.OrderBy(x => x.Point.Y).ToList();
                AddVisibilityEdgesOnLine(ordered.Select(x => (x.Index, x.Point)).ToList(), adjacency, pair);
            }

            foreach (var group in nodes.Select((Point, Index) => new { Point, Index }).GroupBy(x => Math.Round(x.Point.Y, 1)))
            {
                var ordered = group.OrderBy(x => x.Point.X).ToList();
                AddVisibilityEdgesOnLine(ordered.Select(x => (x.Index, x.Point)).ToList(), adjacency, pair);
            }

            return adjacency;
        }

        /// <summary>
        /// Each consecutive pair gets an undirected edge, added in both directions with the same
        /// cost. Pairs closer than 0.5 are skipped. A blocked segment is skipped too, and since
        /// only neighbours are joined, the line is cut at that point. The cost is length plus
        /// soft-obstacle and existing-line penalties. For example, (100,40) to (100,160) has a base
        /// cost of 120 before the penalties.
        /// </summary>
        private void AddVisibilityEdgesOnLine(List<(int Index, PointF Point)> ordered, List<List<(int Index, double Cost)>> adjacency, PortPair pair)
        {
            for (int i = 1; i < ordered.Count; i++)
            {
                (int previousIndex, PointF previousPoint) = ordered[i - 1];
                (int currentIndex, PointF currentPoint) = ordered[i];
                if (Distance(previousPoint, currentPoint) < 0.5f)
                {
                    continue;
                }
                if (IsSegmentBlockedForRoute(previousPoint, currentPoint, pair))
                {
                    continue;
                }

                double cost = Distance(previousPoint, currentPoint);
                cost += GetVisibilitySoftObstaclePenalty(previousPoint, currentPoint);
                cost += GetVisibilityExistingLinePenalty(previousPoint, currentPoint);
                adjacency[previousIndex].Add((currentIndex, cost));
                adjacency[currentIndex].Add((previousIndex, cost));
            }
        }
    }
}
