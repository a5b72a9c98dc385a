/*
 * Locks or unlocks the position of every item in a group and records each item's former lock state
 * so Undo can put it back. Unlike the filtered switch commands, it applies to every item
 * regardless of kind.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class LockUnlockCommand : GroupSwitchCommand
    {
        public LockUnlockCommand(List<IConcreteDiagramElement> items, bool turnOn) : base(items, turnOn) { }

        public override Command Execute()
        {
            savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                // A null item throws here, since item.IsPositionLocked is read before any null check.
                savedValues.Add(item, item.IsPositionLocked);
                item.IsPositionLocked = turnOn;
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                // Each non-null item gets back the state stored for it by Execute; Redo clears and
                // re-records the states before applying turnOn again.
                if (item != null)
                {
                    item.IsPositionLocked = savedValues[item];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
