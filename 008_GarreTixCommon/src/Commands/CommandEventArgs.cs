using System;

namespace GarreTix.Common.Commands
{
    /// <summary>
    /// This is the command object that is passed by the CommandStack to the receiving listeners.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        private Command command;

        /// <summary>
        /// This is the command that was just executed, undone, added, or redone.
        /// </summary>
        public Command Command
        {
            get { return command; }
            // Settable, so a listener can swap the command seen by listeners that run after it.
            set { command = value; }
        }

        public CommandEventArgs(Command command)
        {
            this.command = command;
        }
    }
}
