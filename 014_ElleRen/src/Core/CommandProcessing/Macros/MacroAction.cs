using System.Collections.Generic;

namespace ElleRen.Core.CommandProcessing.Macros
{
    /// <summary>
    /// One step of a macro: a command definition and the arguments it was run with.
    /// </summary>
    public class MacroAction
    {
        public CommandDefinition Command { get; }

        public List<CommandArgument> Arguments { get; }

        public MacroAction(CommandDefinition command, IEnumerable<CommandArgument> arguments)
        {
            Command = command;
            Arguments = new List<CommandArgument>(arguments ?? new CommandArgument[0]);
        }
    }
}
