/*
 * Opens a project stored on the server. A repository browser is shown, filtered to all files or
 * project files, and the chosen project, path, offline choice and lock choice are passed to
 * ProjectHelper.OpenServerProjectAsync. Without a client, a localized message reports that the
 * server connection is not available. The method is async void, so exceptions are handled inside:
 * a project already open by this user gets a message, and a client connection failure is
 * swallowed.
 */
using ElleRen.Core.CommandProcessing;
using EvnoRio.Gui.Forms.Repository;
using ElleRen.Client.Gui.Helpers;
using ElleRen.Core.Client.Exceptions;

namespace ElleRen.Actions
{
  public class OpenServerProjectAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OpenServerProjectAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public OpenServerProjectAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override async void PerformAction()
    {
      // Because PerformAction is async void, an exception not caught here would not reach the
      // caller.
      try
      {
        MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;

        if (mainForm != null)
        {
          mainForm.CheckAndRestoreClient();

          // The null-conditional gives null when no common data repository is set, which is
          // handled the same as a missing client.
          var simClient = Core.ApplicationProfile.Default.ServerCommonDataRepository?.Client;

          if (simClient == null)
          {
            GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ServerConnectionNotAvailable",
              System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            return;
          }

          using (RepositoryBrowserForm form = new RepositoryBrowserForm(simClient))
          {
            // The filter offers all files or ElleRen projects (.simp); the first argument sets the
            // starting folder.
            form.Filter = GarreTix.Localization.Localizer.Instance.Localize("<AllFiles>|*|<ElleRenProject>|*.simp");
            form.InitialFolder = Context.Argument<string>(0);
            // The user may open offline and lock the file; those choices come back as OpenOffline
            // and LockForMe.
            form.AllowOpenOffline = true;
            form.AllowLockFile = true;

            if (form.ShowDialog(mainForm) == System.Windows.Forms.DialogResult.OK)
            {
              // OK without a selected project opens nothing.
              if (form.SelectedProject != null)
              {
                // The open is awaited inside the try, so the two exceptions caught below are also
                // handled when they arise while opening.
                await ProjectHelper.OpenServerProjectAsync(mainForm, form.SelectedProject, form.SelectedPath, form.OpenOffline, form.LockForMe);
              }
            }
          }
        }
      }
      catch (ProjectAlreadyOpenByThisUserException)
      {
        GarreTix.Localization.Localizer.Instance.ShowLocalizedMessageBox("ProjectAlreadyOpenByThisUser",
          System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
      }
      catch (GarreTixClientConnectionException)
      {
        // Ignore
      }
    }
  }
}
