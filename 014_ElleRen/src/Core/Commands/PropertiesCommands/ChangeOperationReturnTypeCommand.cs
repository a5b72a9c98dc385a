/*
 * Changes an operation field's return type as an undoable command: Execute saves the current
 * return type before assigning the new one, Undo restores the saved value, and Redo re-runs
 * Execute.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeOperationReturnTypeCommand : Command
    {
        UmlType newType;

        UmlType oldType;

        public OperationField Operation
        {
            get
            {
                return ((OperationField)(Parameter));
            }
        }

        public ChangeOperationReturnTypeCommand(OperationField operation, UmlType type)
            :
                base(operation)
        {
            newType = type;
        }

        public override Command Execute()
        {
            // Re-read on each Execute, including via Redo, so the saved value always reflects the
            // state just before assignment.
            oldType = Operation.ReturnType;
            Operation.ReturnType = newType;
            return this;
        }

        public override void Undo()
        {
            Operation.ReturnType = oldType;
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
