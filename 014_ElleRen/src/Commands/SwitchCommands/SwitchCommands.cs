/*
 * Turns the display of custom ids on or off for a group of diagram elements. It remembers each
 * element's previous state so that Undo can restore it per element.
 */
using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands.Switching
{
    public class CustomIdSwitchCommand : GroupSwitchCommand
    {
        public CustomIdSwitchCommand( List<IConcreteDiagramElement> items, bool turnOn ) : base( items, turnOn ) { }

        public override Command Execute()
        {
            // Emptied first so that a second run, as Redo does, starts from fresh values rather
            // than leftovers from the first.
            this.savedValues.Clear();

            foreach( IConcreteDiagramElement item in this.Items.Items )
            {
                this.savedValues.Add( item, item.IsCustomIdDisplayed );
                item.ShowCustomId = this.turnOn;
            }

            return this;
        }

        public override void Undo()
        {
            foreach( IConcreteDiagramElement item in this.Items.Items )
            {
                item.ShowCustomId = this.savedValues[item];
            }
        }

        public override void Redo()
        {
            // Re-runs Execute, which saves the states current at redo time before switching again.
            this.Execute();
        }
    }
}
