/*
 * Toggles the toolbox on the main form and saves the visibility that ToggleToolbox returns into
 * the user settings.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;

namespace ElleRen.Actions.Window
{
	public class ShowToolboxAction : ApplicationAction
	{
		public ShowToolboxAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				Settings.Default.ShowToolbox = Context.Processor.MainApplicationForm.ToggleToolbox();
			}
		}
	}
}
