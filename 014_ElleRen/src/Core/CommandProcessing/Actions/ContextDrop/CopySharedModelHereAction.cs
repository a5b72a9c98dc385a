/*
 * When performed, drops the dragged elements at the context point through an ElementDropper on the
 * canvas. The drop's grid settings take precedence over the canvas grid.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.DiagramControl;

using ElleRen.Core.Projecting;
namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class CopySharedModelHereAction : ApplicationAction
    {
        public CopySharedModelHereAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            base.PerformAction();
            var processor = Context.Processor;
            var dropper = new ElementDropper(processor.Canvas);
			// The first flag is true here, where CopyIndependentHereAction passes false; the
			// second flag is false in both.
			dropper.DropConcreteItem(processor.DraggedElements, processor.ContextPoint, processor.ContextGridSettings ?? processor.Canvas.GridSettings, true, false);
        }

    }
}
