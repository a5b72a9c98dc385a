using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;

namespace ElleRen.Core.Diagramming.Guides
{
    /// <summary>
    /// Equal spacing: the gaps that stand between neighbouring elements of the diagram, and the
    /// lines where moved bounds would keep one of those gaps to their nearest neighbour.
    /// DistanceItems holds, for each gap kept, the pairs that show it (the moved bounds' one too).
    /// </summary>
    public class PreferredDistanceEvaluator
    {
        private readonly Diagram diagram;

        public PreferredDistanceEvaluator(Diagram diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>Neighbours farther than this are not measured.</summary>
        public float MaximalDistance { get; set; } = float.MaxValue;

        /// <summary>How near a gap must come to a standing one to snap to it.</summary>
        public float SnappingDistance { get; set; } = 5;

        public List<IConcreteDiagramElement> ExcludeFromEvaluation { get; set; } = new List<IConcreteDiagramElement>();

        public Dictionary<int, HashSet<DistanceInfo>> DistanceItems { get; } = new Dictionary<int, HashSet<DistanceInfo>>();

        public List<SnapLine> Evaluate(RectangleF bounds)
        {
            var lines = new List<SnapLine>();
            DistanceItems.Clear();
            if (diagram == null)
                return lines;
            var boxes = diagram.AllElements
                .Where(x => !(x is ConcreteRelation) && (ExcludeFromEvaluation == null || !ExcludeFromEvaluation.Contains(x)) && !x.Bounds.Contains(bounds))
                .ToList();
            foreach (bool horizontal in new[] { true, false })
            {
                var type = horizontal ? DistanceType.Horizontal : DistanceType.Vertical;
                var gaps = new List<DistanceInfo>();
                foreach (var box in boxes)
                {
                    var next = Nearest(boxes.Where(x => x != box), box.Bounds, horizontal, true);
                    if (next != null)
                        gaps.Add(new DistanceInfo(box, next, type, Gap(box.Bounds, next.Bounds, horizontal)));
                }
                var before = Nearest(boxes, bounds, horizontal, false);
                var after = Nearest(boxes, bounds, horizontal, true);
                if (before != null)
                    Match(lines, gaps, new DistanceInfo(before, bounds, type, Gap(before.Bounds, bounds, horizontal)), horizontal,
                        (horizontal ? before.Bounds.Right : before.Bounds.Bottom), 1, horizontal ? SnapAnchor.Left : SnapAnchor.Top);
                if (after != null)
                    Match(lines, gaps, new DistanceInfo(bounds, after, type, Gap(bounds, after.Bounds, horizontal)), horizontal,
                        (horizontal ? after.Bounds.Left : after.Bounds.Top), -1, horizontal ? SnapAnchor.Right : SnapAnchor.Bottom);
            }
            return lines;
        }

        /// <summary>
        /// Where a standing gap is within the snapping distance of the measured one, the line that
        /// keeps it, and the pairs of that gap.
        /// </summary>
        private void Match(List<SnapLine> lines, List<DistanceInfo> gaps, DistanceInfo measured, bool horizontal, float from, int direction, SnapAnchor target)
        {
            if (measured.Distance > MaximalDistance)
                return;
            var matching = gaps.Where(x => Math.Abs(x.Distance - measured.Distance) <= SnappingDistance)
                .OrderBy(x => Math.Abs(x.Distance - measured.Distance)).ToList();
            if (matching.Count == 0)
                return;
            float gap = matching[0].Distance;
            int key = (int)Math.Round(gap);
            if (!DistanceItems.TryGetValue(key, out var pairs))
                DistanceItems[key] = pairs = new HashSet<DistanceInfo>();
            foreach (var pair in matching.Where(x => Math.Abs(x.Distance - gap) < 0.5f))
                pairs.Add(pair);
            pairs.Add(new DistanceInfo(measured.Pair.Bounds1, measured.Pair.Bounds2, measured.Type, gap) { IsSnappedTo = true });
            lines.Add(new SnapLine
            {
                Orientation = horizontal ? SnapLineOrientation.Vertical : SnapLineOrientation.Horizontal,
                Type = SnapLineType.Distance,
                Position = from + direction * gap,
                TargetAnchor = target,
                ReferenceAnchor = target,
                LocalityDistance = Math.Abs(gap - measured.Distance),
                ReferenceElementDistance = measured.Distance
            });
        }

        /// <summary>The nearest element beside the bounds (after them, or before them), sharing their rows (columns).</summary>
        private static IConcreteDiagramElement Nearest(IEnumerable<IConcreteDiagramElement> boxes, RectangleF bounds, bool horizontal, bool after)
        {
            return boxes
                .Where(x => horizontal ? x.Bounds.Top < bounds.Bottom && x.Bounds.Bottom > bounds.Top : x.Bounds.Left < bounds.Right && x.Bounds.Right > bounds.Left)
                .Where(x => after ? Gap(bounds, x.Bounds, horizontal) >= 0 : Gap(x.Bounds, bounds, horizontal) >= 0)
                .OrderBy(x => after ? Gap(bounds, x.Bounds, horizontal) : Gap(x.Bounds, bounds, horizontal))
                .FirstOrDefault();
        }

        private static float Gap(RectangleF first, RectangleF second, bool horizontal)
        {
            return horizontal ? second.Left - first.Right : second.Top - first.Bottom;
        }
    }
}
