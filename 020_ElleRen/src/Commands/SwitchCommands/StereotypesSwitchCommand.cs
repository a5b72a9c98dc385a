/*
 * Turns stereotype display on or off for a group of items. Execute saves each item's old
 * ShowStereotypes value in savedValues, keyed by item, and then applies turnOn. Undo restores the
 * saved values, and Redo runs Execute again.
 */
using System.Collections.Generic;
using ElleRen.Projecting;



using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Commands.SwitchCommands
{
    internal class StereotypesSwitchCommand : GroupSwitchCommand
    {
        public StereotypesSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn)
            : base(items, turnOn)
        {
        }

        public override Command Execute()
        {
            // Execute also runs from Redo, so old entries are cleared first and no item is added a
            // second time.
            savedValues.Clear();
            foreach (ConcreteDiagramItem cdi in Items.Items)
            {
                savedValues.Add(cdi, cdi.ShowStereotypes);
                cdi.ShowStereotypes = turnOn;
            }

            return this;
        }

        public override void  Undo()
        {
            foreach (ConcreteDiagramItem cdi in Items.Items)
            {
                // Each item must have been recorded by an earlier Execute, because the lookup uses
                // the item as the key.
                cdi.ShowStereotypes = savedValues[cdi];
            }

        }

        public override void Redo()
        {
            this.Execute();
        }
    }
}
