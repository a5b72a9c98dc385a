using ElleRen.Core;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when the return value of
    /// a sequence action(message) is changed.
    /// </summary>
    public class SetSequenceMessageReturnValueCommand : ChangeTrackedCommand
    {
        private UmlSequenceAction sequenceAction;
        private string oldReturnValue;
        private string newReturnValue;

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
        /// Initializes a new instance of the <see cref="SetSequenceMessageReturnValueCommand"/> class.
        /// </summary>
        /// <param name="sequenceAction">The sequence action.</param>
        /// <param name="returnValue">The return value.</param>
        public SetSequenceMessageReturnValueCommand(UmlSequenceAction sequenceAction, string returnValue)
            : base(sequenceAction)
        {
            this.sequenceAction = sequenceAction;
            // Only the new value is stored here; the old one is read when the command runs.
            newReturnValue = returnValue;
        }

        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The old return value is captured at execute time, so undo restores what the action
            // held when the command ran.
            oldReturnValue = SequenceAction.ReturnValue;
            SequenceAction.ReturnValue = newReturnValue;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            SequenceAction.ReturnValue = oldReturnValue;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo re-runs execute, which captures the current value again before reassigning it.
            SpecificExecute();
        }


    }
}
