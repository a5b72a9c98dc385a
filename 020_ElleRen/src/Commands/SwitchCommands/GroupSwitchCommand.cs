/*
 * Base for commands that set one boolean flag on a group of diagram items. savedValues maps each
 * item to its prior flag value, and LockUnlockCommand applies this pattern to IsLocked. Execute
 * clears and refills savedValues before writing turnOn to each item. That way Undo can restore
 * each item's own earlier state, and Redo captures the state again.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands.SwitchCommands
{
    public abstract class GroupSwitchCommand : GroupCommand<ConcreteDiagramItem>
    {
        protected bool turnOn = false;

        protected Dictionary<ConcreteDiagramItem, bool> savedValues = new Dictionary<ConcreteDiagramItem, bool>();

        public GroupSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn)
            : base(items)
        {
            this.turnOn = turnOn;
        }
    }

    public class LockUnlockCommand : GroupSwitchCommand
    {
        public LockUnlockCommand(List<ConcreteDiagramItem> items, bool turnOn)
            : base(items, turnOn)
        {
        }

        public override Command Execute()
        {
            savedValues.Clear();

            foreach (ConcreteDiagramItem diagramItem in Items.Items)
            {
                // Dictionary.Add throws if the same item appears twice in the list or if an item
                // is null, because keys must be unique and non-null.
                savedValues.Add(diagramItem, diagramItem.IsLocked);

                diagramItem.IsLocked = this.turnOn;
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem diagramItem in Items.Items)
            {
                if (diagramItem != null)
                {
                    // Restores the exact per-item value, so items that were already in the target
                    // state stay unchanged after undo.
                    diagramItem.IsLocked = savedValues[diagramItem];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
