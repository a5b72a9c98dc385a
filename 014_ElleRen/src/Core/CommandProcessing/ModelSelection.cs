/*
 * Holds a snapshot of the model elements and fields an editor of the model had selected. The
 * constructor copies its inputs, so later changes to the source lists don't reach it. Every member
 * about diagram elements returns a new empty collection.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// A fixed copy of what is selected in an editor of the model (model elements and their
    /// fields, no diagram elements), which RestoreSelection takes back.
    /// </summary>
    public class ModelSelection : IProjectSelection
    {
        private readonly List<IModelElement> modelElements;

        public ModelSelection(IEnumerable<IModelElement> modelElements, IEnumerable<IElementField> fields)
        {
            // Nulls are dropped and each element is kept once, in the order first met.
            this.modelElements = modelElements.Where(x => x != null).Distinct().ToList();
            // The set keeps each non-null field once.
            Fields = new HashSet<IElementField>(fields.Where(x => x != null));
        }

        public bool IsEmpty => modelElements.Count == 0 && Fields.Count == 0;

        public bool IsAnyElementSelected => modelElements.Count > 0;

        public bool IsAnyFieldSelected => Fields.Count > 0;

        public IReadOnlyCollection<IModelElement> ModelElements => modelElements;

        /// <summary>
        /// The set is built anew on each read. Elements with a null Base are left out, and elements
        /// sharing one Base give a single entry.
        /// </summary>
        public HashSet<ModelElementBase> ModelElementBases =>
            new HashSet<ModelElementBase>(modelElements.Select(x => x.Base).Where(x => x != null));

        /// <summary>
        /// Each read makes a new empty list, since this selection holds no diagram elements.
        /// </summary>
        public IReadOnlyCollection<IConcreteDiagramElement> Elements => new List<IConcreteDiagramElement>();

        public HashSet<ConcreteDiagramElementBase> ElementBases => new HashSet<ConcreteDiagramElementBase>();

        public HashSet<ConcreteField> ConcreteFields => new HashSet<ConcreteField>();

        public HashSet<IElementField> Fields { get; }
    }
}
