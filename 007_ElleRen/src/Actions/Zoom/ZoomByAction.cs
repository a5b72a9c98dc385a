using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Zoom
{
	/// <summary>
	/// Passes the stored value to the main form's ZoomBy method, but only when the context has a
	/// diagram.
	/// </summary>
	public class ZoomByAction : ApplicationAction
	{
		private float zoom;

		public ZoomByAction(CommandContext context, float zoom)
			:base(context)
		{
			this.zoom = zoom;
		}

		protected override void PerformAction()
		{
			if (Context.Diagram != null)
			{
				Context.Processor.MainApplicationForm.ZoomBy(zoom);
			}
		}
	}
}
