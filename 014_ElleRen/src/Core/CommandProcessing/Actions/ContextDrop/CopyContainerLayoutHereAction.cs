/*
 * Builds a command that gives the drop target the first dragged element's container layout. It
 * returns a command only when the target is a container and the first dragged element is one too;
 * otherwise it returns null.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Commands.Layout;
using System.Linq;

using ElleRen.Core.Projecting;
namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{

    public class CopyContainerLayoutHereAction : CommandBuilderAction
    {
        public CopyContainerLayoutHereAction(CommandContext context)
            : base(context)
        {

        }

        public override Command BuildCommand()
        {
            var processor = Context.Processor;
            if (processor.ContextDropOverElement != null && processor.ContextDropOverElement.IsContainer)
            {
                var firstDragged = processor.DraggedElements.FirstOrDefault();
                if (firstDragged.IsContainer)
                {
                    // The layout is cloned with the target's BaseElement as argument and applied
                    // to a one-element array holding just the target.
                    return new SetContainerLayoutCommand(new[] { processor.ContextDropOverElement }, 
                        firstDragged.ContainerLayout.Clone(processor.ContextDropOverElement.BaseElement));
                }
            }
            return null;
        }

    }
}
