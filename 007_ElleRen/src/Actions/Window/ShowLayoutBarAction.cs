/*
 * Toggles the layout bar on the main form and saves the visibility that ToggleLayoutBar returns
 * into the user settings.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Window
{
	public class ShowLayoutBarAction : ApplicationAction
	{
		public ShowLayoutBarAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				Settings.Default.ShowLayoutBar = Context.Processor.MainApplicationForm.ToggleLayoutBar();				
			}
		}
	}
}
