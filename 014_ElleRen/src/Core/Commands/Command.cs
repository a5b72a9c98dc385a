using System;

namespace ElleRen.Core.Commands
{
    public delegate Command SimpleCommandDelegate();
    public delegate Command CommandDelegate<T>(T parameter = default (T));

    /// <summary>
    ///  A command encapsulates an action that can be executed, undone and redone.
    /// </summary>
    public abstract class Command
    {
        private object parameter;

        public delegate void CommandCallback(object result);
        public CommandCallback Callback;

        /// <summary>
        ///  Executes the command.
        /// </summary>
        public abstract Command Execute();

        /// <summary>
        ///  Undoes the command after it has been executed.
        /// </summary>
        public abstract void Undo();

        /// <summary>
        ///  Redoes the command after it has been undone.
        /// </summary>
        public abstract void Redo();

        /// <summary>
        ///  Gets the command parameter.
        /// </summary>
        public object Parameter
        {
            get { return parameter; }
            private set
            {
                parameter = value;
            }
        }

        /// <summary>
        ///  Gets indication if the command can always be cumulated with other commands of the same type.
        /// </summary>
        public virtual bool IsAutoCumulative
        {
            get { return false; }
        }

        /// <summary>
        ///  Gets the date when command was created.
        /// </summary>
        public DateTime CreationDate { get; private set; }

        /// <summary>
        ///  Constructs a new command with the given parameter.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        public Command(object parameter)
        {
            this.parameter = parameter;
            // Local clock time is used for the merge window, so a clock change between two edits
            // can affect merging.
            this.CreationDate = DateTime.Now;
        }

        /// <summary>
        ///  Invokes the callback with the given result, if a callback is set.
        /// </summary>
        /// <param name="result">The result created by the command.
        ///  The type and meaning depends on a specific implementation.</param>
        protected virtual void ProcessCallback(object result)
        {
            if (Callback != null)
                Callback(result);
        }

        /// <summary>
        ///  Returns indication if the command of the same type can be
        ///  cumulated with the given command.
        /// </summary>
        /// <param name="cmd">The command to check cumulation for.</param>
        /// <returns>True if the commands can be cumulated; otherwise false.</returns>
        public virtual bool CanBeCumulatedWith(Command cmd)
        {
            // Only commands of the exact same runtime type merge. Subclasses do not match their
            // base type.
            if (this.GetType() == cmd.GetType())
            {
                // The gap is measured from this command's date to the later one. For example,
                // 10:00:00 and 10:00:02.5 merge, while a gap of 3 seconds or more does not. A
                // negative gap also passes.
                if(cmd.CreationDate.Subtract(CreationDate).TotalSeconds < 3)
                    return true;
                return false;
            }
            
            return false;    
        }

        /// <summary>
        ///  Cumulates the current command with the given command.
        /// </summary>
        public virtual void CumulateWith(Command command)
        {
            // Taking the newer date makes the 3-second window slide, so a steady series of edits
            // keeps merging into one step.
            CreationDate = command.CreationDate;
        }
    }
}
