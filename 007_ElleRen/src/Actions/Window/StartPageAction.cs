/*
 * Asks the main application form to show its start page.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Forms;

namespace ElleRen.Actions.Window
{
	public class StartPageAction : ApplicationAction
	{
		public StartPageAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			Context.Processor.MainApplicationForm.ShowStartPage();
		}
	}
}
