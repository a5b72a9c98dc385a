/*
 * Shows the license information dialog modally, with the main application form as its owner, and
 * disposes it once closed.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Licensing;

namespace ElleRen.Actions.Help
{
	public class LicenseInfoAction : ApplicationAction
	{
		public LicenseInfoAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			using (var form = new LicenseInfoForm())
			{
				form.ShowDialog(Context.Processor.MainApplicationForm);
			}
		}
	}
}
