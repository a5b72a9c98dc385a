using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Helpers for commands that change many elements at once.
    /// </summary>
    public static class ElementUtils
    {
        /// <summary>
        /// The elements that a group stands for, groups inside it broken too; any other element
        /// stands for itself.
        /// </summary>
        public static List<IModelElement> BreakGroups(IModelElement element)
        {
            if (!(element is AbstractElementGroup))
                return new List<IModelElement> { element };
            return element.ConcreteElements.OfType<ElementGroup>()
                .SelectMany(group => group.GroupedElements)
                .Select(x => x.ModelElement)
                .Where(x => x != null)
                .SelectMany(BreakGroups)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// BreakGroups over a list of styleable items; items that are no model elements stay as
        /// they are.
        /// </summary>
        public static List<IStyleable> BreakStylableGroups(IEnumerable<IStyleable> elements)
        {
            return elements
                .SelectMany(x => x is IModelElement element ? BreakGroups(element).Cast<IStyleable>() : new[] { x })
                .Distinct()
                .ToList();
        }
    }
}
