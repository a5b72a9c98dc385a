using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the ordering of an ad-hoc sub-process; undo puts back the value read when the command ran.
    /// </summary>
    public class SetAdHocOrderingCommand : SetPropertyCommand<BpmnSubProcess, AdHocOrdering>
    {
        public SetAdHocOrderingCommand(BpmnSubProcess item, AdHocOrdering ordering)
            : base(item, ordering)
        {
        }

        protected override AdHocOrdering Value
        {
            get { return Item.Ordering; }
            set { Item.Ordering = value; }
        }
    }
}
