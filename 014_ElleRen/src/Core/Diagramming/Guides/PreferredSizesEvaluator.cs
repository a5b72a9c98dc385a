/*
 * Collects the rounded widths and heights of the diagram's non-relation elements and ranks each
 * list by how often a size occurs. The lists stay empty until Evaluate runs, and each call
 * replaces both of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Guides
{
    /// <summary>
    /// The sizes that the diagram's elements already have, the most used first: a resized
    /// element snaps to them.
    /// </summary>
    public class PreferredSizesEvaluator
    {
        private readonly Diagram diagram;

        public PreferredSizesEvaluator(Diagram diagram)
        {
            this.diagram = diagram;
        }

        public List<int> PreferredWidths { get; private set; } = new List<int>();

        public List<int> PreferredHeights { get; private set; } = new List<int>();

        public void Evaluate()
        {
            // A null diagram gives two empty lists, not an exception.
            var boxes = diagram?.AllElements.Where(x => !(x is ConcreteRelation)).Select(x => x.Bounds).ToList() ?? new List<System.Drawing.RectangleF>();
            PreferredWidths = MostUsed(boxes.Select(x => x.Width));
            PreferredHeights = MostUsed(boxes.Select(x => x.Height));
        }

        private static List<int> MostUsed(IEnumerable<float> sizes)
        {
            // Widths of 100.4, 99.6, 120 and 0.3 round to 100, 100, 120 and 0. The 0 is dropped,
            // which leaves [100, 120]. Sizes with the same count are listed smallest first.
            return sizes.Select(x => (int)Math.Round(x)).Where(x => x > 0)
                .GroupBy(x => x).OrderByDescending(x => x.Count()).ThenBy(x => x.Key)
                .Select(x => x.Key).ToList();
        }
    }
}
