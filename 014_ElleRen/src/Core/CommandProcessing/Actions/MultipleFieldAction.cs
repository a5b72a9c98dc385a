/*
 * Turns a delegate that takes only a field into a BatchFieldAction, with the context going only to
 * the base constructor.
 */
using System;
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.CommandProcessing.Actions
{
    public class MultipleFieldAction(CommandContext context, Func<ConcreteField, Command> command) : BatchFieldAction(context)
    {
        private readonly Func<ConcreteField, Command> command = command;

        protected override Command BuildPartialCommand(ConcreteField field)
        {
            // The delegate gets no context here, so the field alone decides the command.
            return command.Invoke(field);
        }
    }
}
