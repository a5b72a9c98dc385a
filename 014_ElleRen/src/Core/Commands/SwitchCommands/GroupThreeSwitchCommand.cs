/*
 * Base for group commands whose switch has three states (true, false or null), held in value, with
 * each item's earlier nullable state kept in savedValues.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public abstract class GroupThreeSwitchCommand : GroupCommand<ConcreteDiagramItem>
    {
        protected bool? value = null;
        protected Dictionary<ConcreteDiagramItem, bool?> savedValues = new Dictionary<ConcreteDiagramItem, bool?>();

        public GroupThreeSwitchCommand(List<ConcreteDiagramItem> items, bool? value)
            : base(items)
        {
            this.value = value;
        }
    }
}
