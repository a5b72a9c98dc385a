/*
 * Sets a lifeline's multi-object flag with undo: Execute records the current IsMultiObject before
 * writing the new value, Undo writes the recorded value back, and Redo repeats Execute.
 */
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class SetMultiObjectCommand : Command
    {
        bool newValue;
        bool oldValue;

        public SetMultiObjectCommand(UmlLifeline lifeline, bool newValue)
            : base(lifeline)
        {
            this.newValue = newValue;
        }

        public override Command Execute()
        {
            oldValue = ((UmlLifeline)Parameter).IsMultiObject;

            ((UmlLifeline)Parameter).IsMultiObject = newValue;

            return this;
        }

        public override void Undo()
        {
            ((UmlLifeline)Parameter).IsMultiObject = oldValue;
        }

        public override void Redo()
        {
            // Execute re-reads the flag first, so after an Undo the restored value is recorded
            // again before the new one is written.
            Execute();
        }

    }
}
