/*
 * Passes the stored value to the main form's ZoomBy when a diagram is in context; ZoomAction
 * passes its value to Zoom instead.
 */
namespace ElleRen.Actions.Zoom
{
    using ElleRen.Core.CommandProcessing;

    public class ZoomByAction : ApplicationAction
    {
        private float zoom;

        public ZoomByAction(CommandContext context, float zoom)
            : base(context)
        {
            this.zoom = zoom;
        }

        protected override void PerformAction()
        {
            if (this.Context.Diagram != null)
            {
                this.Context.Processor.MainApplicationForm.ZoomBy(this.zoom);
            }
        }
    }
}
