/*
 * Opens the online help page in the default browser; the address is fixed in code, not configured.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
	public class OnlineHelpAction : ApplicationAction
	{
		public OnlineHelpAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			NetCoreUtils.OpenUrlInBrowser("http://www.modeler-vendor.example/en/help");
		}
	}
}
