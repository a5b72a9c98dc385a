/*
 * Selects the targets of relationships that leave the currently selected elements, leaving out the
 * selected elements themselves, then refreshes the diagram. It picks seeds and handles an empty
 * selection the same way as the incoming-elements action.
 */
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.Selection
{
    public class SelectAllOutgoingElementsAction : ApplicationAction
    {
        public SelectAllOutgoingElementsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            ISelectionController selection = Context.Processor.ContextSelection;

            IEnumerable<IConcreteDiagramElement> seeds;
            if (selection.ElementCount > 1)
            {
                seeds = selection.Elements;
            }
            else if (selection.ElementCount == 1 && selection.Element != null)
            {
                seeds = new[] { selection.Element };
            }
            else
            {
                selection.Clear();
                return;
            }

            // A seed sequence that yields no elements also clears the selection and stops.
            var seedList = seeds.ToList();
            if (seedList.Count == 0)
            {
                selection.Clear();
                return;
            }

            HashSet<IConcreteDiagramElement> seedSet = new HashSet<IConcreteDiagramElement>(seedList);

            // Only relationships whose FromItem is the seed itself, by reference, count. For
            // example, with A selected and relationships A→B, A→C and A→B, the result is B and C,
            // once each.
            List<IConcreteDiagramElement> outgoing = seedList
                .SelectMany(e => e.Relationships
                                   .Where(r => r.ToItem != null && ReferenceEquals(r.FromItem, e))
                                   .Select(r => (IConcreteDiagramElement)r.ToItem))
                .Where(other => other != null && !seedSet.Contains(other))
                .Distinct()
                .ToList();

            selection.SelectElements(outgoing);

            Context.Processor.RefreshDiagram();
        }
    }
}
