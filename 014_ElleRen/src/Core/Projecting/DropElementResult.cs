using GarreTix.Common.Commands;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// What a drop onto an element or field did, so that it can be undone: either the command that
    /// the drop executed, or the property that it set directly (its name, its value before the drop
    /// and the object that owns it).
    /// </summary>
    public class DropElementResult
    {
        public DropElementResult(Command command)
        {
            Command = command;
        }

        public DropElementResult(string propertyName, object oldValue, object owner)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            Owner = owner;
        }

        /// <summary>The command the drop executed; null when it set a property directly.</summary>
        public Command Command { get; }

        public string PropertyName { get; }

        public object OldValue { get; }

        public object Owner { get; }
    }
}
