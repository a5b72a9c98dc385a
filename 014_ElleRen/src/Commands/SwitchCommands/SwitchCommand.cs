/*
 * Abstract base for on/off commands, holding the item as the parameter and the wanted state in
 * turnOn.
 */
namespace ElleRen.Commands.SwitchCommands {
    public abstract class SwitchCommand : Command {
        private bool previousValue;
        private bool turnOn;

        public SwitchCommand(object item, bool turnOn) : base(item) {
            this.turnOn = turnOn;
        }
    }
}
