/*
 * Asks the main application form, when there is one, to remove an entry from its quick access bar.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Window
{
	public class RemoveFromQuickAccessBarAction : ApplicationAction
	{
		public RemoveFromQuickAccessBarAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (Context.Processor.MainApplicationForm != null)
			{
				var form = Context.Processor.MainApplicationForm;
				form.RemoveFromQuickAccessBar();
			}
		}
	}
}
