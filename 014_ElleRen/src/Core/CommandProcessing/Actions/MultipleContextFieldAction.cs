/*
 * Turns a delegate that takes a command context and a field into a BatchFieldAction.
 */
using System;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.CommandProcessing.Actions
{
    public class MultipleContextFieldAction(CommandContext context, Func<CommandContext, ConcreteField, Command> command) : BatchFieldAction(context)
    {
        private readonly Func<CommandContext, ConcreteField, Command> command = command;

        protected override Command BuildPartialCommand(ConcreteField field)
        {
            // Builds the command for one field from the inherited Context and returns the
            // delegate's result unchanged.
            return command.Invoke(Context, field);
        }
    }
}
