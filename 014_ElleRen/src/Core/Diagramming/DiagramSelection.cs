/*
 * Keeps a snapshot of a diagram selection. The constructors copy the given elements into a private
 * list without nulls or duplicates, and the fields into a set without nulls, so later changes to
 * the source sequences do not reach it. Every derived view (model elements, their bases, element
 * bases, fields) is computed again on each read from those two stored collections, skipping nulls.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Diagramming
{
    /// <summary>
    /// A fixed copy of what is selected on a diagram (its elements and fields), taken so that a
    /// drawing pass or a later restore sees the selection as it was, whatever happens to the live
    /// selection meanwhile.
    /// </summary>
    public class DiagramSelection : IProjectSelection
    {
        private readonly List<IConcreteDiagramElement> elements;

        public DiagramSelection()
            : this(Enumerable.Empty<IConcreteDiagramElement>(), Enumerable.Empty<ConcreteField>())
        {
        }

        /// <summary>
        /// A null selection gives an empty snapshot, as the parameterless constructor does.
        /// </summary>
        public DiagramSelection(IProjectSelection selection)
            : this(selection?.Elements ?? Enumerable.Empty<IConcreteDiagramElement>(),
                   selection?.ConcreteFields ?? Enumerable.Empty<ConcreteField>())
        {
        }

        public DiagramSelection(IEnumerable<IConcreteDiagramElement> elements, IEnumerable<ConcreteField> fields)
        {
            // Distinct keeps the first occurrence in order, so elements [a, null, a] are stored as
            // [a].
            this.elements = elements.Where(x => x != null).Distinct().ToList();
            ConcreteFields = new HashSet<ConcreteField>(fields.Where(x => x != null));
        }

        public bool IsEmpty => elements.Count == 0 && ConcreteFields.Count == 0;

        public bool IsAnyElementSelected => elements.Count > 0;

        public bool IsAnyFieldSelected => ConcreteFields.Count > 0;

        public IReadOnlyCollection<IConcreteDiagramElement> Elements => elements;

        /// <summary>
        /// Several elements that show one model element yield it once.
        /// </summary>
        public IReadOnlyCollection<IModelElement> ModelElements =>
            elements.Select(x => x.ModelElement).Where(x => x != null).Distinct().ToList();

        public HashSet<ModelElementBase> ModelElementBases =>
            new HashSet<ModelElementBase>(ModelElements.Select(x => x.Base).Where(x => x != null));

        public HashSet<ConcreteDiagramElementBase> ElementBases =>
            new HashSet<ConcreteDiagramElementBase>(elements.Select(x => x.BaseElement).Where(x => x != null));

        public HashSet<ConcreteField> ConcreteFields { get; }

        public HashSet<IElementField> Fields =>
            new HashSet<IElementField>(ConcreteFields.Select(x => x.Field).Where(x => x != null));

        public bool Contains(IConcreteDiagramElement element)
        {
            // A linear search of the stored list.
            return elements.Contains(element);
        }
    }
}
