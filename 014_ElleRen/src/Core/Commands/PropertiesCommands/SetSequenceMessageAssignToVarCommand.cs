using ElleRen.Core;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when the variable a sequence action(message)
    /// assigns to is changed
    /// </summary>
    public class SetSequenceMessageAssignToVarCommand : ChangeTrackedCommand
    {
        private UmlSequenceAction sequenceAction;
        private string oldAssignToVar;
        private string newAssignToVar;

        #region Properties

        /// <summary>
        /// Gets the sequence action.
        /// </summary>
        /// <value>The sequence action.</value>
        private UmlSequenceAction SequenceAction
        {
            get { return sequenceAction; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSequenceMessageAssignToVarCommand"/> class.
        /// </summary>
        /// <param name="sequenceAction">The sequence action.</param>
        /// <param name="assignToVar">The assign to var.</param>
        public SetSequenceMessageAssignToVarCommand(UmlSequenceAction sequenceAction, string assignToVar)
            : base(sequenceAction)
        {
            // Only the action and the new name are stored here; the old value is not known until
            // execute.
            this.sequenceAction = sequenceAction;
            newAssignToVar = assignToVar;
        }

        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The old variable name is captured at execute time, so undo restores what the action
            // held when the command ran.
            oldAssignToVar = SequenceAction.AssignToVariable;
            SequenceAction.AssignToVariable = newAssignToVar;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            SequenceAction.AssignToVariable = oldAssignToVar;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo re-runs execute, which captures the current variable again before reassigning
            // it.
            SpecificExecute();
        }

    }
}
