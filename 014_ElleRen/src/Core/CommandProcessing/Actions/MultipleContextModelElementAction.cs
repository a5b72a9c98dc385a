/*
 * Turns a delegate that takes a command context and a model element into a
 * BatchModelElementAction.
 */
using System;
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.CommandProcessing.Actions
{
    public class MultipleContextModelElementAction(CommandContext context, Func<CommandContext, IModelElement, Command> command) : BatchModelElementAction(context)
    {
        private readonly Func<CommandContext, IModelElement, Command> command = command;

        protected override Command BuildPartialCommand(IModelElement element)
        {
            // Builds the command for one element from the inherited Context and returns the
            // delegate's result unchanged.
            return command.Invoke(Context, element);
        }
    }
}
