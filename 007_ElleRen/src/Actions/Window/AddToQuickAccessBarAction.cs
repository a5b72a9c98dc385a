/*
 * Asks the main application form, when there is one, to add its currently selected button to the
 * quick access bar.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Window
{
	public class AddToQuickAccessBarAction : ApplicationAction
	{
		public AddToQuickAccessBarAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				var form = Context.Processor.MainApplicationForm;
				form.AddSelectedButtonToQuickAccessBar();
			}
		}
	}
}
