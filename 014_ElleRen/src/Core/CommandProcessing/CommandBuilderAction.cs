/*
 * Runs as an application action whose work is building a command, and keeps the result in Command
 * for callers to read after the action has run.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Core.CommandProcessing
{
    public abstract class CommandBuilderAction : ApplicationAction
    {
        public Command Command { get; private set; }

        public CommandBuilderAction(CommandContext context) :
            base(context)
        {
        }

        /// <summary>
        /// Sealed so subclasses supply only BuildCommand, whose result overwrites Command each time
        /// the action is performed.
        /// </summary>
        protected sealed override void PerformAction()
        {
            Command = BuildCommand();
        }

        public abstract Command BuildCommand();
    }
}
