/*
 * Holds one template command string, returns it unchanged as the part's expression and prints it
 * wrapped in square brackets.
 */
namespace ElleRen.Core.Generation.Templates
{
    public class CommandPart : ITemplatePart
    {
        private string command;

        public string Command
        {
            get { return command; }
            private set { command = value; }
        }

        public CommandPart(string command)
        {
            this.command = command;
        }

        public override string ToString()
        {
            return "[" + command + "]";
        }
        public string GetExpression()
        {
            return Command;
        }
    }
}
