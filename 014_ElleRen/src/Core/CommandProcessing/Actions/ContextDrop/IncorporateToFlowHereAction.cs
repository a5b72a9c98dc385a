/*
 * Passes a bounds change for the first dragged element to
 * DiagramCommandBuilder.SplitRelationshipAndConnectElement, together with the diagram and those
 * same bounds, and returns the command it produces.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Diagramming.CommandBuilders;
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class IncorporateToFlowHereAction : CommandBuilderAction
    {
        public IncorporateToFlowHereAction(CommandContext context) :
            base(context)
        {
        }

        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            var element = Context.Processor.DraggedElements.FirstOrDefault();
            if (element != null)
            {
                // The same rectangle goes to both the SetBoundsCommand and the builder. Any
                // dragged elements after the first are ignored.
                RectangleF bounds = Context.Processor.Canvas.GetContextDraggedBounds();                
                return DiagramCommandBuilder.SplitRelationshipAndConnectElement(
                    new SetBoundsCommand(element, bounds),
                    Context.Diagram,
                    element, bounds, true);
                    
            }
            // Nothing was dragged, so there is nothing to incorporate.
            return null;
        }
    }
}
