/*
 * Sets ShowTaggedValues to turnOn on every item of a selection, with undo: Execute saves each
 * item's current value before overwriting it, Undo restores the saved values, and Redo runs
 * Execute again.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class TaggedValuesSwitchCommand : NullableSwitchGroupCommand
    {
        public TaggedValuesSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
            : base(items, turnOn)
        {
        }

        public override Command Execute()
        {
            // Emptied so that a Redo records the values anew.
            savedValues.Clear();

            // No type filter here: every element is converted to ConcreteDiagramItem by the
            // foreach, and one of another type throws InvalidCastException.
            foreach( ConcreteDiagramItem item in Items.Items )
            {
                savedValues.Add(item, item.ShowTaggedValues);

                item.ShowTaggedValues = turnOn;
            }

            return this;
        }

        public override void Undo()
        {
            foreach( ConcreteDiagramItem item in Items.Items )
            {
                item.ShowTaggedValues = savedValues[item];
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
