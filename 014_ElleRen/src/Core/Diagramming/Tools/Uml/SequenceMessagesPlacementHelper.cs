using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    /// <summary>
    /// The lifelines a message drawn at a location would join: the lifeline under it (or the
    /// nearest on its left) sends, the next one on the right receives; with one lifeline only the
    /// message returns to it. A found message has no sender, a lost one no receiver: the nearest
    /// lifeline alone is then the other end.
    /// </summary>
    public class SequenceMessagesPlacementHelper
    {
        private readonly Diagram diagram;

        public SequenceMessagesPlacementHelper(Diagram diagram)
        {
            this.diagram = diagram;
        }

        public bool UndefinedSource { get; set; }

        public bool UndefinedTarget { get; set; }

        /// <summary>Null where the diagram has no lifeline.</summary>
        public SequenceMessagePlacement GetPlacement(Point location)
        {
            List<ConcreteUmlBaseLifeline> lifelines = diagram?.AllElements.OfType<ConcreteUmlBaseLifeline>()
                .OrderBy(x => x.Bounds.X + x.Bounds.Width / 2).ToList() ?? new List<ConcreteUmlBaseLifeline>();
            if (lifelines.Count == 0)
                return null;
            Func<ConcreteUmlBaseLifeline, float> center = x => x.Bounds.X + x.Bounds.Width / 2;
            ConcreteUmlBaseLifeline nearest = lifelines.OrderBy(x => Math.Abs(center(x) - location.X)).First();
            if (UndefinedSource)
                return new SequenceMessagePlacement(null, nearest);
            if (UndefinedTarget)
                return new SequenceMessagePlacement(nearest, null);
            ConcreteUmlBaseLifeline source = lifelines.LastOrDefault(x => x.Bounds.Left <= location.X) ?? lifelines[0];
            ConcreteUmlBaseLifeline target = lifelines.FirstOrDefault(x => center(x) > center(source))
                ?? lifelines.LastOrDefault(x => center(x) < center(source)) ?? source;
            return new SequenceMessagePlacement(source, target);
        }
    }

    /// <summary>The ends a new message would have; either may be null (found and lost messages).</summary>
    public class SequenceMessagePlacement
    {
        public SequenceMessagePlacement(IConcreteDiagramElement fromItem, IConcreteDiagramElement toItem)
        {
            FromItem = fromItem;
            ToItem = toItem;
        }

        public IConcreteDiagramElement FromItem { get; }

        public IConcreteDiagramElement ToItem { get; }
    }
}
