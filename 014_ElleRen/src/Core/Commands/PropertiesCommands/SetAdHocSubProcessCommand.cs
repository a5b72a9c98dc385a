using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Makes a sub-process ad-hoc, or not; undo puts back the value read when the command ran.
    /// </summary>
    public class SetAdHocSubProcessCommand : SetPropertyCommand<BpmnSubProcess, bool>
    {
        public SetAdHocSubProcessCommand(BpmnSubProcess item, bool adHocProcess)
            : base(item, adHocProcess)
        {
        }

        protected override bool Value
        {
            get { return Item.IsAdHocProcess; }
            set { Item.IsAdHocProcess = value; }
        }
    }
}
