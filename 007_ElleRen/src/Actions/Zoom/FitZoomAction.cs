using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Zoom
{
	/// <summary>
	/// Applies the zoom type chosen at construction to the main form, but only while the context
	/// has a diagram.
	/// </summary>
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
			if (Context.Diagram != null)
			{
				Context.Processor.MainApplicationForm.Zoom(zoomType);
			}
		}
	}
}
