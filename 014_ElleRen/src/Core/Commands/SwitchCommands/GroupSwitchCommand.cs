/*
 * Base for group commands that set one plain bool on many items; subclasses keep each item's old
 * value in savedValues and read it back on Undo.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public abstract class GroupSwitchCommand : GroupCommand<ConcreteDiagramItem>
    {
        protected bool turnOn = false;
        protected Dictionary<ConcreteDiagramItem, bool> savedValues = new Dictionary<ConcreteDiagramItem, bool>();

        public GroupSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn)
            : base(items) 
        {
            this.turnOn = turnOn;
        }
    }
}
