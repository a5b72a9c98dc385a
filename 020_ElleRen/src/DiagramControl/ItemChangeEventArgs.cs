using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Lists the diagram elements and model elements affected by a change. Each constructor fills
    /// only one of the two lists, so the other stays empty rather than null and handlers can
    /// enumerate both without checks.
    /// </summary>
    public class ItemChangeEventArgs
    {
        /// <summary>
        /// Gets the changed elements.
        /// </summary>
        public List<IConcreteDiagramElement> ChangedElements
        {
            get { return changedElements; }
        }
        /// <summary>
        /// Gets the model elements changed
        /// </summary>
        public List<IModelElement> ChangedModelElements
        {
            get { return changedModelElements; }
        }
        /// <summary>
        /// Both lists are created here, before any constructor body runs, so the constructors can
        /// add to them directly.
        /// </summary>
        List<IConcreteDiagramElement> changedElements = new List<IConcreteDiagramElement>();
        List<IModelElement> changedModelElements = new List<IModelElement>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemChangeEventArgs"/> class.
        /// </summary>
        /// <param name="changedElement">The changed element.</param>
        public ItemChangeEventArgs(IConcreteDiagramElement changedElement)
        {
            // A single element is stored as a one-item list; a null argument is added as a null
            // entry, not skipped.
            changedElements.Add(changedElement);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemChangeEventArgs"/> class.
        /// </summary>
        /// <param name="changedElement">The changed element.</param>
        public ItemChangeEventArgs(IModelElement changedElement)
        {
            changedModelElements.Add(changedElement);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemChangeEventArgs"/> class.
        /// </summary>
        /// <param name="changedElements">The changed elements.</param>
        public ItemChangeEventArgs(IEnumerable<IConcreteDiagramElement> changedElements)
        {
            // AddRange copies the items at construction time, so later changes to the passed
            // sequence are not seen here; a null sequence throws ArgumentNullException.
            this.changedElements.AddRange(changedElements);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemChangeEventArgs"/> class.
        /// </summary>
        /// <param name="changedElements">The changed elements.</param>
        public ItemChangeEventArgs(IEnumerable<IModelElement> changedElements)
        {
            changedModelElements.AddRange(changedElements);
        }
    }
}
