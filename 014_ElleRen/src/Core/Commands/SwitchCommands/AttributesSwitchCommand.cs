/*
 * Sets ShowAttributes on every item in a group that carries attributes, saving each item's prior
 * value for Undo and leaving other items alone. Both Execute and Undo call InvalidateLayout on
 * each changed item after setting the flag, and Redo reruns Execute.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class AttributesSwitchCommand : NullableSwitchGroupCommand
    {
        public AttributesSwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
            : base(items, turnOn) 
        {
        }

        public override Command Execute()
        {
            savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is IConcreteElementWithAttributes)
                {
                    IConcreteElementWithAttributes element = (IConcreteElementWithAttributes)item;

                    // The same item appearing twice in the group makes Dictionary.Add throw.
                    savedValues.Add(item, element.ShowAttributes);
                    element.ShowAttributes = turnOn;
                    item.InvalidateLayout();
                }
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is IConcreteElementWithAttributes)
                {
                    IConcreteElementWithAttributes element = (IConcreteElementWithAttributes)item;
                    // Undo reads the values saved by the last Execute, so calling it before any
                    // Execute finds an empty dictionary and throws KeyNotFoundException.
                    element.ShowAttributes = savedValues[item];
                    item.InvalidateLayout();
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
