/*
 * Builds a SetDataSummaryReferenceCommand that points the drop target's data summary at the first
 * dragged element's Data. The model elements of the target and the first dragged item must
 * implement IDataSummaryElement, and the dragged one must hold data; otherwise it returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Data;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.DiagramControl;
using System.Linq;

using ElleRen.Core.Projecting;
namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{

    public class CopySharedDataHereAction : CommandBuilderAction
    {
        public CopySharedDataHereAction(CommandContext context)
            : base(context)
        {

        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            var dropOverElement = processor.ContextDropOverElement?.ModelElement as IDataSummaryElement;
            if (dropOverElement != null)
            {
                var draggedElement = processor.DraggedElements.FirstOrDefault()?.ModelElement as IDataSummaryElement;
                if (draggedElement?.Data != null)
                {
                    // The dragged Data object is passed as it is, where CopyDataHereAction wraps
                    // it in a new DataSummary for the target's project.
                    return new SetDataSummaryReferenceCommand(dropOverElement, draggedElement.Data);
                }
            }
            return null;
        }

    }
}
