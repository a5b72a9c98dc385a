using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;

namespace ElleRen.Core.CommandProcessing.Actions
{
    /// <summary>
    /// Builds a command for each of the selected items and runs them as one undo step; with no
    /// item selected, or no command built, it builds nothing.
    /// </summary>
    public abstract class BatchAction<T> : CommandBuilderAction
    {
        protected BatchAction(CommandContext context)
            : base(context)
        {
        }

        protected abstract IEnumerable<T> SelectedItems { get; }

        protected abstract Command BuildPartialCommand(T item);

        public override Command BuildCommand()
        {
            List<Command> commands = SelectedItems.Select(BuildPartialCommand).Where(command => command != null).ToList();
            if (commands.Count == 0) return null;
            return commands.Count == 1 ? commands[0] : new CombinedCommand(GetType().Name, commands);
        }
    }
}
