using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands.SwitchCommands
{
    /// <summary>
    /// The base class for commands that set one boolean flag on every item of a group. Each item's
    /// previous value is kept for undo.
    /// </summary>
    public abstract class GroupSwitchCommand : GroupCommand<ConcreteDiagramItem>
    {
        protected bool turnOn;
        protected Dictionary<ConcreteDiagramItem, bool> savedValues = new Dictionary<ConcreteDiagramItem, bool>();

        public GroupSwitchCommand( List<ConcreteDiagramItem> items, bool turnOn )
            : base( items )
        {
            this.turnOn = turnOn;
        }
    }

    public class CustomIdSwitchCommand : GroupSwitchCommand
    {
        public CustomIdSwitchCommand( List<ConcreteDiagramItem> items, bool turnOn ) : base( items, turnOn ) { }

        public override Command Execute()
        {
            // The saved values are cleared because Redo runs Execute again, and Add would throw on
            // keys already present.
            this.savedValues.Clear();

            foreach( ConcreteDiagramItem item in this.Items.Items )
            {
                this.savedValues.Add( item, item.ShowCustomId );
                item.ShowCustomId = this.turnOn;
            }

            return this;
        }

        public override void Undo()
        {
            foreach( ConcreteDiagramItem item in this.Items.Items )
            {
                // Each item gets back its own earlier value, not the opposite of turnOn.
                item.ShowCustomId = this.savedValues[item];
            }
        }

        public override void Redo()
        {
            this.Execute();
        }
    }
}
