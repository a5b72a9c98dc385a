using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Base of the commands that give a class the operations it inherits or implements: each
    /// source operation that the target has no operation of the same signature for is copied into
    /// the target as an operation that redefines it. Undo removes the copies.
    /// </summary>
    public abstract class CopyOperationsCommand : ChangeTrackedCommand
    {
        private readonly IElementWithOperations target;
        private readonly List<OperationField> createdOperations = new List<OperationField>();

        public IList<OperationField> CreatedOperations => createdOperations;

        public IContextCommandDiagramControl DiagramControl { get; }

        protected CopyOperationsCommand(IElementWithOperations target, IContextCommandDiagramControl diagramControl)
            : base(target)
        {
            this.target = target;
            DiagramControl = diagramControl;
        }

        /// <summary>The operations that the target is to have.</summary>
        protected abstract IEnumerable<OperationField> GetSourceOperations();

        protected override void SpecificExecute()
        {
            createdOperations.Clear();
            foreach (OperationField operation in GetSourceOperations())
            {
                if (target.Operations.Concat(createdOperations).Any(x => GetSignature(x) == GetSignature(operation)))
                    continue;
                createdOperations.Add(new OperationField(operation) { Redefines = operation, IsAbstract = false });
            }
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            foreach (OperationField operation in createdOperations)
                target.RemoveOperation(operation);
        }

        protected override void SpecificRedo()
        {
            foreach (OperationField operation in createdOperations)
                target.AddOperation(operation);
        }

        private static string GetSignature(OperationField operation)
        {
            return operation.GetOperationStructuredString(false, true).ToString();
        }
    }
}
