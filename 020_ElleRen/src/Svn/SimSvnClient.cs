/*
 * Wraps a SharpSvn client to commit and update a single project file, showing localized message
 * boxes for outcomes and dialogs for login, untrusted certificates and conflicts. The constructor
 * resolves the file's working copy and keeps the repository host in BaseUrl; the authentication,
 * commit and conflict handlers are attached only when that succeeds. Logins are read from and
 * saved to an SvnCredentialManager keyed by that host. Update closes the open project, updates the
 * file on disk and loads it again into MainForm. Commit can call Update once to retry after the
 * file is reported out of date.
 */
using SharpSvn;
using SharpSvn.Security;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Windows.Forms;
using GarreTix.Controls.Login;

namespace ElleRen.Svn
{    
    /// <summary>
    /// SharpSVN wrapper to simplify source control integration
    /// </summary>
    public class SimSvnClient : IDisposable
    {       
        private SvnClient client;        
        private SvnCredentialManager manager = new SvnCredentialManager();

        public string ProjectFileName { get; private set; }
        public MainForm MainForm { get; private set; }        
        private string BaseUrl { get; set; }        
        public bool Cancelled { get; private set; }
        public bool IsWorkingCopy { get; set; }

        public SimSvnClient(MainForm mainForm, string projectFileName)
        {
            this.ProjectFileName = projectFileName;
            MainForm = mainForm;

            client = new SvnClient();
            // A null file name marks the instance as not a working copy without showing a message,
            // and the handlers below are then never attached.
            if (ProjectFileName == null)
            {
                IsWorkingCopy = false;
                return;
            }
            Uri uri = client.GetUriFromWorkingCopy(ProjectFileName);
            if (uri != null)
            {                
                // Only the host is kept, so every repository on the same server shares one stored
                // login.
                BaseUrl = uri.Host;
                IsWorkingCopy = true;
            }
            else
            {                                           
                Localizer.Instance.ShowLocalizedMessageBox("SvnNotWorkingCopy", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                
                IsWorkingCopy = false;
                return;
            }

            client.Authentication.SslServerTrustHandlers += new EventHandler<SharpSvn.Security.SvnSslServerTrustEventArgs>(Authentication_SslServerTrustHandlers);
            client.Authentication.UserNamePasswordHandlers += new EventHandler<SvnUserNamePasswordEventArgs>(Authentication_UserNamePasswordHandlers);
            client.Committing += new EventHandler<SvnCommittingEventArgs>(client_Committing);
            client.Conflict += new EventHandler<SvnConflictEventArgs>(client_Conflict);            
        }

        private void Authentication_UserNamePasswordHandlers(object sender, SvnUserNamePasswordEventArgs e)
        {            
            // Drops the stored entry for BaseUrl and rewrites the credentials file before calling
            // Login, so Login's Load does not return the entry just removed. A null result cancels
            // authentication, and DefaultCredentials is set either way.
            manager.RemoveCredentials(BaseUrl);
            manager.SaveCredentials();
            NetworkCredential credentials = Login();            
            client.Authentication.DefaultCredentials = credentials;
            if (credentials == null)
            {
                e.Cancel = true;
            }
            else
            {
                e.UserName = credentials.UserName;
                e.Password = credentials.Password;
            }
        }

        private void Authentication_SslServerTrustHandlers(object sender, SvnSslServerTrustEventArgs e)
        {
            // Untrusted server certificates are accepted only when the user confirms them
            string text = string.Format("The server certificate for '{0}' is not trusted ({1}).\nFingerprint: {2}\n\nDo you want to accept it?",
                e.CommonName, e.Failures, e.Fingerprint);
            if (MessageBox.Show(MainForm, text, "SVN", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Accepting all reported failures lets the connection proceed, and setting Save
                // asks SharpSvn to remember the acceptance.
                e.AcceptedFailures = e.Failures;
                e.Save = true;
            }
        }

        /// <summary>
        /// Returns the stored login for BaseUrl if the credentials file has one; otherwise it shows
        /// the login form and saves the entry only when RememberMe is checked. Closing the form
        /// with anything other than OK sets Cancelled, which nothing in this class resets, and
        /// returns null.
        /// </summary>
        private NetworkCredential Login()
        {            
            manager.Load();
            NetworkCredential oldCrendential = manager.GetCredentials(BaseUrl);
            if (oldCrendential != null)
            {
                return oldCrendential;
            }
            LoginForm loginForm = new LoginForm();
            if (loginForm.ShowDialog(MainForm) == DialogResult.OK)
            {
                if (loginForm.RememberMe)
                {
                    manager.AddCredentials(BaseUrl, loginForm.UserName, loginForm.Password);
                }
                return new NetworkCredential(loginForm.UserName, loginForm.Password);
            }
            Cancelled = true;
            return null;
        }        

        /// <summary>
        /// Asks to enter a commit message and then commits
        /// </summary>
        public void Commit()
        {
            CommitForm form = new CommitForm();
            if (form.ShowDialog(MainForm) == DialogResult.OK)
            {
                Commit(form.Message);
            }
        }

        /// <summary>
        /// Commits the project file
        /// </summary>
        /// <param name="message">The commit message</param>
        /// <param name="retry">True to force retry of update/commit, false otherwise</param>
        public void Commit(string message, bool retry = false)
        {
            try
            {                
                // An unversioned file is scheduled for addition first so the commit can include
                // it.
                if (!IsFileInSvn(ProjectFileName))
                {
                    client.Add(ProjectFileName);
                }
                SvnCommitArgs args = new SvnCommitArgs();
                args.LogMessage = message;
                if (client.Commit(ProjectFileName, args))                                        
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SvnCommitSucceeded", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SvnCommitFailed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (SvnInvalidNodeKindException ex)
            {
                // Other error codes of this exception type end without any message.
                if (ex.SvnErrorCode == SvnErrorCode.SVN_ERR_WC_NOT_DIRECTORY)
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SvnNotWorkingCopy", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                    
                }
            }
            catch (SvnWorkingCopyException ex)
            {
                // Only the first out-of-date failure offers to update. The recursive call passes
                // retry as true, so a second failure shows a message instead, and the retry
                // happens at most once.
                if (ex.SvnErrorCode == SvnErrorCode.SVN_ERR_WC_NOT_UP_TO_DATE)
                {
                    if (!retry)
                    {
                        if (Localizer.Instance.ShowLocalizedMessageBox("SvnFileNotUpToDateQuestion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Update reloads the project in MainForm before the commit is
                            // attempted again with the same message.
                            Update();
                            Commit(message, true);
                        }
                    }
                    else
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("SvnFileNotUpToDate", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }
        
        /// <summary>
        /// Checks if project is in source control
        /// </summary>
        /// <param name="filename">The filename of the project</param>
        /// <returns>True if project is in source control, false otherwise</returns>
        private bool IsFileInSvn(string filename)
        {
            // Depth Empty asks for the status of the file itself. A single NotVersioned entry
            // means the file is outside version control; any other result, including no entries,
            // counts as versioned.
            SvnStatusArgs statusArgs = new SvnStatusArgs();
            statusArgs.Depth = SvnDepth.Empty;
            Collection<SvnStatusEventArgs> statuses;
            client.GetStatus(filename, statusArgs, out statuses);
            if (statuses.Count == 1 && statuses[0].LocalContentStatus == SvnStatus.NotVersioned)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Performs source control update on the project file
        /// </summary>
        private void UpdateProjectFile()
        {
            try
            {
                // BaseUrl is set only when the constructor found a working copy.
                if (BaseUrl == null)
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SvnNotWorkingCopy", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                SvnUpdateResult result;
                if (client.Update(ProjectFileName, out result))
                {
                    // The new revision number is passed to the localized message as its argument.
                    Localizer.Instance.ShowLocalizedMessageBox("SvnUpdated", result.Revision.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SvnUpdateFailed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (SvnWorkingCopyLockException)
            {
                Localizer.Instance.ShowLocalizedMessageBox("SvnWorkingCopyLocked", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (SvnOperationCompletedException)
            {
            }
            catch (SvnAuthorizationException)
            {
                Localizer.Instance.ShowLocalizedMessageBox("SvnAuthorizationError", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void client_Committing(object sender, SvnCommittingEventArgs e)
        {
        }        

        public void Dispose()
        {            
            // Releases the SharpSvn client that all operations here go through.
            client.Dispose();            
        }

        /// <summary>
        /// Performs project/source control update
        /// </summary>
        public void Update()
        {
            // The open project is disposed and its tabs closed before the file on disk is updated.
            // The project is then loaded again from its path and handed to MainForm, so the editor
            // shows the updated content.
            MainForm.Project.Dispose();            
            MainForm.CloseAllTabs();

            UpdateProjectFile();                                    
            Project project = ProjectHelper.LoadProject(MainForm.Project.Filename.FullName, false, false, false);            
            MainForm.SetProject(project);            
        }

        private void client_Conflict(object sender, SvnConflictEventArgs e)
        {
            // Shows the conflict dialog without an owner; any result other than OK accepts the
            // merged version.
            ConflictForm conflict = new ConflictForm(e);
            if (conflict.ShowDialog() == DialogResult.OK)
            {
                e.Choice = conflict.ConflictResolution;
            }
            else
            {
                e.Choice = SvnAccept.Merged;
            }
        }
    }
}
