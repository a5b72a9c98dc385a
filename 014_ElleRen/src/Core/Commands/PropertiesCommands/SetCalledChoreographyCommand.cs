using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the called choreography of a bpmn call choreography; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetCalledChoreographyCommand : SetPropertyCommand<BpmnCallChoreography, IIdentifiableProjectItem>
    {
        public SetCalledChoreographyCommand(BpmnCallChoreography item, IIdentifiableProjectItem calledChoreography)
            : base(item, calledChoreography)
        {
        }

        protected override IIdentifiableProjectItem Value
        {
            get { return Item.CalledChoreography; }
            set { Item.CalledChoreography = value; }
        }
    }
}
