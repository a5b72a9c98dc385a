/*
 * Inverts the anti-aliased rendering setting, then passes the settings to the owned forms and
 * redraws the active window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions
{
	public class ToggleAntiAliasedRenderingAction : ApplicationAction
	{
		public ToggleAntiAliasedRenderingAction(CommandContext context)
			: base(context)
		{ }

		protected override void PerformAction()
		{
			Properties.Settings.Default.RenderingAntiAliasing = !Properties.Settings.Default.RenderingAntiAliasing;
			Context.Processor.MainApplicationForm.UpdateSettingsInOwnedForms();
			Context.Processor.MainApplicationForm.InvalidateActiveWindow(false);
		}
	}
}
