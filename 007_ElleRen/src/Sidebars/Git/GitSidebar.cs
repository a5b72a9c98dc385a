/*
 * Puts the open project file under Git with LibGit2Sharp and shows that file's commit history in a
 * sidebar. BindData reads the project path and looks for an enclosing repository. It then switches
 * the toolbar between a "create repository" state and a commit, pull and push state, and fills the
 * log grid and the remote list. BindData stores the file path, repository root, relative file name
 * and author identity in fields, and every later action uses them. Each Git operation opens its
 * own Repository and disposes it. BindData runs again after project changes, saves, commits and
 * repository creation, so those fields and the toolbar stay current.
 */
using LibGit2Sharp;
using LibGit2Sharp.Handlers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GarreTix.Common;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;

using ElleRen.Actions;
using ElleRen.Configuration;
using ElleRen.Svn;
using ElleRen.Core;
using ElleRen.Dialogs.Comparison;
using ElleRen.ErrorHandling;
using ElleRen.Gui;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Controls.Login;

using Credentials = LibGit2Sharp.Credentials;
using Reference = LibGit2Sharp.Reference;

namespace ElleRen.Sidebars.Git
{
    using Properties = ElleRen.Properties;

    /// <summary>
    /// The sidebar is enabled only when the Git application feature is available, but it is built
    /// and bound either way.
    /// </summary>
    public class GitSidebar : BaseSidebar, ILocalizable
    {
        /// <summary>
        /// The toolbar items are created in InitializeToolbar, and BindData shows either the create
        /// button with separator1 or the commit, pull, push and remote items.
        /// </summary>
        BetterToolbar mainToolbar;
        Item createGitRepositoryControlButton;
        SeparatorItem separator1;
        Item commitButton;
        Item pullButton;
        Item pushButton;
        SeparatorItem separator2;
        ComboBoxItem remotesComboBox;

        /// <summary>
        /// This is the full path of the project file, set by BindData only when the project path is
        /// a file.
        /// </summary>
        string localFileName;
        /// <summary>
        /// This is the working root found by TryGetGitRepositoryRoot and is opened by every Git
        /// action. A failed lookup sets it to null through the out parameter.
        /// </summary>
        string gitRepositoryPath;
        /// <summary>
        /// This is the file name taken relative to the file's own folder. It is used for the log
        /// query, for staging and for matching conflicts.
        /// </summary>
        string repositoryLocalFileName;
        /// <summary>
        /// The name and e-mail are read from user settings on every BindData and used for both
        /// author and committer signatures.
        /// </summary>
        string authorName;
        string authorEmail;

        GridColumn messageColumn;
        GridColumn authorColumn;
        GridColumn dateColumn;

        /// <summary>
        /// Row 0 and column 0 are fixed, as set in InitializeComponent, and each data row's Tag
        /// holds its LogEntry for filtering and selection.
        /// </summary>
        FastGrid logGrid;
        ThemedTextBox searchTextBox;
        DateTimePicker fromDateTimePicker;
        DateTimePicker toDateTimePicker;
        Label fromLabel;
        Label label2;
        ThemedTextBox messageTextBox;
        Label branchesLabel;
        private Label activeBranchLabel;
        private Button changeBranchButton;
        private GarreTix.Controls.StyledPanel.StyledPanel panel;
        private System.ComponentModel.IContainer components = null;

        public GitSidebar()
        {
            // The controls must exist before localization, grid setup and toolbar creation touch
            // them. The toolbar must exist before BindData changes its items' visibility.
            InitializeComponent();
            ApplyLocalization();

            Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.Git);

            InitializeGrid();
            InitializeToolbar();

            // Setting the pickers fires their ValueChanged handlers, which run SearchInLog over
            // the still empty grid.
            fromDateTimePicker.Value = DateTime.Now.Date.AddMonths(-2);
            // This gives the last second of today. For example, at 14:00 on 10 March the value
            // becomes 10 March 23:59:59, so any commit dated today passes the date filter.
            toDateTimePicker.Value = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            BindData();
        }

        void InitializeToolbar()
        {
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            Controls.Add(mainToolbar);

            // The remote combo box has no change handler. Its selection is read only when
            // GetCurrentRemote is called.
            createGitRepositoryControlButton = mainToolbar.AddButton("CreateGitRepository", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), AddToSourceControlButton_Click, true);
            separator1 = mainToolbar.AddSeparator();
            commitButton = mainToolbar.AddButton("Commit", SvgIcon.FromBytes(Resources.Properties.Resources.GitCommit), CommitButton_Click, false);
            separator2 = mainToolbar.AddSeparator();
            pullButton = mainToolbar.AddButton("Pull", SvgIcon.FromBytes(Resources.Properties.Resources.GitPull), PullButton_Click, false);
            pushButton = mainToolbar.AddButton("Push", SvgIcon.FromBytes(Resources.Properties.Resources.GitPush), pushButton_Click, false);
            remotesComboBox = mainToolbar.AddComboBox(GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle.DropDownList, null, null, 120);
        }

        /// <summary>
        /// The blank first column is the fixed column. The column order must match the cell array
        /// built in BindLog: blank, message, committer name, committer date.
        /// </summary>
        void InitializeGrid()
        {
            logGrid.ClearColumns();
            logGrid.AddColumn("", "");

            messageColumn = logGrid.AddColumn("Message", "Message");
            authorColumn = logGrid.AddColumn("Author", "Author");
            dateColumn = logGrid.AddColumn("Date", "Date");
        }

        /// <summary>
        /// Changing the project re-runs BindData so the toolbar, log and branch label follow the
        /// new file.
        /// </summary>
        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);

            BindData();
        }

        /// <summary>
        /// Resets everything to the "no repository" state first, then enables the Git controls only
        /// if the project is saved to a file inside a repository. Any exception ends binding
        /// silently, leaving whatever state was reached.
        /// </summary>
        private void BindData()
        {
            try
            {
                createGitRepositoryControlButton.Available = true;
                separator1.Available = true;

                commitButton.Available = false;
                pullButton.Available = false;
                separator2.Available = false;
                pushButton.Available = false;
                remotesComboBox.Available = false;

                changeBranchButton.Enabled = false;

                logGrid.ClearNonFixedRows();
                messageTextBox.Text = "";

                // An unsaved or missing project returns here with only the create button visible
                // and an empty log.
                if (Project == null) return;

                GarreTixPath filename = Project.Filename;
                if (filename == null) return;

                // If both name settings are blank, the result is a single space, which counts as
                // whitespace and becomes "Anonymous" below.
                this.authorName = Properties.Settings.Default.UserFirstName + " " + Properties.Settings.Default.UserLastName;
                this.authorEmail = Properties.Settings.Default.UserEmail;

                if (string.IsNullOrWhiteSpace(authorName)) authorName = "Anonymous";
                // The e-mail falls back to the author name, so a user with no settings signs as
                // "Anonymous" with e-mail "Anonymous".
                if (string.IsNullOrWhiteSpace(authorEmail)) authorEmail = authorName;

                if (filename.Kind == PathKind.File)
                {
                    this.localFileName = filename.FullName;
                    string parentFolder = Path.GetDirectoryName(localFileName);
                    // For example, "C:\Models\a.xmi" has parent "C:\Models", so the substring is
                    // "\a.xmi" and the next line strips the separator to give "a.xmi".
                    this.repositoryLocalFileName = localFileName.Substring(parentFolder.Length);
                    if (repositoryLocalFileName.StartsWith(Path.DirectorySeparatorChar.ToString())) repositoryLocalFileName = repositoryLocalFileName.Substring(1);
                    if (TryGetGitRepositoryRoot(parentFolder, out this.gitRepositoryPath))
                    {
                        createGitRepositoryControlButton.Available = false;
                        separator1.Available = false;
                        commitButton.Available = true;
                        pullButton.Available = true;
                        separator2.Available = true;
                        pushButton.Available = true;
                        remotesComboBox.Available = true;
                        changeBranchButton.Enabled = true;

                        // The repository is opened only to read HEAD's short branch name for the
                        // label.
                        using (var repository = new Repository(gitRepositoryPath))
                            activeBranchLabel.Text = repository.Head.FriendlyName;

                        // The log must be bound before the remotes because BindLog clears and
                        // refills the grid. Both reopen the repository by path.
                        BindLog();
                        BindRemotes();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Uses Repository.Discover to search upward from the path. If the discovered path ends in
        /// a ".git" segment, its parent is returned; otherwise the path is returned unchanged.
        /// Blank input, an empty result or any exception gives false with a null path.
        /// </summary>
        public static bool TryGetGitRepositoryRoot(string pathToCheck, out string repositoryRootPath)
        {
            repositoryRootPath = null;

            if (string.IsNullOrWhiteSpace(pathToCheck))
            {
                return false;
            }

            try
            {
                var discoveredPath = Repository.Discover(pathToCheck);

                if (string.IsNullOrEmpty(discoveredPath))
                {
                    return false;
                }

                if (Path.GetFileName(discoveredPath).Equals(".git", StringComparison.OrdinalIgnoreCase))
                {
                    repositoryRootPath = Path.GetDirectoryName(discoveredPath);
                }
                else
                {
                    repositoryRootPath = discoveredPath;
                }

                // A relative result is resolved against the process's current directory.
                if (repositoryRootPath != null && !Path.IsPathRooted(repositoryRootPath))
                {
                    repositoryRootPath = Path.GetFullPath(repositoryRootPath);
                }

                return !string.IsNullOrEmpty(repositoryRootPath);
            }
            catch (RepositoryNotFoundException)
            {
                repositoryRootPath = null;
                return false;
            }
            catch (ArgumentException)
            {
                repositoryRootPath = null;
                return false;
            }
            catch (Exception)
            {
                repositoryRootPath = null;
                return false;
            }
        }

        /// <summary>
        /// Fills the combo box with remote names, using each name as both text and value. It
        /// selects the first one so GetCurrentRemote has a name whenever at least one remote
        /// exists.
        /// </summary>
        private void BindRemotes()
        {
            remotesComboBox.ComboBoxItems.Clear();

            using (var repository = new Repository(gitRepositoryPath))
            {
                var remotes = repository.Network.Remotes;
                foreach (var remote in remotes)
                {
                    remotesComboBox.ComboBoxItems.Add(new Utils.ObjectComboItem(remote.Name, remote.Name));
                }
            }

            if (remotesComboBox.ComboBoxItems.Count > 0) remotesComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Looks up the remote by the selected name inside the repository passed in, so the
        /// returned Remote belongs to that open instance.
        /// </summary>
        private Remote GetCurrentRemote(Repository repository)
        {
            var comboItem = remotesComboBox.SelectedItem as Utils.ObjectComboItem;
            string remoteName = comboItem?.ObjectItem as string;

            return repository.Network.Remotes[remoteName];
        }

        /// <summary>
        /// Queries only the commits that touched the project file, sorted by time, and rebuilds the
        /// grid rows from them. The current search text and date filter are not applied here; they
        /// take effect on the next change to the search box or either picker.
        /// </summary>
        private void BindLog()
        {
            using (var repository = new Repository(gitRepositoryPath))
            {
                var filter = new CommitFilter { SortBy = CommitSortStrategies.Time };

                List<LogEntry> log = repository.Commits.QueryBy(repositoryLocalFileName, filter).ToList();

                logGrid.BeginUpdate();
                logGrid.ClearNonFixedRows();

                foreach (var entry in log)
                {
                    // The Message, Author and Date columns show committer data, not the commit
                    // author.
                    GridRow row = logGrid.AddRow(new object[] { null, entry.Commit.Message, entry.Commit.Committer.Name, entry.Commit.Committer.When });
                    row.Tag = entry;
                }

                logGrid.EndUpdate();
                logGrid.AutoSizeColumns();
            }
        }

        /// <summary>
        /// Returns the localizer so callers can reuse it. The constructor calls this right after
        /// the controls are created.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get { return "GitSidebar"; }
        }

        /// <summary>
        /// All three filter handlers pass the current values of all three controls, so changing any
        /// one re-evaluates every condition.
        /// </summary>
        private void FromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SearchInLog(searchTextBox.Text, fromDateTimePicker.Value, toDateTimePicker.Value);
        }

        private void ToDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SearchInLog(searchTextBox.Text, fromDateTimePicker.Value, toDateTimePicker.Value);
        }

        private void SearchTextBox_TextChanged(object sender, EventArgs e)
        {
            SearchInLog(searchTextBox.Text, fromDateTimePicker.Value, toDateTimePicker.Value);
        }

        /// <summary>
        /// Hides rows instead of removing them, so the filter can be changed without re-reading the
        /// repository. Rows whose Tag is not a LogEntry keep their visibility.
        /// </summary>
        private void SearchInLog(string text, DateTime fromDate, DateTime toDate)
        {
            logGrid.BeginUpdate();

            // Starting at FixedRows skips the header row.
            for (int r = logGrid.FixedRows; r < logGrid.Data.Rows.Count; r++)
            {
                LogEntry entry = logGrid.Data.Rows[r].Tag as LogEntry;

                if (entry != null)
                {
                    bool visible = false;

                    // An empty search text matches every commit; otherwise the message is tested
                    // with StringUtils.AreWordPartsMatched.
                    if (string.IsNullOrEmpty(text) || GarreTix.Common.Utils.StringUtils.AreWordPartsMatched(entry.Commit.Message, text, true))
                        visible = true;

                    // Only the date part of the commit time is compared. For example, a commit at
                    // 15:00 on 1 January passes a "from" of 1 January 00:00 and a "to" of 31
                    // January 23:59:59.
                    if (!(entry.Commit.Committer.When.Date >= fromDate && entry.Commit.Committer.When.Date <= toDate))
                        visible = false;

                    logGrid.Data.Rows[r].Visible = visible;
                }
            }

            logGrid.EndUpdate();
        }

        /// <summary>
        /// Saves first so the project has a file name, then rebinds. If no repository was found, it
        /// initializes one in the project file's folder and rebinds again so the toolbar switches
        /// to the commit, pull and push state.
        /// </summary>
        private void AddToSourceControlButton_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.Save);
            BindData();

            if (gitRepositoryPath == null)
            {
                localFileName = Project.Filename.FullName;
                string parentFolder = Path.GetDirectoryName(localFileName);
                gitRepositoryPath = parentFolder;
            }

            if (!string.IsNullOrWhiteSpace(gitRepositoryPath))
            {
                string finded = Repository.Init(gitRepositoryPath);
                BindData();
            }
        }

        private void CommitButton_Click(object sender, EventArgs e)
        {
            SaveAndCommit();
        }

        /// <summary>
        /// Returns true only when a commit was created. The prompt appears only if the status lists
        /// at least one added, modified, staged, removed or renamed entry for any file in the
        /// repository. A cancelled dialog or no such entries returns false.
        /// </summary>
        private bool SaveAndCommit()
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.Save);

            using (var repository = new Repository(gitRepositoryPath))
            {
                RepositoryStatus status = repository.RetrieveStatus();

                if (status.Added.Any() || status.Modified.Any() || status.Staged.Any() || status.Removed.Any() || status.RenamedInIndex.Any() || status.RenamedInWorkDir.Any())
                {
                    using (CommitForm dialog = new CommitForm())
                    {
                        dialog.Owner = ParentForm;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            string message = dialog.Message;

                            // Only the project file is staged, but the commit takes the whole
                            // index, so anything already staged is committed with it.
                            repository.Index.Add(repositoryLocalFileName);
                            repository.Index.Write();

                            repository.Commit(message, new Signature(authorName, authorEmail, DateTimeOffset.Now), new Signature(authorName, authorEmail, DateTimeOffset.Now));
                            // BindData refreshes the log so the new commit appears.
                            BindData();
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        private void PullButton_Click(object sender, EventArgs e)
        {
            Pull();
        }

        /// <summary>
        /// Follows a fixed order: ensure stored credentials, commit local changes, close the
        /// project, pull, resolve a conflict on the project file if there is one, then reload the
        /// project from disk. Only LibGit2SharpException is caught and shown; other exceptions
        /// propagate.
        /// </summary>
        private void Pull()
        {
            try
            {
                LoginIfNeeded();
                SaveAndCommit();

                using (var repository = new Repository(gitRepositoryPath))
                {
                    Remote remote = GetCurrentRemote(repository);
                    var options = new PullOptions
                    {
                        FetchOptions = new FetchOptions
                        {
                            CredentialsProvider = GetCredentialsProvider()
                        }
                    };
                    string branchName = repository.Head.CanonicalName;

                    // The project is closed before the pull, and reloaded at the end, so the merge
                    // writes the project file while it is not open.
                    MainForm.Project.Dispose();
                    MainForm.CloseAllTabs();

                    var mergeResult = LibGit2Sharp.Commands.Pull(repository, new Signature(authorName, authorEmail, DateTimeOffset.Now), options);

                    // Only a conflict whose "ours" side has the project file's relative path is
                    // handled; conflicts on other files stay in the index.
                    var conflict = repository.Index.Conflicts.Where(x => x.Ours.Path == repositoryLocalFileName).FirstOrDefault();

                    if (conflict != null)
                    {
                        var ancestor = conflict.Ancestor;
                        var ours = conflict.Ours;
                        var theirs = conflict.Theirs;

                        // Lookup returns a general Git object, which is cast to Blob to read the
                        // file content of each side.
                        var oursBlob = ours != null ? repository.Lookup(ours.Id) : null;
                        var theirsBlob = theirs != null ? repository.Lookup(theirs.Id) : null;

                        Blob oursBlobCast = (Blob)oursBlob;
                        Blob theirsBlobCast = (Blob)theirsBlob;

                        string oursContent = oursBlobCast.GetContentText();
                        string theirsContent = theirsBlobCast.GetContentText();

                        // For example, "C:\Models\a.xmi" gives "C:\Models\a.xmi.ours" and
                        // "C:\Models\a.xmi.theirs" next to the original.
                        var oursLocalFilename = localFileName + ".ours";
                        var theirsLocalFilename = localFileName + ".theirs";

                        File.WriteAllText(oursLocalFilename, oursContent);
                        File.WriteAllText(theirsLocalFilename, theirsContent);

                        // After OK, the current content of the .ours file becomes the project
                        // file. If the dialog is not confirmed, both side files stay on disk and
                        // the conflict stays in the index.
                        using (var form = new ComparisonChoiceForm(MainForm, true, oursLocalFilename, theirsLocalFilename))
                        {
                            form.Owner = ParentForm;
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                File.Copy(oursLocalFilename, localFileName, true);
                                // Staging the file records it as resolved in the index.
                                repository.Index.Add(repositoryLocalFileName);
                                repository.Index.Write();
                                File.Delete(oursLocalFilename);
                                File.Delete(theirsLocalFilename);

                                using (CommitForm dialog = new CommitForm())
                                {
                                    dialog.Owner = ParentForm;
                                    if (dialog.ShowDialog() == DialogResult.OK)
                                    {
                                        string message = dialog.Message;
                                        // This commit records the resolved merge. Cancelling the
                                        // message dialog leaves the resolution staged but
                                        // uncommitted.
                                        repository.Commit(message, new Signature(authorName, authorEmail, DateTimeOffset.Now), new Signature(authorName, authorEmail, DateTimeOffset.Now));
                                    }
                                }
                            }
                        }
                    }
                    
                    // The project is reloaded so the editor shows the content produced by the pull
                    // or the resolution.
                    var project = ProjectHelper.LoadProject(MainForm.Project.Filename.ToString(), false, false, false, true, true);
                    MainForm.SetProject(project);
                }
            }
            catch (LibGit2SharpException e)
            {
                using (ErrorForm f = new ErrorForm(e, "", null, true))
                {
                    f.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// LibGit2Sharp calls this handler whenever a remote asks for authentication. It reads the
        /// stored credentials for that URL on each call, which LoginIfNeeded arranges before pull
        /// and push.
        /// </summary>
        private CredentialsHandler GetCredentialsProvider()
        {
            return new CredentialsHandler((_url, _user, _cred) =>
            {
                GitCredentials creds = GitSettings.Default.GetCredentials(_url);
                var credentials = new UsernamePasswordCredentials { Username = creds.UserName, Password = creds.Password };
                return credentials;
            });
        }

        /// <summary>
        /// Pending changes are committed before pushing so the push includes them.
        /// </summary>
        private void pushButton_Click(object sender, EventArgs e)
        {
            SaveAndCommit();
            Push();
        }

        /// <summary>
        /// If stored credentials for the selected remote's URL are missing or blank, asks for a
        /// login. It checks the entered credentials by listing the remote's references, then stores
        /// and saves them. Any failure shows the login form again until the check succeeds or the
        /// user cancels.
        /// </summary>
        private void LoginIfNeeded()
        {
            using (var repository = new Repository(gitRepositoryPath))
            {
                Remote remote = GetCurrentRemote(repository);
                var credentials = GitSettings.Default.GetCredentials(remote.Url);

                if (credentials == null || (string.IsNullOrWhiteSpace(credentials.UserName) || string.IsNullOrWhiteSpace(credentials.Password)))
                {
                    using (LoginForm form = new LoginForm())
                    {
                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            try
                            {
                                using (var newRepository = new Repository(gitRepositoryPath))
                                {
                                    Remote newRemote = GetCurrentRemote(newRepository);
                                    // The reference list is used only as a connection test; the
                                    // result is discarded.
                                    IEnumerable<Reference> refs = newRepository.Network.ListReferences(newRemote,
                                        (_url, _user, _cred) => new UsernamePasswordCredentials { Username = form.UserName, Password = form.Password });
                                }
                                GitSettings.Default.AddCredentials(new GitCredentials { Url = remote.Url, UserName = form.UserName, Password = form.Password });
                                GitSettings.Default.Save();
                            }
                            catch
                            {
                                LoginIfNeeded();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pushes HEAD's full reference name, for example "refs/heads/master", to the same name on
        /// the remote selected in the combo box.
        /// </summary>
        private void Push()
        {
            try
            {
                LoginIfNeeded();

                using (var repository = new Repository(gitRepositoryPath))
                {                    
                    Remote remote = GetCurrentRemote(repository);
                    var options = new PushOptions();
                    options.CredentialsProvider = GetCredentialsProvider();

                    string branchName = repository.Head.CanonicalName;
                    repository.Network.Push(remote, branchName, options);
                }
            }
            catch (NonFastForwardException e)
            {
                using (ErrorForm f = new ErrorForm(e, "", null, true))
                {
                    f.ShowDialog(this);
                }
            }
            catch (LibGit2SharpException e)
            {
                using (ErrorForm f = new ErrorForm(e, "", null, true))
                {
                    f.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Fills the detail box with "SHA-1: " and the commit id, a blank line, then the full
        /// commit message.
        /// </summary>
        private void LogGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (logGrid.CurrentRow != null)
            {
                StringBuilder sb = new StringBuilder();
                LogEntry entry = (LogEntry)logGrid.CurrentRow.Tag;

                if (entry != null)
                {
                    string id = entry.Commit.Sha;

                    sb.Append("SHA-1: ");
                    sb.AppendLine(id);
                    sb.AppendLine();
                    sb.AppendLine(entry.Commit.Message);

                    messageTextBox.Text = sb.ToString();
                }
            }
        }

        /// <summary>
        /// Asks for a branch and, if it exists, runs SaveAndCommit. It switches only when no commit
        /// was made; if a commit was created, it returns without switching. Switching closes the
        /// project, checks out the branch and reloads the project from disk.
        /// </summary>
        private void ChangeBranchButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new BranchChoiceForm(gitRepositoryPath))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    string branchName = dialog.SelectedBranch;

                    using (var repository = new Repository(gitRepositoryPath))
                    {
                        Branch branch = repository.Branches[branchName];

                        if (branch != null)
                        {
                            if (SaveAndCommit()) return;

                            MainForm.Project.Dispose();
                            MainForm.CloseAllTabs();

                            LibGit2Sharp.Commands.Checkout(repository, branch);

                            var project = ProjectHelper.LoadProject(MainForm.Project.Filename.ToString(), false, false, false, true, true);
                            MainForm.SetProject(project);
                        }

                        activeBranchLabel.Text = branch.FriendlyName;
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point that re-runs BindData after a save, so a project first saved to a
        /// file path picks up its repository state.
        /// </summary>
        public void NotifyProjectSave()
        {
            BindData();
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer sets FixedRows and FixedColumns to 1 here, which InitializeGrid's blank
        /// column and SearchInLog's start index depend on. It also wires the picker handlers that
        /// the constructor's date setup triggers.
        /// </summary>
        private void InitializeComponent()
        {
            this.logGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.searchTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.fromLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.messageTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.branchesLabel = new System.Windows.Forms.Label();
            this.activeBranchLabel = new System.Windows.Forms.Label();
            this.changeBranchButton = new System.Windows.Forms.Button();
            this.panel = new GarreTix.Controls.StyledPanel.StyledPanel();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // logGrid
            // 
            this.logGrid.AllowAddNewRow = false;
            this.logGrid.AllowColumnDrag = false;
            this.logGrid.AllowDeleteRow = false;
            this.logGrid.AllowEditing = true;
            this.logGrid.AllowMultiSelect = false;
            this.logGrid.AllowPasteRows = true;
            this.logGrid.AllowRowDrag = false;
            this.logGrid.AllowRowResizing = false;
            this.logGrid.AllowSort = true;
            this.logGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.logGrid.AutoScrollAreaSize = 20;
            this.logGrid.BackColor = System.Drawing.SystemColors.Window;
            this.logGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.logGrid.CheckOnlyOnExactClick = false;
            this.logGrid.ColumnAutoSize = false;
            this.logGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.logGrid.DefaultRowHeight = 25;
            this.logGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditOnDoubleclick;
            this.logGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.logGrid.ExtendLastColumn = false;
            this.logGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.logGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.logGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
            this.logGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.logGrid.FixedColumns = 1;
            this.logGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.logGrid.FixedRows = 1;
            this.logGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.logGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.logGrid.Location = new System.Drawing.Point(3, 61);
            this.logGrid.Name = "logGrid";
            this.logGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.logGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.logGrid.OffsetOnlyTreeColumn = false;
            this.logGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.logGrid.ShowColumnLines = true;
            this.logGrid.ShowRowLines = true;
            this.logGrid.Size = new System.Drawing.Size(535, 249);
            this.logGrid.SymbolColor = System.Drawing.Color.Black;
            this.logGrid.TabIndex = 1;
            this.logGrid.VerticalTextInColumns = false;
            this.logGrid.SelectionChanged += new System.EventHandler(this.LogGrid_SelectionChanged);
            // 
            // searchTextBox
            // 
            this.searchTextBox.AcceptsReturn = false;
            this.searchTextBox.AcceptsTab = false;
            this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.searchTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.searchTextBox.AutoHeight = true;
            this.searchTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.searchTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.searchTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.searchTextBox.Location = new System.Drawing.Point(320, 32);
            this.searchTextBox.MaxLength = 32767;
            this.searchTextBox.Modified = false;
            this.searchTextBox.Multiline = false;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.PasswordChar = '\0';
            this.searchTextBox.ReadOnly = false;
            this.searchTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.searchTextBox.SelectedText = "";
            this.searchTextBox.SelectionLength = 0;
            this.searchTextBox.SelectionStart = 0;
            this.searchTextBox.ShowBorder = true;
            this.searchTextBox.Size = new System.Drawing.Size(218, 22);
            this.searchTextBox.TabIndex = 2;
            this.searchTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.searchTextBox.UseDefaultTheme = true;
            this.searchTextBox.UseSystemPasswordChar = false;
            this.searchTextBox.UseSystemTheme = true;
            this.searchTextBox.WaterMarkText = "";
            this.searchTextBox.WordWrap = true;
            this.searchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(52, 32);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(108, 23);
            this.fromDateTimePicker.TabIndex = 3;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.FromDateTimePicker_ValueChanged);
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point(206, 32);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(108, 23);
            this.toDateTimePicker.TabIndex = 4;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.ToDateTimePicker_ValueChanged);
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Location = new System.Drawing.Point(2, 35);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(49, 15);
            this.fromLabel.TabIndex = 5;
            this.fromLabel.Text = "##From";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(166, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "##To";
            // 
            // messageTextBox
            // 
            this.messageTextBox.AcceptsReturn = false;
            this.messageTextBox.AcceptsTab = false;
            this.messageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
            this.messageTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.None;
            this.messageTextBox.AutoHeight = true;
            this.messageTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.messageTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.messageTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.messageTextBox.Location = new System.Drawing.Point(3, 316);
            this.messageTextBox.MaxLength = 32767;
            this.messageTextBox.Modified = false;
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.PasswordChar = '\0';
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.messageTextBox.SelectedText = "";
            this.messageTextBox.SelectionLength = 0;
            this.messageTextBox.SelectionStart = 0;
            this.messageTextBox.ShowBorder = true;
            this.messageTextBox.Size = new System.Drawing.Size(535, 77);
            this.messageTextBox.TabIndex = 7;
            this.messageTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.messageTextBox.UseDefaultTheme = true;
            this.messageTextBox.UseSystemPasswordChar = false;
            this.messageTextBox.UseSystemTheme = true;
            this.messageTextBox.WaterMarkText = "";
            this.messageTextBox.WordWrap = true;
            // 
            // branchesLabel
            // 
            this.branchesLabel.AutoSize = true;
            this.branchesLabel.Location = new System.Drawing.Point(3, 7);
            this.branchesLabel.Name = "branchesLabel";
            this.branchesLabel.Size = new System.Drawing.Size(91, 15);
            this.branchesLabel.TabIndex = 8;
            this.branchesLabel.Text = "##ActiveBranch";
            // 
            // activeBranchLabel
            // 
            this.activeBranchLabel.AutoSize = true;
            this.activeBranchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.activeBranchLabel.Location = new System.Drawing.Point(107, 7);
            this.activeBranchLabel.Name = "activeBranchLabel";
            this.activeBranchLabel.Size = new System.Drawing.Size(44, 13);
            this.activeBranchLabel.TabIndex = 9;
            this.activeBranchLabel.Text = "master";
            // 
            // changeBranchButton
            // 
            this.changeBranchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.changeBranchButton.Location = new System.Drawing.Point(448, 3);
            this.changeBranchButton.Name = "changeBranchButton";
            this.changeBranchButton.Size = new System.Drawing.Size(90, 23);
            this.changeBranchButton.TabIndex = 10;
            this.changeBranchButton.Text = "##Change";
            this.changeBranchButton.UseVisualStyleBackColor = true;
            this.changeBranchButton.Click += new System.EventHandler(this.ChangeBranchButton_Click);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.changeBranchButton);
            this.panel.Controls.Add(this.activeBranchLabel);
            this.panel.Controls.Add(this.branchesLabel);
            this.panel.Controls.Add(this.messageTextBox);
            this.panel.Controls.Add(this.label2);
            this.panel.Controls.Add(this.fromLabel);
            this.panel.Controls.Add(this.toDateTimePicker);
            this.panel.Controls.Add(this.fromDateTimePicker);
            this.panel.Controls.Add(this.searchTextBox);
            this.panel.Controls.Add(this.logGrid);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(541, 396);
            this.panel.TabIndex = 12;
            this.panel.Text = "styledPanel1";
            // 
            // GitSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel);
            this.Name = "GitSidebar";
            this.Size = new System.Drawing.Size(541, 396);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
