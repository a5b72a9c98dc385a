/*
 * Lists a hierarchical repository in one grid and keeps the browsing position as a list of path
 * segments. Every navigation action (opening a solution or folder, going up, typing a path,
 * picking Root or Trash) first changes currentPathParts and then calls UpdateView. UpdateView
 * joins the segments into a "/" path, shows the toolbar buttons that fit that level and picks one
 * source to rebind: solutions at the empty path, deleted items at "Trash", and folders, projects
 * and files elsewhere. Each grid row keeps its source object in Tag, and the Selected* properties
 * and commands read it back from the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.GarreTixServiceReference;
using ElleRen.Core.Client;

namespace EvnoRio.Gui.Forms.Repository
{
    public partial class RepositoryBrowserControl : UserControl, ILocalizable
    {        
        /// <summary>
        /// The solution icon reuses the folder image, so solutions and folders look alike in the
        /// grid.
        /// </summary>
        private Image projectIcon = Properties.Resources.Project;
        private Image folderIcon = Properties.Resources.Folder;
        private Image solutionIcon = Properties.Resources.Folder;

        GridColumn nameColumn;
        GridColumn creationDateColumn;
        GridColumn creationUserColumn;
        GridColumn changeDateColumn;
        GridColumn iconColumn;
        GridColumn infoColumn;

        SpecializedLocalizer localizer;

        /// <summary>
        /// Navigation path split into segments; GetCurrentPath joins them with "/", so ["Sol",
        /// "Sub"] gives "Sol/Sub", and an empty list means the root solution list.
        /// </summary>
        List<string> currentPathParts = new List<string>();

        public RepositoryBrowserControl()
        {
            InitializeComponent();
            // ApplyLocalization must run before InitializeGrid, because the column captions are
            // read from the localizer field it assigns.
            ApplyLocalization();
            InitializeGrid();            
            toolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            contextMenuStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
        }

        private void InitializeGrid()
        {
            repositoryGrid.ClearColumns();
            // Column order here must match the six-value arrays built in the Bind methods: icon,
            // name, user, creation date, change date, info.
            repositoryGrid.Data.FixedColumns = 0;
            repositoryGrid.DefaultRowHeight = 30;

            iconColumn = new GridColumn(repositoryGrid.Data, "Icon", "");
            iconColumn.IsEditable = false;
            iconColumn.BasicWidth = 30;
            repositoryGrid.AddColumn(iconColumn);

            nameColumn = new GridColumn(repositoryGrid.Data, "Name", localizer.Get("Name", true));
            // Name is the only editable column, which renameToolStripMenuItem_Click relies on when
            // it starts editing.
            nameColumn.IsEditable = true;
            nameColumn.EditorType = ValueEditorType.TextBox;            
            nameColumn.BasicWidth = 200;
            repositoryGrid.AddColumn(nameColumn);               

            creationUserColumn = new GridColumn(repositoryGrid.Data, "CreationUser", localizer.Get("CreationUser", true));
            creationUserColumn.IsEditable = false;            
            repositoryGrid.AddColumn(creationUserColumn);
            
            creationDateColumn = new GridColumn(repositoryGrid.Data, "CreationDate", localizer.Get("CreationDate", true));
            creationDateColumn.IsEditable = false;
            repositoryGrid.AddColumn(creationDateColumn);

            changeDateColumn = new GridColumn(repositoryGrid.Data, "ChangeDate", localizer.Get("ChangeDate", true));
            changeDateColumn.IsEditable = false;            
            repositoryGrid.AddColumn(changeDateColumn);

            infoColumn = new GridColumn(repositoryGrid.Data, "Info", localizer.Get("Info", true));
            infoColumn.IsEditable = false;
            repositoryGrid.AddColumn(infoColumn);
        }

        public event SolutionEventHandler SolutionOpen;
        public delegate void SolutionEventHandler(object sender, SolutionEventArgs e);

        /// <summary>
        /// The path is reset to the solution's root folder name as its single segment, so that name
        /// becomes the first segment of every later path inside the solution.
        /// </summary>
        internal virtual void OnSolutionOpen(SolutionEventArgs e)
        {
            string solutionFolderName = e.Solution.RootFolderName;
            currentPathParts.Clear();
            currentPathParts.Add(solutionFolderName);
            // The view is rebound before subscribers run, so a SolutionOpen handler already sees
            // the new GetCurrentPath.
            UpdateView();            
            SolutionOpen?.Invoke(this, e);
        }

        public event FolderEventHandler FolderOpen;
        public delegate void FolderEventHandler(object sender, FolderEventArgs e);

        /// <summary>
        /// Appends one segment to the current path, so opening "B" while at "A" leads to "A/B";
        /// subscribers are raised after the grid has been rebound.
        /// </summary>
        internal virtual void OnFolderOpen(FolderEventArgs e)
        {
            string folderName = e.Folder.Name;
            currentPathParts.Add(folderName);
            UpdateView();            
            FolderOpen?.Invoke(this, e);
        }

        public event EventHandler ItemSelected;

        internal virtual void OnItemSelected(EventArgs e)
        {
            ItemSelected?.Invoke(this, e);
        }

        public event EventHandler ChoiceConfirmed;

        internal virtual void OnChoiceConfirmed(EventArgs e)
        {
            ChoiceConfirmed?.Invoke(this, e);
        }

        /// <summary>
        /// Hidden from designer serialization, so the client is only ever assigned from code at run
        /// time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ElleRen.Core.Client.GarreTixClient Client
        {
            get
            {
                return this.client;
            }
            set
            {
                this.client = value;
            }
        }

        /// <summary>
        /// Each Selected* getter returns null when there is no current row or when the row's Tag
        /// holds a different kind of object.
        /// </summary>
        public ElleRen.Core.Client.ListedProject SelectedProject
        {
            get
            {
                return repositoryGrid.CurrentRow?.Tag as ListedProject;
            }
        }

        public ElleRen.Core.Client.ListedFile SelectedFile
        {
            get
            {
                return repositoryGrid.CurrentRow?.Tag as ListedFile;
            }
        }

        public ElleRen.Core.Client.ListedFolder SelectedFolder 
        {
            get
            {
                return repositoryGrid.CurrentRow?.Tag as ListedFolder;
            }
        }

        public IListedRepositoryItem SelectedItem
        {
            get
            {
                return repositoryGrid.CurrentRow?.Tag as IListedRepositoryItem;
            }
        }

        public SolutionDefinition SelectedSolution
        {
            get
            {
                return repositoryGrid.CurrentRow?.Tag as SolutionDefinition;
            }
        }

        /// <summary>
        /// Unlike BindFolders, this overload neither applies Filter nor resolves user ids through
        /// GetUser.
        /// </summary>
        public void BindProjects(ListedProject[] projects)
        {
            repositoryGrid.ClearNonFixedRows();
            foreach (ListedProject project in projects)
            {
                object[] values = new object[]{projectIcon, project.Name, project.CreationUser, project.CreationDate, project.ChangeDate, GetInfo(project)};
                GridRow row = repositoryGrid.AddRow(values);
                row.Tag = project;
            }
        }

        private string GetInfo(ListedProject project)
        {
            // With ActiveUsers null the count part is an empty string, so only the localized
            // suffix is shown.
            return ((project.ActiveUsers?.Length)).ToString() + localizer.Get("ActiveUsers", true);
        }

        /// <summary>
        /// Adds folders first, then projects, then files; UpdateView re-sorts afterwards. Folders
        /// are listed whatever Filter holds; projects and files only when Filter is null or empty
        /// or their name matches it as a wildcard pattern.
        /// </summary>
        internal void BindFolders(ListedFolder[] folders, ListedProject[] projects, ListedFile[] files)
        {
            // BeginUpdate and EndUpdate bracket the clear and the row additions so the grid is
            // refreshed once for the whole batch.
            repositoryGrid.BeginUpdate();
            repositoryGrid.ClearNonFixedRows();
            foreach (ListedFolder folder in folders)
            {
                object[] values = new object[] { folderIcon, folder.Name, GetUser(folder.CreationUser), folder.CreationDate, folder.ChangeDate , "" };
                GridRow row = repositoryGrid.AddRow(values);
                row.Tag = folder;
            }
            foreach (ListedProject project in projects)
            {
                if (string.IsNullOrEmpty(Filter) || StringUtils.CheckWildcardPattern(project.Name, Filter))
                {
                    object[] values = new object[] { projectIcon, project.Name, GetUser(project.CreationUser), project.CreationDate, project.ChangeDate, GetInfo(project) };
                    GridRow row = repositoryGrid.AddRow(values);
                    row.Tag = project;
                }
            }
            foreach (ListedFile file in files)
            {
                if (string.IsNullOrEmpty(Filter) || StringUtils.CheckWildcardPattern(file.Name, Filter))
                {
                    object[] values = new object[] { projectIcon, file.Name, GetUser(file.CreationUser), file.CreationDate, file.ChangeDate, "" };
                    GridRow row = repositoryGrid.AddRow(values);
                    row.Tag = file;
                }
            }
            repositoryGrid.EndUpdate();
        }

        public void BindSolutions(SolutionDefinition[] solutions)
        {
            repositoryGrid.BeginUpdate();
            repositoryGrid.ClearNonFixedRows();
            if (solutions != null)
            {
                foreach (SolutionDefinition solution in solutions)
                {
                    object[] values = new object[] { solutionIcon, solution.Name, GetUser(solution.CreationUser), solution.CreationDate, solution.ChangeDate, "" };
                    GridRow row = repositoryGrid.AddRow(values);
                    row.Tag = solution;
                }
            }
            repositoryGrid.EndUpdate();
        }

        /// <summary>
        /// Dereferences client, so Client has to be assigned before any listing below the root is
        /// bound.
        /// </summary>
        private string GetUser(string userId)
        {
            return client.GetUserName(userId);
        }

        private void repositoryGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double clicks on the fixed header row are ignored.
            if (repositoryGrid.CurrentRowIndex < repositoryGrid.FixedRows)
            {
                return;
            }
            // Solutions and folders are navigated into; only files and projects raise
            // ChoiceConfirmed.
            if (OpenSelectedFolder())
            {
                return;
            }
            object selectedItem = repositoryGrid.CurrentRow?.Tag;
            if (selectedItem is ListedFile)
            {
                OnChoiceConfirmed(EventArgs.Empty);
            }
            if (selectedItem is ListedProject)
            {
                OnChoiceConfirmed(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A null or empty value disables filtering; otherwise it is a wildcard pattern for project
        /// and file names.
        /// </summary>
        public string Filter { get; internal set; }
        private GarreTixClient client;

        /// <summary>
        /// Chooses the bound source from the path alone: no segments lists solutions, the exact
        /// path "Trash" lists deleted items, and any other path lists its folders, projects and
        /// files. The same checks decide that New Solution shows only at the root, New Folder only
        /// below it, and Restore replaces Delete only in the trash.
        /// </summary>
        public void UpdateView()
        {
            string currentPath = GetCurrentPath();

            bool inTrash = currentPath == "Trash";
            newSolutionToolStripButton.Visible = string.IsNullOrEmpty(currentPath);
            newFolderToolStripButton.Visible = !string.IsNullOrEmpty(currentPath);
            deleteToolStripButton.Visible = !inTrash;
            restoreToolStripButton.Visible = inTrash;
            pathTextBox.Text = GetCurrentPath();

            if (currentPathParts.Count == 0)
            {
                BindSolutions();
            }
            else
            {
                if (inTrash)
                {
                    BindDeletedItems();
                }
                else
                {
                    BindFolders();
                }
            }
            // Rebinding adds rows in insertion order, so the column and direction the grid is
            // already sorted by are applied again.
            repositoryGrid.OrderByColumn(repositoryGrid.OrderedByColumn, repositoryGrid.OrderedAscending);
        }

        /// <summary>
        /// Each of the three listings uses the joined current path as the parent location.
        /// </summary>
        private void BindFolders()
        {
            string currentPath = GetCurrentPath();
            ListedFolder[] folders = client.ListFolders(currentPath, null);
            ListedProject[] projects = client.ListProjects(currentPath, null);
            ListedFile[] files = client.ListFiles(currentPath, null, false);
            BindFolders(folders, projects, files);
        }

        private void BindSolutions()
        {
            try
            {
                // With no client yet, nothing is listed and the grid keeps whatever rows it had.
                if (client == null)
                {
                    return;
                }
                SolutionDefinition[] solutions = client.ListSolutions();                
                BindSolutions(solutions);
            }
            catch (NotAllowedActionException)
            {
                Localizer.Instance.ShowLocalizedMessageBox("SolutionListingNotAllowed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void BindDeletedItems()
        {
            List<object> deletedItems = client.ListDeletedItems();
            BindDeletedItems(deletedItems);            
        }

        /// <summary>
        /// Rows carry no icon, and the user column shows CreationUser as stored, without GetUser.
        /// Objects that are neither IListedRepositoryItem nor SolutionDefinition are skipped; the
        /// two Tag kinds are the ones restoreToolStripButton_Click tells apart.
        /// </summary>
        private void BindDeletedItems(List<object> deletedItems)
        {
            repositoryGrid.BeginUpdate();
            repositoryGrid.ClearNonFixedRows();
            foreach (object o in deletedItems)
            {
                if (o is IListedRepositoryItem)
                {
                    IListedRepositoryItem project = (IListedRepositoryItem)o;
                    object[] values = new object[] { null, project.Name, project.CreationUser, project.CreationDate, project.ChangeDate, "" };
                    GridRow row = repositoryGrid.AddRow(values);
                    row.Tag = project;
                }
                else if (o is SolutionDefinition)
                {
                    SolutionDefinition solution = (SolutionDefinition)o;
                    object[] values = new object[] { null, solution.Name, solution.CreationUser, solution.CreationDate, solution.ChangeDate, "" };
                    GridRow row = repositoryGrid.AddRow(values);
                    row.Tag = solution;
                }
            }
            repositoryGrid.EndUpdate();
        }
        private void newSolutionToolStripButton_Click(object sender, EventArgs e)
        {
            string name = InputForm.ShowLocalizedInputBox(this, "NewSolution", "Name");
            // A null result from the input box skips creation and leaves the view as it was.
            if (name != null)
            {
                client.AddSolution(name, "");
                UpdateView();
            }
        }

        private void newFolderToolStripButton_Click(object sender, EventArgs e)
        {
            CreateNewFolder();
        }

        /// <summary>
        /// The new folder is created under the current path; the toolbar button for it is visible
        /// only below the root.
        /// </summary>
        private void CreateNewFolder()
        {
            string name = InputForm.ShowLocalizedInputBox(this, "NewFolder", "Name");
            if (name != null)
            {
                client.AddFolder(GetCurrentPath(), name, "");
                UpdateView();
            }
        }

        private void goUpToolStripButton_Click(object sender, EventArgs e)
        {

        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            DeleteSelectedItem();
        }

        /// <summary>
        /// Each confirmed delete targets the current path as parent. The view is rebound afterwards
        /// whether or not the user said Yes.
        /// </summary>
        private void DeleteSelectedItem()
        {
            string currentPath = GetCurrentPath();

            if (SelectedSolution != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteSolutionFromServerRepository", SelectedSolution.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    client.DeleteSolution(SelectedSolution.Id, false);
                }
            }
            if (SelectedProject != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteProjectFromServerRepository", SelectedProject.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    client.DeleteProject(currentPath, SelectedProject.Id, false);
                }
            }
            if (SelectedFolder != null)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteFolderFromServerRepository", SelectedFolder.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    client.RemoveFolder(currentPath, SelectedFolder.Id, false);
                }
            }
            UpdateView();
        }

        public string GetCurrentPath()
        {
            return String.Join("/", currentPathParts);
        }

        private void propertiesToolStripButton_Click(object sender, EventArgs e)
        {
            ShowProperties();
        }

        /// <summary>
        /// The grid is reloaded only when the dialog closes with OK, so changes made there show up
        /// in the list.
        /// </summary>
        private void ShowProperties()
        {
            if (SelectedItem != null)
            {
                using (RepositoryItemPropertiesForm propertiesForm = new RepositoryItemPropertiesForm(this.client, this.SelectedItem))
                {
                    if (propertiesForm.ShowDialog() == DialogResult.OK)
                    {
                        UpdateView();
                    }
                }
            }
        }

        public string LocalizedFormName
        {
            get { return "RepositoryBrowserControl"; }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // The context menu strip is never added to Controls, so it is localized by its own
            // call after the control tree.
            this.localizer =  Localizer.Instance.GetLocalizer(this);
            this.localizer.AutoLocalizeControl(this);
            this.localizer.LocalizeToolStrip(contextMenuStrip);
            return this.localizer;
        }

        private void pathTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Go();
            }
        }

        private void Go()
        {
            NavigateTo(pathTextBox.Text);
        }

        /// <summary>
        /// Empty segments are dropped, so "/A//B/" gives ["A", "B"] and "" returns to the solution
        /// list. A null path throws, because Split is called on it directly.
        /// </summary>
        public void NavigateTo(string path)
        {
            this.currentPathParts = path.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            UpdateView();
        }

        private void goButton_Click(object sender, EventArgs e)
        {
            Go();
        }

        private void rootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NavigateTo("");
        }

        private void trashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Trash is an ordinary one-segment path; UpdateView recognizes it by comparing the
            // joined path with "Trash".
            NavigateTo("Trash");
        }

        /// <summary>
        /// Drops the last segment; at the root there is nothing to remove and nothing is reloaded.
        /// Going up from "Trash" returns to the root.
        /// </summary>
        private void goUpToolStripButton_ButtonClick(object sender, EventArgs e)
        {
            if (currentPathParts.Count > 0)
            {
                currentPathParts.RemoveAt(currentPathParts.Count - 1);
                UpdateView();
            }
        }

        private void restoreToolStripButton_Click(object sender, EventArgs e)
        {
            // Repository items are checked before solutions, matching the two row kinds
            // BindDeletedItems adds.
            if (SelectedItem != null)
            {
                client.RestoreDeletedItem(SelectedItem.Id);
            }
            else if (SelectedSolution != null)
            {
                client.RestoreDeletedSolution(SelectedSolution.Id);
            }
            UpdateView();
        }

        /// <summary>
        /// Each change of the current row is forwarded as ItemSelected, with no data; handlers read
        /// the Selected* properties.
        /// </summary>
        private void repositoryGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            OnItemSelected(EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when the current row is a solution or a folder and it was opened, which
        /// changes the path and rebinds the grid; for any other row, or none, nothing changes and
        /// false is returned.
        /// </summary>
        public bool OpenSelectedFolder()
        {
            Object selectedItem = repositoryGrid.CurrentRow?.Tag;
            SolutionDefinition solution = selectedItem as SolutionDefinition;
            if (solution != null)
            {
                OnSolutionOpen(new SolutionEventArgs(solution));
                return true;
            }
            ListedFolder folder = selectedItem as ListedFolder;
            if (folder != null)
            {
                OnFolderOpen(new FolderEventArgs(folder));
                return true;
            }
            return false;
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current cell is first moved to the Name column so that editing starts there and
            // not in whichever column was current.
            repositoryGrid.CurrentColumnIndex = nameColumn.Index;
            repositoryGrid.BeginEditing();
        }

        private void unlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only project rows can be unlocked; for any other row the id is null and nothing is
            // sent.
            string id = this.SelectedProject?.Id;
            if (id != null)
            {
                client.UnlockProject(id);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedItem();
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowProperties();
        }

        private void newFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewFolder();
        }

        private void repositoryGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the click position, which is given in grid coordinates, so the
                // grid is passed as the reference control.
                contextMenuStrip.Show(repositoryGrid, e.Location);
            }
        }
    }
}
