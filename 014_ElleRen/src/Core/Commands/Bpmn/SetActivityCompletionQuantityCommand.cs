/*
 * Lets an activity's completion quantity be changed as an undoable command; the base class reads
 * the current value through Value on execute, then writes the new one.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the number of tokens an activity produces on completion.
    /// </summary>
    public class SetActivityCompletionQuantityCommand : SetPropertyCommand<IBpmnActivity, int>
    {
        public SetActivityCompletionQuantityCommand(IBpmnActivity activity, int completionQuantity)
            : base(activity, completionQuantity)
        {
        }

        protected override int Value
        {
            // Read once on execute, to keep the value that undo puts back.
            get { return Item.CompletionQuantity; }
            set { Item.CompletionQuantity = value; }
        }
    }
}
