/*
 * Shows the About dialog modally, owned by the main application form; the using block disposes the
 * dialog after it closes.
 */
using ElleRen.Core.CommandProcessing;
using System.Windows.Forms;

namespace ElleRen.Actions.Help
{
	public class AboutAction : ApplicationAction
	{
		public AboutAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			using (var form = new AboutForm())
			{
				form.Owner = Context.Processor.MainApplicationForm as Form;
				form.ShowDialog();
			}
		}
	}
}
