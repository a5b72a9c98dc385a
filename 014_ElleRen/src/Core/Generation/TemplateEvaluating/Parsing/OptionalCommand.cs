/*
 * OptionalCommand is an Optional block found by TemplateParser. It has a name, its parameter
 * strings, and the commands nested between its opening line and the matching EndOptional, which
 * can include other optional blocks.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Generation.TemplateEvaluating.Parsing
{
    public class OptionalCommand : ITemplateCommand
    {
        private string commandName;
        private List<string> parameters;

        public string Name
        {
            get { return commandName; }
        }

        public IList<string> Parameters
        {
            // AsReadOnly gives a read-only wrapper over the stored list, so callers can read the
            // parameters but cannot change them.
            get { return parameters.AsReadOnly(); }
        }

        private List<ITemplateCommand> nestedCommands = new List<ITemplateCommand>();
        public List<ITemplateCommand> NestedCommands
        {
            get { return nestedCommands; }
        }

        public OptionalCommand()
        {

        }

        public OptionalCommand(string commandName)
        {
            this.commandName = commandName;
        }

        public OptionalCommand(string commandName, List<string> parameters)
            : this(commandName)
        {
            // The list is copied, so later changes to the caller's list do not reach this command.
            this.parameters = new List<string>(parameters);
        }
    }
}
