using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming
{
    /// <summary>
    /// Questions about the containers (swimlanes, packages, frames ...) that diagram elements are
    /// nested in.
    /// </summary>
    public static class ContainerHelper
    {
        /// <summary>
        /// The innermost container that holds both elements, directly or further down, or null
        /// when they share none (a relation between them then belongs to the diagram itself).
        /// </summary>
        public static IConcreteDiagramElement GetNearestCommonContainer(IConcreteDiagramElement first, IConcreteDiagramElement second)
        {
            if (first == null || second == null)
            {
                return null;
            }

            var containersOfFirst = new HashSet<IConcreteDiagramElement>();
            for (var container = first.Container; container != null; container = container.Container)
            {
                containersOfFirst.Add(container);
            }

            for (var container = second.Container; container != null; container = container.Container)
            {
                if (containersOfFirst.Contains(container))
                {
                    return container;
                }
            }
            return null;
        }

        /// <summary>
        /// The command that nests the elements in the container, dropped there over overItem;
        /// with onlyAllowed, only the elements that overItem can hold; with inflateContainer, the
        /// container grows to cover them. The container itself is never nested in itself.
        /// </summary>
        public static Command AddToContainer(CanvasProcessor canvas, Diagram diagram, IConcreteDiagramElement overItem,
            IConcreteDiagramElement container, IList<IConcreteDiagramElement> elements, bool inflateContainer, bool onlyAllowed)
        {
            List<IConcreteDiagramElement> items = elements
                .Where(x => x != container && (!onlyAllowed || overItem.CanBeUsedAsContainerFor(x)))
                .ToList();
            return new AddToContainerCommand(items, container, inflateContainer);
        }
    }
}
