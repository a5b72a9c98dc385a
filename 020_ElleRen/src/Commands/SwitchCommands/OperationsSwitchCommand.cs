/*
 * Sets whether operations are shown on every UML class in a group of items, and records each
 * class's earlier setting so Undo can restore it. Items that are not UML classes are skipped on
 * both paths.
 */
using System.Collections.Generic;
using ElleRen.Projecting;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.Commands.SwitchCommands
{
    public class OperationsSwitchCommand : GroupSwitchCommand
    {
        public OperationsSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn) : 
            base(items, turnOn) { }


        public override Command Execute()
        {
            // Clearing first means a redo records the values current at that moment instead of
            // keeping entries from the previous run.
            savedValues.Clear();
            foreach (ConcreteDiagramItem item in this.Items.Items)
            {
                if (item is ConcreteUmlClass)
                {
                    ConcreteUmlClass umlClassItem = (ConcreteUmlClass)item;
                    savedValues.Add(umlClassItem, umlClassItem.ShowOperations);
                    umlClassItem.ShowOperations = this.turnOn;
                }
            }
            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in this.Items.Items)
            {
                if (item is ConcreteUmlClass)
                {
                    ConcreteUmlClass umlClassItem = (ConcreteUmlClass)item;
                    // The lookup only finds classes that Execute recorded, so Undo must follow
                    // Execute on the same item list.
                    umlClassItem.ShowOperations = savedValues[item];
                }
            }
        }

        public override void Redo()
        {
            this.Execute();
        }
    }
}
