using System;

namespace ElleRen.Core.Commands
{
    public delegate Command SimpleCommandDelegate();
    public delegate Command CommandDelegate<T>(T parameter = default (T));

    /// <summary>
    ///  A command encapsulates an action that can be executed, undone and redone.
    ///  It is a GarreTix command, so the stacks, combined commands and memento originators that
    ///  take GarreTix commands take it too; its parameter, callback and cumulation are GarreTix's.
    /// </summary>
    public abstract class Command : CommandExecution<Command>
    {
        /// <summary>
        ///  Executes the command.
        /// </summary>
        public new abstract Command Execute();

        /// <summary>
        ///  Undoes the command after it has been executed.
        /// </summary>
        public abstract override void Undo();

        /// <summary>
        ///  Redoes the command after it has been undone.
        /// </summary>
        public abstract override void Redo();

        /// <summary>
        ///  Constructs a new command with the given parameter.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        public Command(object parameter) : base(parameter)
        {
        }

        protected sealed override Command ExecuteCommand()
        {
            return Execute();
        }
    }

    /// <summary>
    ///  Runs GarreTix's Execute through the typed Execute of a command class whose Execute returns
    ///  its own type (net48 has no covariant return types).
    /// </summary>
    public abstract class CommandExecution<TCommand> : GarreTix.Common.Commands.Command
        where TCommand : GarreTix.Common.Commands.Command
    {
        protected CommandExecution(object parameter) : base(parameter)
        {
        }

        public sealed override GarreTix.Common.Commands.Command Execute()
        {
            return ExecuteCommand();
        }

        protected abstract TCommand ExecuteCommand();
    }
}
