/*
 * Gathers the sources of relationships that point into the currently selected elements and passes
 * them to the context selection's SelectElements, then refreshes the diagram. The seeds come from
 * the multi-selection when it holds several elements, or from the single Element otherwise. When
 * neither is available, the selection is cleared and nothing else runs.
 */
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.Selection
{
    public class SelectAllIncomingElementsAction : ApplicationAction
    {
        public SelectAllIncomingElementsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            ISelectionController selection = Context.Processor.ContextSelection;

            IEnumerable<IConcreteDiagramElement> seeds;
            // More than one element uses the whole collection. A count of one takes the single
            // Element instead.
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
                // This branch covers a count of zero, or a count of one with a null Element.
                selection.Clear();
                return;
            }

            var seedList = seeds.ToList();
            if (seedList.Count == 0)
            {
                selection.Clear();
                return;
            }

            // The set lets the filter below reject any source that is itself a seed.
            HashSet<IConcreteDiagramElement> seedSet = new HashSet<IConcreteDiagramElement>(seedList);

            // For example, with A and B selected and relationships C→A, B→A and C→B, B is dropped
            // as a seed and C is kept once. Seeds with null Relationships add nothing.
            List<IConcreteDiagramElement> incoming = seedList
                .SelectMany(e =>
                    e.Relationships == null
                        ? Enumerable.Empty<IConcreteDiagramElement>()
                        : e.Relationships
                           .Where(r => ReferenceEquals(r.ToItem, e) && r.FromItem != null)
                           .Select(r => (IConcreteDiagramElement)r.FromItem))
                .Where(other => other != null && !seedSet.Contains(other))
                .Distinct()
                .ToList();

            selection.SelectElements(incoming);

            Context.Processor.RefreshDiagram();
        }
    }
}
