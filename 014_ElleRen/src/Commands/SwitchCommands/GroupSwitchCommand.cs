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
}
