/*
 * Toggles the status bar on the main form and saves the visibility that ToggleStatusBar returns
 * into the user settings.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Window
{
	public class ShowStatusBarAction : ApplicationAction
	{
		public ShowStatusBarAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				Settings.Default.ShowStatusBar = Context.Processor.MainApplicationForm.ToggleStatusBar();
			}
		}
	}
}
