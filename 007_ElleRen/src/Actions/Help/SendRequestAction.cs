/*
 * Shows the support request dialog modally, owned by the main form. This happens only when the
 * application is activated or the user is an official supporter; otherwise the action does
 * nothing.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs;
using System.Windows.Forms;

namespace ElleRen.Actions.Help
{
	public class SendRequestAction : ApplicationAction
	{
		public SendRequestAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			if (ApplicationInfo.IsActivated || ApplicationInfo.IsOfficialSupporter)
			{
				using (var form = new SendRequestForm())
				{
					form.Owner = Context.Processor.MainApplicationForm as Form;
					form.ShowDialog();
				}
			}
		}
	}
}
