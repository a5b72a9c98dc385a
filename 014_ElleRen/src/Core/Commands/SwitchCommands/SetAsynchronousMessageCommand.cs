using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.SwitchCommands
{
    /// <summary>
    /// Sets an asynchronous message.
    /// </summary>
    public class SetAsynchronousMessageCommand : Command
    {
        #region Instance fields
        /// <summary>
        /// oldValue is captured in Execute, so Undo is only right after at least one Execute.
        /// </summary>
        private bool newValue;
        private bool oldValue;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SetAsynchronousMessageCommand"/> class.
        /// </summary>
        /// <param name="action">The proper action.</param>
        /// <param name="newValue">The new value.</param>
        public SetAsynchronousMessageCommand(UmlSequenceAction action, bool newValue)
            : base(action)
        {
            this.newValue = newValue;
        }

        #region Command Members
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns>An executed command.</returns>
        public override Command Execute()
        {
            // Redo calls Execute again and re-reads the current value, which matches the earlier
            // one after Undo.
            oldValue = ((UmlSequenceAction)Parameter).IsAsynchronous;

            ((UmlSequenceAction)Parameter).IsAsynchronous = newValue;

            return this;
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        public override void Undo()
        {
            ((UmlSequenceAction)Parameter).IsAsynchronous = oldValue;
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }
        #endregion
    }
}
