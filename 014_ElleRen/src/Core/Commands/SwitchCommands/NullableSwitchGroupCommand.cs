/*
 * Base for group commands that set one bool? flag, so null is a valid setting; the target value is
 * turnOn and each item's previous flag is kept in savedValues.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public abstract class NullableSwitchGroupCommand : GroupCommand<ConcreteDiagramItem>
    {
        protected bool? turnOn = null;
        protected Dictionary<ConcreteDiagramItem, bool?> savedValues = new Dictionary<ConcreteDiagramItem, bool?>();

        public NullableSwitchGroupCommand(List<ConcreteDiagramItem> items, bool? turnOn)
            : base(items) 
        {
            this.turnOn = turnOn;
        }
    }
}
