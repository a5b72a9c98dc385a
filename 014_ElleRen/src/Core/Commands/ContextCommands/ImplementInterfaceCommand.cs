/*
 * Feeds the base command the operations of a realization's target. The realizing item's model is
 * the class that receives copies, and the realized item's operations are the source, read each
 * time the base runs.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Gives the realizing class of a realization the operations of the interface it realizes.
    /// </summary>
    public class ImplementInterfaceCommand : CopyOperationsCommand
    {
        private readonly ConcreteUmlRealization realization;

        /// <summary>
        /// The cast throws if the realizing item's model element is not an element with operations.
        /// </summary>
        public ImplementInterfaceCommand(ConcreteUmlRealization realization, IContextCommandDiagramControl diagramControl)
            : base((IElementWithOperations)realization.FromItem.ModelElement, diagramControl)
        {
            this.realization = realization;
        }

        protected override IEnumerable<OperationField> GetSourceOperations()
        {
            // A missing target item, or one whose model has no operations, gives an empty source,
            // so nothing is copied.
            return (realization.ToItem?.ModelElement as IElementWithOperations)?.Operations ?? Enumerable.Empty<OperationField>();
        }
    }
}
