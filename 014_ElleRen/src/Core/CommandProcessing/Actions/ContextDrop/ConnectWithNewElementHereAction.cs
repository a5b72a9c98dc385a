/*
 * When performed, hands the dragged elements and the context point to a RelationshipBuilder on the
 * canvas, which connects them with a newly created element.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
    public class ConnectWithNewElementHereAction : ApplicationAction
    {
        public ConnectWithNewElementHereAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            base.PerformAction();
            var processor = Context.Processor;
            var builder = new RelationshipBuilder(processor.Canvas);
			// The grid settings recorded for this drop win; the canvas grid is used only when
			// those are null.
			builder.ConnectWithNewElement(processor.ContextGridSettings ?? processor.Canvas.GridSettings, processor.DraggedElements, processor.ContextPoint);
        }

    }
}
