/*
 * Works like ImplementInterfaceCommand but for a generalization: the subclass receives copies of
 * just the abstract operations of its direct superclass, unlike OverrideOperationsCommand, which
 * walks every super element.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Gives the subclass of a generalization the abstract operations of its superclass to
    /// override.
    /// </summary>
    public class OverrideOperationsByGeneralizationCommand : CopyOperationsCommand
    {
        private readonly ConcreteUmlGeneralization generalization;

        public OverrideOperationsByGeneralizationCommand(ConcreteUmlGeneralization generalization, IContextCommandDiagramControl diagramControl)
            : base((IElementWithOperations)generalization.FromItem.ModelElement, diagramControl)
        {
            this.generalization = generalization;
        }

        protected override IEnumerable<OperationField> GetSourceOperations()
        {
            // For example, a superclass with abstract Draw and concrete Move yields only Draw; no
            // target, or one without operations, yields none.
            return ((generalization.ToItem?.ModelElement as IElementWithOperations)?.Operations ?? Enumerable.Empty<OperationField>())
                .Where(x => x.IsAbstract);
        }
    }
}
