/*
 * Passes the ZoomType chosen at construction to the main form's Zoom, but only when the context
 * has a diagram; otherwise nothing happens.
 */
namespace ElleRen.Actions.Zoom
{
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;

    public class FitZoomAction : ApplicationAction
    {
        private ZoomType zoomType;

        public FitZoomAction(CommandContext context, ZoomType zoomType)
            : base(context)
        {
            this.zoomType = zoomType;
        }

        protected override void PerformAction()
        {
            if (this.Context.Diagram != null)
            {
                this.Context.Processor.MainApplicationForm.Zoom(this.zoomType);
            }
        }
    }
}
