using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Gives an operation of an element the values of its edited copy (the operation editor's
    /// result), so the operation keeps its identity; undo puts back the values it had.
    /// </summary>
    public class ChangeOperationCommand : ChangeFieldCommand<OperationField>
    {
        public ChangeOperationCommand(IElementWithOperations owner, OperationField operation, OperationField editedOperation)
            : base(owner, operation, editedOperation)
        {
        }

        protected override OperationField Copy(OperationField field) => new OperationField(field);
    }
}
