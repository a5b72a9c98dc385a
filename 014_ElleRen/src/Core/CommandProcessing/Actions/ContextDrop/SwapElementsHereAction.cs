/*
 * Swaps the first dragged element with the element it was dropped on, and leaves the work to
 * DiagramCommandBuilder.SwapElements.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Diagramming.CommandBuilders;
using ElleRen.Core.Projecting;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class SwapElementsHereAction : CommandBuilderAction
    {
        public SwapElementsHereAction(CommandContext context) :
            base(context)
        {
        }

        public override Command BuildCommand()
        {
            var element = Context.Processor.DraggedElements.FirstOrDefault();
            var elementOnWhichToIncorporate = Context.Processor.ContextDropOverElement;
            // Both elements are required, so with nothing dragged or no drop target the action
            // builds no command.
            if (element != null && elementOnWhichToIncorporate != null)
            {
                return DiagramCommandBuilder.SwapElements(element, elementOnWhichToIncorporate);

            }
            return null;
        }
    }
}
