using System;

namespace ElleRen.Commands.SwitchCommands
{
    /// <summary>
    /// Represents a switch command.
    /// </summary>
    public abstract class SwitchCommand:Command
    {
        // The value of the property before a command has been executed.
        private bool previousValue;        
        // The property value after a switch.
        private bool turnOn;
        
        /// <summary>
        /// Creates a new instance of the SwitchCommand class.
        /// </summary>
        /// <param name="item">An object whose property is to be swtiched.</param>
        /// <param name="turnOn">Set the property to true after a switch.</param>
        public SwitchCommand(Object item, bool turnOn):base(item)
        {
            // previousValue is never set in the code shown. Only the target state is stored here.
            this.turnOn = turnOn;
        }        
    }
}
