using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when the operation
    /// of a sequence action(message) is changed.
    /// </summary>
    public class SetSequenceMessageOperationCommand : ChangeTrackedCommand
    {
        private UmlSequenceAction sequenceAction;
        private OperationField oldOperationRef;
        private OperationField newOperationRef;

        /// <summary>
        /// Gets the sequence action.
        /// </summary>
        /// <value>The sequence action.</value>
        private UmlSequenceAction SequenceAction => sequenceAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSequenceMessageOperationCommand"/> class.
        /// </summary>
        /// <param name="sequenceAction">The sequence action.</param>
        /// <param name="operationRef">The operation reference.</param>
        public SetSequenceMessageOperationCommand(UmlSequenceAction sequenceAction, OperationField operationRef)
            : base(sequenceAction)
        {
            this.sequenceAction = sequenceAction;
            // The new reference may be null, and it is applied unchanged.
            newOperationRef = operationRef;
        }

        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The current operation reference is saved as is and restored by reference on undo.
            oldOperationRef = SequenceAction.MessageOperation;
            SequenceAction.MessageOperation = newOperationRef;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            SequenceAction.MessageOperation = oldOperationRef;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo re-runs execute, which re-captures the current reference before assigning the
            // new one.
            SpecificExecute();
        }
    }
}
