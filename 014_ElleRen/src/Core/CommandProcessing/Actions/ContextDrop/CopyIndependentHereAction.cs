/*
 * When performed, drops the dragged elements at the context point through an ElementDropper on the
 * canvas, using the drop's grid settings or else the canvas grid.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.DiagramControl;

using ElleRen.Core.Projecting;
namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class CopyIndependentHereAction : ApplicationAction
    {
        public CopyIndependentHereAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            base.PerformAction();
            var processor = Context.Processor;
            var dropper = new ElementDropper(processor.Canvas);
			// Both flags are false here; CopySharedModelHereAction makes the same call with the
			// first flag true.
			dropper.DropConcreteItem(processor.DraggedElements, processor.ContextPoint, processor.ContextGridSettings ?? processor.Canvas.GridSettings, false, false);
        }

    }
}
