using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the collaboration that a call conversation calls; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetCalledConversationCommand : SetPropertyCommand<BpmnCallConversation, IIdentifiableProjectItem>
    {
        public SetCalledConversationCommand(BpmnCallConversation item, IIdentifiableProjectItem calledCollaboration)
            : base(item, calledCollaboration)
        {
        }

        protected override IIdentifiableProjectItem Value
        {
            get { return Item.CalledCollaboration; }
            set { Item.CalledCollaboration = value; }
        }
    }
}
