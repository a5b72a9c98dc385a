/*
 * Toggles the standard bar on the main form and saves the visibility that ToggleStandardBar
 * returns into the user settings.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Window
{
	public class ShowStandardBarAction : ApplicationAction
	{
		public ShowStandardBarAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				Settings.Default.ShowStandardBar = Context.Processor.MainApplicationForm.ToggleStandardBar();
			}
		}
	}
}
