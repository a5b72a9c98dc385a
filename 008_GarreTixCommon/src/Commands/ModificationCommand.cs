namespace GarreTix.Common.Commands
{
    /// <summary>
    /// The modification command wraps a command and gives it a name. Doesn't do anything else other than providing a display
    /// name in the command modifications class.
    /// </summary>
    public class ModificationCommand
    {
        public string Name { get; private set; }
        public Command Command { get; private set; }
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        public object DiagramContext { get; private set; }

        public ModificationCommand(string name, Command command)
        {
            this.Name = name;
            this.Command = command;
        }

        public override string ToString()
        {
            // Lets list controls show the name directly.
            return this.Name;
        }
    }
}
