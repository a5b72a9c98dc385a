/*
 * Builds a command that replaces the drop target's data summary with a new DataSummary made from
 * the first dragged element's data. The model elements of both the target and the first dragged
 * item must implement IDataSummaryElement, and the dragged one must hold data; otherwise null is
 * returned.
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

    public class CopyDataHereAction : CommandBuilderAction
    {
        public CopyDataHereAction(CommandContext context)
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
                    // The new DataSummary is built with the target's Project, whereas
                    // CopySharedDataHereAction passes the dragged Data object itself.
                    return new UpdateDataSummaryCommand(dropOverElement, new DataSummary(dropOverElement.Project, draggedElement.Data));
                }
            }
            return null;
        }

    }
}
