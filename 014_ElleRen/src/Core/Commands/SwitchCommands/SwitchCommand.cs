/*
 * Base for commands that switch a boolean on one item, keeping the originalValue the caller passes
 * in for subclasses.
 */
namespace ElleRen.Core.Commands.SwitchCommands
{
    public abstract class SwitchCommand : Command
    {
        protected bool originalValue;

        public SwitchCommand(object item, bool originalValue)
            : base(item)
        {
            this.originalValue = originalValue;
        }
    }
}
