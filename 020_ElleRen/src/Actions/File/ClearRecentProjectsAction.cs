/*
 * Asks the user, in a localized yes/no message box, whether to empty the recent-project list, and
 * changes nothing unless the answer is Yes.
 */
namespace ElleRen.Actions.File
{
    using System.Windows.Forms;
    using GarreTix.Localization;
    using ElleRen.Core.CommandProcessing;

    public class ClearRecentProjectsAction : ApplicationAction
    {
        public ClearRecentProjectsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var result = Localizer.Instance.ShowLocalizedMessageBox("ClearRecentProjectList", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                RecentProjectManager.Default.ClearHistory();
                // Save runs after ClearHistory so that the stored list matches the emptied
                // history.
                RecentProjectManager.Default.Save();
            }
        }
    }
}
