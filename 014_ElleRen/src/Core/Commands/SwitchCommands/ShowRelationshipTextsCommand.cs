/*
 * Turns the text display of every relation in a group on or off and saves each relation's old
 * ShowTexts for Undo; items that are not relations are ignored in both directions.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class ShowRelationshipTextsCommand : GroupSwitchCommand
    {
        public ShowRelationshipTextsCommand(List<IConcreteDiagramElement> items, bool turnOn) : base(items, turnOn) { }

        public override Command Execute()
        {
            // Clearing lets Redo, which calls Execute, record the values that Undo restored, so
            // undo and redo can alternate any number of times.
            savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ConcreteRelation)
                {
                    ConcreteRelation concreteRelation = (ConcreteRelation)item;

                    savedValues.Add(concreteRelation, concreteRelation.ShowTexts);
                    concreteRelation.ShowTexts = turnOn;
                }
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ConcreteRelation)
                {
                    ConcreteRelation concreteRelation = (ConcreteRelation)item;
                    // An item that the last Execute did not save has no key here, and the lookup
                    // throws.
                    concreteRelation.ShowTexts = savedValues[item];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
