/*
 * Switches the ShowAttributeVisibility flag of every UML class in a group to one nullable value
 * and keeps each class's old value so the change can be undone. Items of other kinds are passed
 * over in both Execute and Undo, and Redo simply runs Execute again.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class AttributeVisibilitySwitchCommand : NullableSwitchGroupCommand
    {
        public AttributeVisibilitySwitchCommand(List<IConcreteDiagramElement> items, bool? turnOn)
            : base(items, turnOn)
        { 
        }

        public override Command Execute()
        {
            // Clearing first lets Redo start fresh: it re-reads the current values, which after
            // Undo are the originals, so a later Undo still restores them.
            savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ConcreteUmlClass)
                {
                    ConcreteUmlClass concreteUmlClass = (ConcreteUmlClass)item;

                    savedValues.Add(concreteUmlClass, concreteUmlClass.ShowAttributeVisibility);
                    concreteUmlClass.ShowAttributeVisibility = turnOn;
                }
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ConcreteUmlClass)
                {
                    ConcreteUmlClass concreteUmlConcreteUmlClass = (ConcreteUmlClass)item;
                    concreteUmlConcreteUmlClass.ShowAttributeVisibility = savedValues[item];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
