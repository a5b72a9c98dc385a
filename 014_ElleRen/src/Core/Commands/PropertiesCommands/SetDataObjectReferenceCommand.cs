using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the reference of a bpmn data object reference; undo puts back the value read when the
    /// command ran.
    /// </summary>
    public class SetDataObjectReferenceCommand : SetPropertyCommand<BpmnDataObjectReference, BpmnDataObject>
    {
        public SetDataObjectReferenceCommand(BpmnDataObjectReference item, BpmnDataObject reference)
            : base(item, reference)
        {
        }

        protected override BpmnDataObject Value
        {
            get { return Item.Reference; }
            set { Item.Reference = value; }
        }
    }
}
