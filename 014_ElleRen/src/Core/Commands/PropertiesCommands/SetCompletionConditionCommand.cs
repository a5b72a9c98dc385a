using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the completion condition of an ad-hoc sub-process; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetCompletionConditionCommand : SetPropertyCommand<BpmnSubProcess, string>
    {
        public SetCompletionConditionCommand(BpmnSubProcess item, string completionCondition)
            : base(item, completionCondition)
        {
        }

        protected override string Value
        {
            get { return Item.CompletionCondition; }
            set { Item.CompletionCondition = value; }
        }
    }
}
