/*
 * Replaces the whole operand list of a fragment through SetOperands, holding copies of both the
 * incoming and the replaced lists so undo and redo can swap them back.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetInteractionOperandsCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private List<UmlInteractionOperand> oldOperands;
        private List<UmlInteractionOperand> newOperands;
        private UmlFragment fragment;

        private UmlFragment Fragment
        {
            get { return fragment; }
        }

        public SetInteractionOperandsCommand(UmlFragment fragment, List<UmlInteractionOperand> operands)
            : base(fragment)
        {
            this.fragment = fragment;
            // Copying the caller's list means later edits to that list by the caller do not change
            // what this command applies; the operand objects themselves are shared, not copied.
            newOperands = new List<UmlInteractionOperand>(operands);
        }

        protected override void SpecificExecute()
        {
            oldOperands = new List<UmlInteractionOperand>(Fragment.Operands);
            Fragment.SetOperands(newOperands);
        }

        protected override void SpecificUndo()
        {
            Fragment.SetOperands(oldOperands);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
