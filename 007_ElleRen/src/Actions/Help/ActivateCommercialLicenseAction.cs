/*
 * Runs software activation, then refreshes the registration status on the main form; the refresh
 * is skipped when the main application form is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
	public class ActivateCommercialLicenseAction : ApplicationAction
	{
		public ActivateCommercialLicenseAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			AppCore.ActivateSoftware(false);
			var mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null) mainForm.UpdateRegisteredStatus();
		}
	}
}
