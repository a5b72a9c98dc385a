/*
 * Toggles the tab bar on the main form and saves the visibility that ToggleTabBar returns into the
 * user settings.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Window
{
	public class ShowTabBarAction : ApplicationAction
	{
		public ShowTabBarAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				Settings.Default.ShowTabBar = Context.Processor.MainApplicationForm.ToggleTabBar();
			}
		}
	}
}
