using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Gives a class the abstract operations of all the classes and interfaces above it to
    /// override.
    /// </summary>
    public class OverrideOperationsCommand : CopyOperationsCommand
    {
        private readonly ConcreteUmlClass umlClass;

        public OverrideOperationsCommand(ConcreteUmlClass umlClass, IContextCommandDiagramControl diagramControl)
            : base(umlClass.ModelElement, diagramControl)
        {
            this.umlClass = umlClass;
        }

        protected override IEnumerable<OperationField> GetSourceOperations()
        {
            return umlClass.ModelElement.GetAllSuperElementsRecursively<IElementWithOperations>(null)
                .SelectMany(x => x.Operations)
                .Where(x => x.IsAbstract);
        }
    }
}
