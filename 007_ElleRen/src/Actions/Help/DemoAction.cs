/*
 * Shows the demo through AppCore, with false as its only argument.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Help
{
	public class DemoAction : ApplicationAction
	{
		public DemoAction(CommandContext context)
			: base(context)
		{
		}

		protected override void PerformAction()
		{
			AppCore.ShowDemo(false);
		}
	}
}
