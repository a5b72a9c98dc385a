/*
 * Flips the user setting that highlights tracked changes and saves settings at once so the choice
 * persists; each call inverts the current value.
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
