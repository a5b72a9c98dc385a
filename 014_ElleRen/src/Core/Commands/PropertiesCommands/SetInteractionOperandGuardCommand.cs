/*
 * Swaps the guard text of an interaction operand and keeps the previous guard for undo; the
 * previous value is only known after SpecificExecute has run.
 */
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetInteractionOperandGuardCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldGuard;
        private string newGuard;
        private UmlInteractionOperand operand;

        public UmlInteractionOperand Operand
        {
            get { return operand; }
        }

        public SetInteractionOperandGuardCommand(UmlInteractionOperand operand, string guard)
            : base(operand)
        {
            this.operand = operand;
            newGuard = guard;
        }

        protected override void SpecificExecute()
        {
            oldGuard = Operand.Guard;
            Operand.Guard = newGuard;
        }

        protected override void SpecificUndo()
        {
            Operand.Guard = oldGuard;
        }

        protected override void SpecificRedo()
        {
            // Redo re-runs SpecificExecute; after an undo the guard equals oldGuard again, so
            // re-capturing it stores the same value and a later undo still restores it.
            SpecificExecute();
        }
    }
}
