/*
 * Starts an update check through AppCore, with its single flag argument set to false.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
	public class CheckForUpdatesAction : ApplicationAction
	{
		public CheckForUpdatesAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			AppCore.CheckForUpdate(false);
		}
	}
}
