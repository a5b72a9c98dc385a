/*
 * Turns parent-name display on or off for a group of items, remembering each item's earlier
 * setting for Undo.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands.SwitchCommands
{
    public class ParentNameSwitchCommand : GroupSwitchCommand
    {
        public ParentNameSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn) : base(items, turnOn)
        {
        }

        public override Command Execute()
        {
            // The saved values are cleared first, so that Redo, which calls Execute again, records
            // the values in force at that moment.
            savedValues.Clear();

            foreach (var item in Items.Items)
            {
                savedValues.Add(item, item.ShowParentName);
                item.ShowParentName = turnOn;
            }

            return this;
        }

        public override void Undo()
        {
            foreach (var item in Items.Items)
            {
                // Restores each item from savedValues, so every item gets back its own earlier
                // value.
                item.ShowParentName = savedValues[item];
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
