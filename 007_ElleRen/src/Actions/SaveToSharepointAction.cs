/*
 * Saves the open project to a SharePoint location chosen in a repository browser loaded from a DLL
 * next to the executable. If the domain, user or password setting is blank, the options dialog
 * opens on its external APIs tab, and cancelling it ends the action. The settings are packed into
 * a RepositoryConfiguration string for the browser. On OK, the project is first saved to a
 * uniquely named local temp file, its file name is switched to the chosen SharePoint path, and the
 * temp file's contents are uploaded through the dialog. Finally, the recent-projects list swaps
 * the temp path for the SharePoint one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Settings;
using ElleRen.Properties;
using ThirdPartyRepositoryBrowser;
using ThirdPartyRepositoryBrowser.Core;
using ThirdPartyRepositoryBrowser.Forms;

namespace ElleRen.Actions
{
    /// <summary>
    /// Defines a <see cref="ApplicationAction"/> for saving a project to Sharepoint.
    /// </summary>
    public class SaveToSharepointAction : ApplicationAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveToSharepointAction"/> class.
        /// </summary>
        /// <param name="context">The command context.</param>
        public SaveToSharepointAction(CommandContext context) : base(context) { }

        /// <summary>
        /// Called when this <see cref="ApplicationAction"/> is executed.
        /// </summary>
        protected override async void PerformAction()
        {
            Core.Projecting.Project project = Context.Project;
            if (project == null)
                return;

            ElleRen.Core.IMainForm sofwareIdeasMainForm = Context.Processor.MainApplicationForm;
            MainForm modelerMainForm = sofwareIdeasMainForm as MainForm;

            if (modelerMainForm != null)
            {
                // After OK in the options dialog, the code carries on with whatever values the
                // settings hold at that point.
                if (string.IsNullOrWhiteSpace(Settings.Default.SharepointDomain) ||
                    string.IsNullOrWhiteSpace(Settings.Default.SharepointUser) ||
                        string.IsNullOrWhiteSpace(Settings.Default.SharepointPassword))
                {
                    using(NewOptionsForm form = new NewOptionsForm(modelerMainForm))
                    {
                        form.OpenExternalApisSettingsTab();
                        if (!(form.ShowDialog(modelerMainForm) == DialogResult.OK))
                            return;
                    }
                }

                RepositoryConfiguration config = new RepositoryConfiguration();
                config.SetValue("Domain", Settings.Default.SharepointDomain);
                config.SetValue("UserName", Settings.Default.SharepointUser);
                // The stored password is passed through CryptoUtils.TryDecryptString before it
                // goes into the configuration, while the domain and user go in as stored.
                config.SetValue("Password", CryptoUtils.TryDecryptString(Settings.Default.SharepointPassword));

                string configString = config.GetString();

                // The browser form is built from this file in the executable's directory, using
                // the serialized configuration and the main form as owner.
                string dllPath = Path.Combine(ApplicationPaths.Instance.ExePath, "SharePointRepositoryBrowser.dll");

                using (RepositoryBrowserForm dialog = RepositoryCore.GetRepositoryBrowserForm(dllPath, null, configString, modelerMainForm))
                {
                    dialog.Mode = RepositoryBrowserFormMode.Save;
                    dialog.Filter = GarreTix.Localization.Localizer.Instance.Localize("<ElleRenProject>|*.simp");

                    if (dialog.ShowDialog(modelerMainForm) == DialogResult.OK)
                    { 
                        // A GUID in format N (32 hex digits, no dashes) plus ".simp" gives each
                        // save its own temp file name. The temp directory is created only if it
                        // does not exist yet.
                        string tempFile = Path.Combine(ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture) + ".simp");
                        if(!Directory.Exists(ApplicationPaths.Instance.TempPath))
                            Directory.CreateDirectory(ApplicationPaths.Instance.TempPath);

                        //Save the project in a temporary file, then copy this file to 
                        //Sharepoint, so we get no mess with the project
                        await modelerMainForm.SaveAsAsync(new GarreTixPath(PathKind.LocalComputer, tempFile), false);
                        // Setting the file name after the local save and before the upload makes
                        // the project point at the SharePoint file rather than at the temp copy.
                        modelerMainForm.Project.Filename = new GarreTixPath(PathKind.Sharepoint, dialog.SelectedFile.ToString());

                        // The file is opened read-only, after the awaited save has finished
                        // writing it, and its stream is handed to the dialog for upload.
                        using (FileStream stream = new FileStream(tempFile, FileMode.Open, FileAccess.Read))
                        {
                            dialog.Save(stream);
                        }
                        // The recent projects list the project at SharePoint in place of the temp copy
                        // that the main window's save put there.
                        RecentProjectManager.Default.DeleteLink(new GarreTixPath(PathKind.LocalComputer, tempFile));
                        await RecentProjectManager.Default.AddToHistory(project.Name, modelerMainForm.Project.Filename);
                    }
                }
            }
        }
    }
}
