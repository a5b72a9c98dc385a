using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.SwitchCommands
{
    /// <summary>
    /// Summary description for SetActiveComLifelineCommand.
    /// </summary>
    public class SetActiveComLifelineCommand : Command
    {
        private bool newValue;
        private bool oldValue;
        /// <summary>
        /// Initializes a new instance of the <see cref="SetActiveComLifelineCommand"/> class.
        /// </summary>
        /// <param name="lifeline">The lifeline.</param>
        /// <param name="newValue">if set to <c>true</c> [new value].</param>
        public SetActiveComLifelineCommand(UmlCommunicationLifeline lifeline, bool newValue)
            : base(lifeline)
        {
            this.newValue = newValue;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <returns></returns>
        public override Command Execute()
        {
            // The value before the change is captured on every Execute, including Redo, so Undo
            // always restores the state that existed just before the last run.
            oldValue = ((UmlCommunicationLifeline)Parameter).IsActive;
            ((UmlCommunicationLifeline)Parameter).IsActive = newValue;
            return this;
        }

        /// <summary>
        /// Undoes this instance.
        /// </summary>
        public override void Undo()
        {
            ((UmlCommunicationLifeline)Parameter).IsActive = oldValue;
        }

        /// <summary>
        /// Redoes this instance.
        /// </summary>
        public override void Redo()
        {
            // Redo runs Execute again instead of setting the value directly, so the old value is
            // captured again.
            Execute();
        }
    }
}
