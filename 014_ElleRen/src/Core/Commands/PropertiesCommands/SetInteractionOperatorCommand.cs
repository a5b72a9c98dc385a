/*
 * Changes a fragment's interaction operator name and keeps the previous name so undo can restore
 * it; redo reapplies it through SpecificExecute.
 */
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetInteractionOperatorCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private string oldOperator;
        private string newOperator;
        private UmlFragment fragment;

        private UmlFragment Fragment
        {
            get { return fragment; }
        }

        public SetInteractionOperatorCommand(UmlFragment fragment, string operatorName)
            : base(fragment)
        {
            this.fragment = fragment;
            newOperator = operatorName;
        }

        protected override void SpecificExecute()
        {
            // Saved at execute time, so an undo brings back whatever operator the fragment had
            // just before this command ran, even if it changed after construction.
            oldOperator = Fragment.InteractionOperator;
            Fragment.InteractionOperator = newOperator;
        }

        protected override void SpecificUndo()
        {
            Fragment.InteractionOperator = oldOperator;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
