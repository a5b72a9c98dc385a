using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Measuring
{
    /// <summary>
    /// The way an element's outgoing relations of one type lead: the direction most of them take
    /// and the mean gap between the element and the elements they lead to.
    /// </summary>
    public class MeasuredFlow
    {
        public MeasuredFlow(FlowDirection direction, double distance, int count)
        {
            Direction = direction;
            Distance = distance;
            Count = count;
        }

        public FlowDirection Direction { get; }

        public double Distance { get; }

        /// <summary>How many relations lead that way.</summary>
        public int Count { get; }
    }

    /// <summary>
    /// Measures in which directions an element's outgoing relations lead, per relationship model
    /// type, so that a new element can be placed the way the existing ones already flow.
    /// </summary>
    public class ElementFlowMeasurer
    {
        private readonly Dictionary<Type, List<KeyValuePair<FlowDirection, double>>> flows = new Dictionary<Type, List<KeyValuePair<FlowDirection, double>>>();

        /// <summary>
        /// Records the relations that start at element and end at another element; a target that
        /// overlaps the element has no direction and is not counted.
        /// </summary>
        public void Measure(IConcreteDiagramElement element)
        {
            flows.Clear();
            foreach (var relation in element.Relationships)
            {
                if (relation.FromItem != element || relation.ToItem == null || relation.ToItem == element || relation.ModelElement == null)
                {
                    continue;
                }

                FlowDirection direction = GetDirection(element.Bounds, relation.ToItem.Bounds, out double distance);
                if (direction == FlowDirection.None)
                {
                    continue;
                }

                Type type = relation.ModelElement.GetType();
                if (!flows.TryGetValue(type, out var list))
                {
                    flows[type] = list = new List<KeyValuePair<FlowDirection, double>>();
                }
                list.Add(new KeyValuePair<FlowDirection, double>(direction, distance));
            }
        }

        /// <summary>
        /// The direction taken most often by the measured relations of the given model type (the
        /// first one met on a tie), or null when none of that type was measured.
        /// </summary>
        public MeasuredFlow GetPreferredFlow(Type relationshipType)
        {
            if (relationshipType == null || !flows.TryGetValue(relationshipType, out var list) || list.Count == 0)
            {
                return null;
            }

            var best = list.GroupBy(x => x.Key).OrderByDescending(x => x.Count()).First();
            return new MeasuredFlow(best.Key, best.Average(x => x.Value), best.Count());
        }

        /// <summary>
        /// Where target lies from source: straight right, left, down or up when it is apart on one
        /// axis only, diagonal when apart on both; distance is the larger of the two gaps.
        /// </summary>
        private static FlowDirection GetDirection(RectangleF source, RectangleF target, out double distance)
        {
            float horizontal = target.Left > source.Right ? target.Left - source.Right : (target.Right < source.Left ? target.Right - source.Left : 0);
            float vertical = target.Top > source.Bottom ? target.Top - source.Bottom : (target.Bottom < source.Top ? target.Bottom - source.Top : 0);
            distance = Math.Max(Math.Abs(horizontal), Math.Abs(vertical));

            if (horizontal > 0)
            {
                return vertical > 0 ? FlowDirection.RightDown : (vertical < 0 ? FlowDirection.RightUp : FlowDirection.Right);
            }
            if (horizontal < 0)
            {
                return vertical > 0 ? FlowDirection.LeftDown : (vertical < 0 ? FlowDirection.LeftUp : FlowDirection.Left);
            }
            return vertical > 0 ? FlowDirection.Down : (vertical < 0 ? FlowDirection.Up : FlowDirection.None);
        }
    }
}
