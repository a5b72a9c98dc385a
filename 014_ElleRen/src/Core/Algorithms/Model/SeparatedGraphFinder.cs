/*
 * Splits diagram elements into connected groups by a depth-first walk from each element that no
 * group has claimed yet. The walk follows relation ends, containers, nested elements and every
 * input relation that touches an element. A shared set of unclaimed elements makes each input
 * element land in one group.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Algorithms.Model
{
    /// <summary>
    /// Splits diagram elements into groups: a relation joins its two ends, and nested elements
    /// stay with their container.
    /// </summary>
    public class SeparatedGraphFinder
    {
        /// <summary>Every element of the input lands in exactly one group, in the order of the input.</summary>
        public List<SeparatedGraph> FindSeparatedGraphs(List<IConcreteDiagramElement> items)
        {
            var graphs = new List<SeparatedGraph>();
            var remainingItems = new HashSet<IConcreteDiagramElement>(items);
            foreach (var seed in items)
            {
                // Remove both claims the seed and skips it when an earlier group already took it;
                // a repeated input item is skipped after its first time.
                if (!remainingItems.Remove(seed))
                    continue;
                var graph = new SeparatedGraph();
                // With a stack, elements within a group come out in walk order; the groups
                // themselves follow the input order of their first elements.
                var cursorItems = new Stack<IConcreteDiagramElement>();
                cursorItems.Push(seed);
                while (cursorItems.Count > 0)
                {
                    var item = cursorItems.Pop();
                    graph.Elements.Add(item);
                    foreach (var linked in GetLinkedElements(item, items))
                    {
                        // Null stands for a missing container or relation end; linked elements
                        // outside the input, or already claimed, fail Remove and are not followed.
                        if (linked != null && remainingItems.Remove(linked))
                            cursorItems.Push(linked);
                    }
                }
                graphs.Add(graph);
            }
            return graphs;
        }

        private static IEnumerable<IConcreteDiagramElement> GetLinkedElements(IConcreteDiagramElement item, List<IConcreteDiagramElement> items)
        {
            if (item is ConcreteRelation relation)
            {
                yield return relation.FromItem;
                yield return relation.ToItem;
            }
            yield return item.Container;
            foreach (var nested in item.NestedElements)
                yield return nested;
            // Every popped element scans all relations of the input. For a relation R from A to B,
            // popping A pushes R, and popping R pushes B.
            foreach (var other in items.OfType<ConcreteRelation>().Where(x => x.FromItem == item || x.ToItem == item))
                yield return other;
        }
    }
}
