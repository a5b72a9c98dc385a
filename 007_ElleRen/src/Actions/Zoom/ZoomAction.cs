using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Zoom
{
	/// <summary>
	/// Passes the stored value to the main form's Zoom method, but only when the context has a
	/// diagram.
	/// </summary>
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
			if (Context.Diagram != null)
			{
				Context.Processor.MainApplicationForm.Zoom(zoom);
			}
		}
	}
}
