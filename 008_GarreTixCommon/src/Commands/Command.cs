using System;

namespace GarreTix.Common.Commands
{
    /// <summary>
    /// All commands implement this class. Also, other classes that want to use the command pattern
    /// can add a stack of these objects to provide the Undo and Redo features that are expected of
    /// versional data entry applications.
    /// </summary>
    public abstract class Command
    {
        private object parameter;

        /// <summary>
        /// This is a basic delegate that the command pattern should respond to after processing
        /// the command.
        /// </summary>
        public delegate void CommandCallback(object result);

        /// <summary>
        /// Returns the command the stack stores; it may be a different object from the one
        /// executed, so callers push the returned value, not the original.
        /// </summary>
        public abstract Command Execute();
        public abstract void Undo();
        public abstract void Redo();

        /// <summary>
        /// Invoked only through ProcessCallback, which skips it when null.
        /// </summary>
        public CommandCallback Callback;

        public object Parameter
        {
            get { return parameter; }
            private set { parameter = value; }
        }

        /// <summary>
        /// Sometimes we want to override what cumulation means when commands come in quick
        /// succession in the CommandStack, this means we can override a generic CanBeCumulatedWith,
        /// and allow the user to cumulate with this one
        /// </summary>
        public virtual bool IsAutoCumulative
        {
            get { return false; }
        }

        public DateTime CreationDate { get; private set; }

        public Command(object parameter)
        {
            this.parameter = parameter;
            // Local wall-clock time; the merge window in CanBeCumulatedWith is measured from this
            // value.
            this.CreationDate = DateTime.Now;
        }

        protected virtual void ProcessCallback(object result)
        {
            if (Callback != null)
            {
                Callback(result);
            }
        }

        /// <summary>
        /// In the CommandStack, we only want to add one command, if it is equal to the one at the top
        /// of the stack, and they are close together by timing, essentially so a user can drag with the
        /// mouse, produce a constant stream of commands, and only be able to undo once, as if it happened
        /// instantaneously.
        /// </summary>
        /// <returns></returns>
        public virtual bool CanBeCumulatedWith(Command cmd)
        {
            if (this.GetType() == cmd.GetType())
            {
                // The argument is the newer command, so a positive gap under 3 seconds merges; a
                // newer command stamped earlier gives a negative gap and also merges.
                if (cmd.CreationDate.Subtract(this.CreationDate).TotalSeconds < 3)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Make this an instantaneous event, where the text and the Undo arguments are the same
        /// </summary>
        public virtual void CumulateWith(Command command)
        {
            // Takes the other command's timestamp; in CommandStack that is the older one, so a
            // continuous drag is timed from where the previous merge left it.
            this.CreationDate = command.CreationDate;
        }

        /// <summary>The command itself and every command nested in it, depth first.</summary>
        public List<Command> GetAllSubCommands() => CombinedCommand.GetAllSubCommands(this);

        public virtual CommandModifications GetPossibleModifications()
        {
            // Null means the command offers no alternative modifications.
            return null;
        }
    }
}
