/*
 * Opens the product website's start page in the default browser; the address is fixed in code.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
	public class WebsiteAction : ApplicationAction
	{
		public WebsiteAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			NetCoreUtils.OpenUrlInBrowser("http://www.modeler-vendor.example/");
		}
	}
}
