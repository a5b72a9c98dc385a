/*
 * Asks through a localized Yes/No message box whether the recent-projects list should be cleared,
 * and only on Yes empties the default manager's history and saves it.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core;

namespace ElleRen.Actions.File
{
    public class ClearRecentProjectsAction : ApplicationAction
    {
        public ClearRecentProjectsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ClearRecentProjectList",
                System.Windows.Forms.MessageBoxButtons.YesNo, 
                System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
            {
                RecentProjectManager.Default.ClearHistory();
                // Saving right after clearing writes the emptied history; answering No leaves both
                // history and storage untouched.
                RecentProjectManager.Default.Save();
            }
        }
    }
}
