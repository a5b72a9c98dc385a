using System.Collections.Generic;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// Definitions run together as one undo step: each one's command is gathered, and Commit
    /// executes them in order as one combined command. With executeImmediately each command runs
    /// at once on its own, and Commit has nothing left to do.
    /// </summary>
    public class UnitOfWork
    {
        private readonly ApplicationCommandProcessor processor;
        private readonly bool executeImmediately;
        private readonly List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

        public UnitOfWork(ApplicationCommandProcessor processor, bool executeImmediately)
        {
            this.processor = processor;
            this.executeImmediately = executeImmediately;
        }

        public void Execute(CommandDefinition definition, params CommandArgument[] arguments)
        {
            GarreTix.Common.Commands.Command command = processor.BuildCommand(definition, arguments);
            if (command == null) return;
            if (executeImmediately)
                processor.Execute(command);
            else
                commands.Add(command);
        }

        /// <summary>Executes the gathered commands as one command of that name.</summary>
        public void Commit(string name)
        {
            if (commands.Count == 0) return;
            processor.Execute(commands.Count == 1 ? commands[0] : new GarreTix.Common.Commands.CombinedCommand(name, commands.ToArray()));
            commands.Clear();
        }
    }
}
