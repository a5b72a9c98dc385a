using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Base
{
    #region Interface ICreationResult

    /// <summary>
    /// One creation yields a single diagram element but can yield several model elements, which are
    /// returned as a read-only list.
    /// </summary>
    public interface ICreationResult
    {
        /// <summary>
        /// Gets the created diagram element.
        /// </summary>
        /// <value>The created element.</value>
        IConcreteDiagramElement CreatedElement { get; }

        /// <summary>
        /// Gets the created model elements.
        /// </summary>
        /// <value>The created model elements.</value>
        IReadOnlyList<IModelElement> CreatedModelElements { get; }
    }
    #endregion
}
