/*
 * Reuses the About dialog: ShowWhatsNew switches it to its what's-new content before it is shown
 * modally and then disposed.
 */
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;

namespace ElleRen.Actions.Help
{
	public class WhatsNewAction : ApplicationAction
	{
		public WhatsNewAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			using (var form = new AboutForm())
			{
				form.Owner = Context.Processor.MainApplicationForm as Form;
				form.ShowWhatsNew();
				form.ShowDialog();
			}
		}
	}
}
