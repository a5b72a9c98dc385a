/*
 * Passes the stored value to the main form's Zoom when a diagram is in context; ZoomByAction
 * passes its value to ZoomBy instead.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Zoom
{
    public class ZoomAction : ApplicationAction
    {
        private float zoom;

        public ZoomAction(CommandContext context, float zoom)
            : base(context)
        {
            this.zoom = zoom;
        }

        protected override void PerformAction()
        {
            if (this.Context.Diagram != null)
            {
                this.Context.Processor.MainApplicationForm.Zoom(this.zoom);
            }
        }
    }
}
