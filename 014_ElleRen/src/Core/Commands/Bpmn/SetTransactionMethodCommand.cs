using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.Bpmn
{
    /// <summary>
    /// Sets the method of a transaction and the URL of a custom method; undo puts back both values read
    /// when the command ran.
    /// </summary>
    public class SetTransactionMethodCommand : SetPropertyCommand<BpmnTransaction, (string, TransactionMethod)>
    {
        public SetTransactionMethodCommand(BpmnTransaction item, string methodUrl, TransactionMethod method)
            : base(item, (methodUrl, method))
        {
        }

        protected override (string, TransactionMethod) Value
        {
            get { return (Item.MethodUrl, Item.Method); }
            set
            {
                Item.MethodUrl = value.Item1;
                Item.Method = value.Item2;
            }
        }
    }
}
