/*
 * A selection of model elements, diagram elements and fields, with emptiness checks and typed
 * views of each.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.CommandProcessing
{
    public interface IProjectSelection
    {
        bool IsEmpty { get; }
        bool IsAnyElementSelected { get; }
        bool IsAnyFieldSelected { get; }

        /// <summary>
        /// The IReadOnlyCollection views cannot be changed through this interface, but the HashSet
        /// properties return sets that callers can modify.
        /// </summary>
        IReadOnlyCollection<IModelElement> ModelElements { get; }
        HashSet<ModelElementBase> ModelElementBases { get; }
        IReadOnlyCollection<IConcreteDiagramElement> Elements { get; }
        HashSet<ConcreteDiagramElementBase> ElementBases { get; }
        HashSet<ConcreteField> ConcreteFields { get; }
        HashSet<IElementField> Fields { get; }
    }
}
