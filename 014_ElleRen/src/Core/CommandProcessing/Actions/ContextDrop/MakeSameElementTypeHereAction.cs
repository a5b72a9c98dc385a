/*
 * Converts model elements to the runtime type of the first dragged element's model element,
 * targeting either the drop target or the wider context selection.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using System;
using System.Linq;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class MakeSameElementTypeHereAction : CommandBuilderAction
    {
        public MakeSameElementTypeHereAction(CommandContext context) :
            base(context)
        {
        }

        public override GarreTix.Common.Commands.Command BuildCommand()
        {
            var draggedElement = Context.Processor.DraggedElements.FirstOrDefault();
            if (draggedElement != null)
            {
                var selectionController = Context.Processor.ContextSelection;
                // A selection of 0 or 1 converts only the drop target. With, say, 3 selected
                // elements, all 3 are converted and the drop target is not added separately.
                var elements = selectionController.Elements.Count() <= 1 ? new[] { Context.Processor.ContextDropOverElement } : selectionController.Elements;                                
                // The command receives each element's ModelElement.Base, not the model element
                // itself, and the target type comes from GetType.
                return new Commands.Model.ConvertElementCommand(
                    elements.Select(x => x.ModelElement.Base).ToList(),
                    draggedElement.ModelElement.GetType());
            }
            return null;
        }
    }
}
