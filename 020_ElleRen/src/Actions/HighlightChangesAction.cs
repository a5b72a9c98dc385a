/*
 * Flips the user setting that controls highlighting of tracked changes and saves it, so the choice
 * persists across sessions.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Properties;
namespace ElleRen.Actions
{
	public class HighlightChangesAction : ApplicationAction
	{
		public HighlightChangesAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			Settings.Default.HighlightTrackedChanges = !Settings.Default.HighlightTrackedChanges;
			Settings.Default.Save();
		}
	}
}
