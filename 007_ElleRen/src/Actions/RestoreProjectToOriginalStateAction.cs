/*
 * Replaces the open project with the backup taken when it was opened, once the user confirms.
 * ProjectHelper supplies the backup path for the OnOpen backup type; if there is none, the user is
 * told that the original state was not saved. The loaded backup takes the current project's file
 * name before it is set on the main form, so later saves go to the project's own file rather than
 * to the backup's path.
 */
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Saving;

namespace ElleRen.Actions
{
    /// <summary>
    /// Restores the current project.
    /// </summary>
    public class RestoreProjectToOriginalStateAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreProjectToOriginalStateAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public RestoreProjectToOriginalStateAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override void PerformAction()
        {
            MainForm ssidMainForm = Context.Processor.MainApplicationForm as MainForm;
            // Nothing happens unless there is a main form and an open project.
            if (ssidMainForm != null && ssidMainForm.Project != null)
            {
                string backupPath = ProjectHelper.GetBackupFor(ssidMainForm.Project, ProjectBackupType.OnOpen);
                if (backupPath != null)
                {
                    // Answering No leaves the open project as it is.
                    if (Localizer.Instance.ShowLocalizedMessageBox("RestoreToOriginalStateConfirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Core.Projecting.Project backupProject = ProjectHelper.LoadProject(backupPath, false, true, true, true, true);

                        backupProject.Filename = ssidMainForm.Project.Filename;
                        ssidMainForm.SetProject(backupProject, null, true);
                    }
                }
                else
                {
                    Localizer.Instance.ShowLocalizedMessageBox("OriginalStateNotSaved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
