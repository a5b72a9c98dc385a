/*
 * Shows a project's user stories as a tree in an editable grid, with a text filter and a sprint
 * filter. Each activation rebuilds everything: the sprint combo is reset, the columns are
 * recreated, and stories are read from the project sorted by descending priority. Root stories are
 * then added with each one's descendants depth-first beneath it. Cell edits, additions and
 * deletions go through commands executed on the project. Rows are mapped back to stories through
 * the hidden Item column. Filtering reads values back from grid cells, so it depends on the column
 * fields that InitializeGrid assigns on every rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands.UserStories;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Diagramming.Tools.UserStoryMap;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UserStories;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Properties;
using ElleRen.Printing.Tables;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Forms.ElementGrids {
    using Resources = ElleRen.Resources.Properties.Resources;

    public class UserStoriesForm : MainFormChild, IThumbnailForm {
        /// <summary>
        /// First entry of the sprint combo. Because it is a string rather than a Sprint,
        /// ApplyNameFilter reads it as no sprint restriction.
        /// </summary>
        private string allSprints = "(All Sprints)";

        private IContainer components = null;

        #region Toolbar

        private BetterToolbar mainToolbar;
        private Item findLabel;
        private TextBoxItem filterTextBox;
        private Item sprintLabel;
        private ComboBoxItem sprintComboBox;
        private Item addUserStoryButton;
        private Item higherPriorityButton;
        private Item lowerPriorityButton;
        private Item refreshButton;
        private Item exportButton;
        private Item printButton;

        private Project project;

        #endregion

        private GridColumn precisePriorityColumn;
        private GridColumn idColumn;
        private GridColumn nameColumn;
        private GridColumn customIDColumn;
        private GridColumn goalColumn;
        private GridColumn userTypeColumn;
        private GridColumn reasonColumn;
        private GridColumn epicColumn;
        private GridColumn sprintColumn;
        private GridColumn estimatedTimeColumn;
        private GridColumn itemColumn;
        private ICommonToolSettings settings;
        private FastGrid grid;
        /// <summary>
        /// Translucent red background for rows whose story is not used on any diagram; BindData
        /// recreates it on every rebuild.
        /// </summary>
        private GridStyle unusedStyle;

        #region Context menu

        private BetterContextMenu contextMenu;
        private Item deleteMenuItem;
        private Item openDefinitionMenuItem;

        #endregion

        public override string LocalizedFormName => "UserStoriesForm";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project {
            get { return project; }
            set { project = value; }
        }

        /// <summary>
        /// The grid exists once InitializeComponent returns; the toolbar is built only after
        /// settings and project are stored.
        /// </summary>
        public UserStoriesForm(MainForm mainForm, Project project, ICommonToolSettings settings)
            : base(mainForm) {
            InitializeComponent();
            InitializeContextMenu();
            this.settings = settings;
            this.project = project;
            InitializeToolbar();
        }

        private void InitializeContextMenu() {
            contextMenu = new BetterContextMenu();
            contextMenu.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            contextMenu.Localizer = Localizer.Instance.GetLocalizer(this);
            deleteMenuItem = contextMenu.AddItem("Delete", deleteMenuItem_Click);
            contextMenu.AddItem(new SeparatorItem());
            openDefinitionMenuItem = contextMenu.AddItem("Definition", openDefinitionMenuItem_Click);
        }

        private void InitializeToolbar() {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            Controls.Add(mainToolbar);
            findLabel = mainToolbar.AddIcon(SvgIcon.FromBytes(Resources.Search1));
            filterTextBox = mainToolbar.AddTextBox(FilterTextBox_TextChanged, 120);
            sprintLabel = mainToolbar.AddLabel("Sprint");
            sprintComboBox = mainToolbar.AddComboBox(GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle.List, SprintComboBox_SelectedIndexChanged, null, 120);
            mainToolbar.AddSeparator();
            addUserStoryButton = mainToolbar.AddButton("AddUserStory", SvgIcon.FromBytes(Resources.Add1), AddUserStoryButton_Click);
            mainToolbar.AddSeparator();
            refreshButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.RefreshWide), RefreshButton_Click);
            mainToolbar.AddSeparator();
            exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Export1), ExportButton_Click);
            printButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Print1), PrintButton_Click);
        }

        #region Event handlers

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Reloads the same resource icon that InitializeComponent assigns.
            this.Icon = (Icon) new ComponentResourceManager(GetType()).GetObject("$this.Icon");
        }

        public override SpecializedLocalizer ApplyLocalization() {
            SpecializedLocalizer localizer = base.ApplyLocalization();
            // Only the stored text changes here; the combo shows it after the next BindComboBoxes
            // call.
            allSprints = localizer.Get("AllSprints", true);
            return localizer;
        }

        #endregion

        /// <summary>
        /// When the feature is unavailable, the form is disabled and Close is queued with
        /// BeginInvoke so it runs after this activation handler returns. Otherwise the whole grid
        /// is rebuilt on every activation, so changes made elsewhere appear when the user returns.
        /// </summary>
        protected override void OnActivated(EventArgs e) {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.UserStories)) {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
            } else {
                BindData();
            }
        }

        private void CloseIt() {
            Close();
        }

        #region Initialize grid

        /// <summary>
        /// Clears the grid and recreates the header row and columns. Column order must match the
        /// value order in the AddRow call in AddUserStories: blank, ID, priority, name, custom ID,
        /// user type, goal, reason, epic, sprint, estimate, item, which is 12 in both places.
        /// </summary>
        private void InitializeGrid() {
            SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");
            grid.FixedColumns = 1;
            grid.FixedRows = 1;
            grid.DefaultRowHeight = 40;
            grid.Clear();
            // This header row sits at index 0, which is why ApplyNameFilter starts at row 1.
            GridRow frow = grid.AddRow(false);
            frow.BasicHeight = 20;
            grid.AddColumn("", "", 20);
            idColumn = new GridColumn(grid.Data, "ID", "ID", false);
            grid.AddColumn(idColumn);
            precisePriorityColumn = grid.AddColumn("PrecisePriority", localizer.Get("PrecisePriorityColumn", true), 50);
            precisePriorityColumn.EditorType = ValueEditorType.Text;
            precisePriorityColumn.Visible = false;
            nameColumn = grid.AddColumn("Name", localizer.Get("NameColumn", true));
            nameColumn.ShowTree = true;
            nameColumn.IsEditable = true;
            customIDColumn = grid.AddColumn("CID", localizer.Get("IDColumn", true), 50);
            customIDColumn.IsEditable = true;
            userTypeColumn = grid.AddColumn("UserType", localizer.Get("UserTypeColumn", true), 80);
            userTypeColumn.EditorType = ValueEditorType.CustomCheckedComboBox;
            // The candidates are actors, but AddUserStories can also put a plain string here, and
            // Grid_CellEdited accepts either kind.
            userTypeColumn.Items.AddRange(project.GetElements(true, true, true, x => x is UmlActor));
            userTypeColumn.IsEditable = true;
            goalColumn = grid.AddColumn("Goal", localizer.Get("GoalColumn", true), 250);
            goalColumn.EditorType = ValueEditorType.Text;
            goalColumn.IsEditable = true;
            reasonColumn = grid.AddColumn("Reason", localizer.Get("ReasonColumn", true));
            reasonColumn.IsEditable = true;
            epicColumn = grid.AddColumn("Epic", localizer.Get("EpicColumn", true));
            epicColumn.EditorType = ValueEditorType.CustomCheckedComboBox;
            // Only stories whose Type is Epic are offered as epics.
            epicColumn.Items.AddRange(project.GetElements(true, true, true, x => x is UserStory && ((UserStory)x).Type == UserStoryType.Epic));
            epicColumn.IsEditable = true;
            sprintColumn = grid.AddColumn("Sprint", localizer.Get("SprintColumn", true));
            sprintColumn.EditorType = ValueEditorType.CustomCheckedComboBox;
            sprintColumn.Items.AddRange(project.GetElements(true, true, true, x => x is Sprint).Select(x => (object)x));
            sprintColumn.IsEditable = true;
            estimatedTimeColumn = grid.AddColumn("EstimatedTime", localizer.Get("EstimatedTimeColumn", true));
            estimatedTimeColumn.IsEditable = true;

            // Holds the UserStory object for each row; Grid_CellEdited and GetSelectedUserStory
            // use it to find the story behind the current row.
            itemColumn = new GridColumn(this.grid.Data, "Item", "", false);
            grid.AddColumn(itemColumn);
        }

        #endregion

        /// <summary>
        /// The sprint combo is reset before rows are added, so each rebuild drops the sprint
        /// selection but keeps the filter text. SaveView and RestoreView bracket the rebuild
        /// because the columns and rows are all recreated in between.
        /// </summary>
        private void BindData() {
            BindComboBoxes();

            grid.SaveView();
            grid.BeginUpdate();

            InitializeGrid();

            unusedStyle = new GridStyle();
            unusedStyle.BackgroundColor = Color.FromArgb(40, Color.Red);

            // AddUserStories filters this ordered list at every level, so siblings keep descending
            // priority; for example, priorities 3, 1, 2 appear as 3, 2, 1.
            List<UserStory> userStories = project
                .GetElements(true, true, true)
                .OfType<UserStory>()
                .OrderByDescending(x => x.Priority)
                .ToList();
            // A story is listed only if its Parent is null or reference-equal to a story already
            // listed; a story whose parent is outside this list gets no row.
            IEnumerable<UserStory> rootStories = userStories.Where(x => x.Parent == null);

            AddUserStories(rootStories, userStories, null, null);
            ApplyNameFilter(filterTextBox.Text);
            grid.EndUpdate();
            grid.RestoreView();
        }

        /// <summary>
        /// Adds one row per story, followed immediately by that story's subtree, with parent and
        /// level set so the Name column can draw the tree. For each story it scans the whole list
        /// for children.
        /// </summary>
        private void AddUserStories(IEnumerable<UserStory> stories, List<UserStory> allStories, UserStory parent,
            GridRow parentRow) {
            foreach (UserStory story in stories) {
                // The user-type cell gets the linked actor when one is set, otherwise the
                // free-text UserType. This matches the string-or-actor split that
                // SetUserTypeCommand receives on edit.
                GridRow row = grid.AddRow(
                    "",
                    story.Uid,
                    story.Priority,
                    story.Name,
                    story.CustomID,
                    story.Actor ?? (object)story.UserType,
                    story.Goal,
                    story.Reason,
                    story.Epic,
                    story.Sprint,
                    story.GetEstimatedTimeString(),
                    story);
                row.TreeData = new TreeData();
                List<UserStory> subStories = allStories.Where(x => ReferenceEquals(x.Parent, story)).ToList();
                if (story.Parent != null) {
                    row.TreeData.Parent = parentRow;
                    // Levels count from the root: root 0, child 1, grandchild 2. Child stories
                    // always arrive here with their parent's row.
                    if (row.TreeData.Parent != null) row.TreeData.Level = row.TreeData.Parent.TreeData.Level + 1;
                    row.TreeData.HasChildren = subStories.Count > 0;
                } else {
                    row.TreeData.Level = 0;
                    row.TreeData.HasChildren = subStories.Count > 0;
                }

                // The row style is the only marker of stories that appear on no diagram.
                if (!story.IsUsedOnDiagram) {
                    row.Style = unusedStyle;
                }

                // Recursion passes this row as the parent row, so the children's levels derive
                // from it.
                AddUserStories(subStories, allStories, story, row);
            }
        }

        private void BindComboBoxes() {
            List<IModelElement> sprints = project.GetElements(true, true, true, x => x is Sprint);
            sprintComboBox.ComboBoxItems.Clear();
            sprintComboBox.ComboBoxItems.Add(allSprints);
            sprintComboBox.ComboBoxItems.AddRange(sprints.ToArray());
            // Selecting index 0 chooses the all-sprints entry, so no sprint restriction applies
            // after a rebuild.
            sprintComboBox.SelectedIndex = 0;
        }

        #region Export

        private void ExportButton_Click(object sender, EventArgs e) {
            grid.Save();
        }

        #endregion

        #region Print

        private void PrintButton_Click(object sender, EventArgs e) {
            // The print dialog works on this grid directly and is disposed when it closes.
            using (TablePrintForm tpf = new TablePrintForm(grid)) {
                tpf.ShowDialog(ParentForm);
            }
        }

        #endregion

        private void RefreshButton_Click(object sender, EventArgs e) {
            BindData();
        }

        #region Add user story

        private void AddUserStoryButton_Click(object sender, EventArgs e) {
            AddNewUserStory();
        }

        /// <summary>
        /// The new story is added through AddModelElementsCommand on the project before its
        /// properties dialog opens. The grid is rebuilt when the dialog closes, whatever the dialog
        /// result.
        /// </summary>
        private void AddNewUserStory() {
            UserStory story = UserStoryTool.CreateUserStory(project, settings);
            AddModelElementsCommand addElements =
                new AddModelElementsCommand(Project, new List<IModelElement>() {story});
            Project.Execute(addElements);
            
            using (ItemPropertiesForm dialog = new ItemPropertiesForm(Project, story)) {
                dialog.Owner = this.ParentForm;
                dialog.ShowDialog(this);
                BindData();
            }
        }

        #endregion

        #region Filter

        private void ApplyNameFilter(string nameFilter) {
            // Lowercasing both sides makes the match case-insensitive. An empty filter matches
            // every row, because Contains with an empty string is true, so only the sprint
            // condition can then hide rows.
            nameFilter = nameFilter?.ToLower() ?? "";

            // The all-sprints string yields null here, meaning no sprint restriction.
            Sprint sprint = sprintComboBox.SelectedItem as Sprint;

            // Row 0 is the header row and is skipped.
            for (int i = 1; i < grid.Data.Rows.Count; i++) {
                string itemName = grid.Data.GetCell(nameColumn, i).Value.ToString().ToLower();
                string itemID = grid.Data.GetCell(customIDColumn, i).Value.ToString().ToLower();
                // Goal and reason cells that do not hold a string count as empty text.
                string itemGoal = (grid.Data.GetCell(goalColumn, i).Value as string ?? "").ToLower();
                string itemReason = (grid.Data.GetCell(reasonColumn, i).Value as string ?? "").ToLower();
                Sprint itemSprint = grid.Data.GetCell(sprintColumn, i).Value as Sprint;
                string itemSprintName = "";
                if (itemSprint != null) itemSprintName = itemSprint.ToString().ToLower();
                string itemUser = "";
                // This cell may hold an actor or a plain string; either way its ToString text is
                // searched.
                if (grid.Data.GetCell(userTypeColumn, i).Value != null) itemUser = grid.Data.GetCell(userTypeColumn, i).Value.ToString().ToLower();
                string itemEstimate = grid.Data.GetCell(estimatedTimeColumn, i).Value.ToString().ToLower();
                // A row stays visible when any of the seven texts contains the filter and, if a
                // sprint is selected, its sprint equals that sprint. For example, filter "log"
                // with a story named "Login" in sprint S1 while S2 is selected: the text matches
                // but the row is hidden. Each row is decided on its own, so a child can stay
                // visible under a hidden parent.
                if ((itemName.Contains(nameFilter)
                     || itemID.Contains(nameFilter)
                     || itemGoal.Contains(nameFilter)
                     || itemReason.Contains(nameFilter)
                     || itemSprintName.Contains(nameFilter)
                     || itemUser.Contains(nameFilter)
                     || itemEstimate.Contains(nameFilter))
                    && (sprint == null || itemSprint == sprint)) {
                    grid.Data.Rows[i].Visible = true;
                } else {
                    grid.Data.Rows[i].Visible = false;
                }
            }

            // Recomputes the grid layout after row visibility changes.
            grid.Data.UpdateLayout();
        }

        #endregion

        #region Edit

        /// <summary>
        /// The story comes from the Item cell of the current row, not from the edited cell's own
        /// row. Each column maps to one project command. The grid is not rebuilt afterward, so it
        /// keeps showing the typed value until the next BindData.
        /// </summary>
        private void Grid_CellEdited(object sender, CellEditedEventArgs e) {
            GridCell cell = grid.Data.GetCell("Item", grid.CurrentRowIndex);
            if (cell != null) {
                UserStory story = cell.Value as UserStory;
                if (story != null) {
                    // These column fields are replaced by InitializeGrid on every rebuild, so the
                    // index comparisons use the current columns.
                    if (e.ColumnIndex == nameColumn.Index) {
                        // Change story name.
                        RenameModelElementCommand renameCommand =
                            new RenameModelElementCommand(story, (e.NewValue ?? "").ToString());
                        project.Execute(renameCommand);
                    } else if (e.ColumnIndex == customIDColumn.Index) {
                        SetCustomIDCommand command = new SetCustomIDCommand(story, (e.NewValue ?? "").ToString());
                        project.Execute(command);
                    } else if (e.ColumnIndex == goalColumn.Index) {
                        // Change goal.
                        SetGoalCommand changeGoal = new SetGoalCommand(story, (e.NewValue ?? "").ToString());
                        project.Execute(changeGoal);
                    } else if (e.ColumnIndex == reasonColumn.Index) {
                        // Change reason.
                        SetReasonCommand changeReason = new SetReasonCommand(story, (e.NewValue ?? "").ToString());
                        project.Execute(changeReason);
                    } else if (e.ColumnIndex == userTypeColumn.Index) {
                        // Change user type.
                        SetUserTypeCommand changeUser = new SetUserTypeCommand(story, e.NewValue as string, e.NewValue as UmlActor);
                        project.Execute(changeUser);
                    } else if (e.ColumnIndex == epicColumn.Index) {
                        // Change epic.
                        SetEpicStoryCommand changeEpic = new SetEpicStoryCommand(story, e.NewValue as UserStory);
                        project.Execute(changeEpic);
                    } else if (e.ColumnIndex == sprintColumn.Index) {
                        // Change sprint.
                        SetSprintCommand changeSprint = new SetSprintCommand(story, e.NewValue as Sprint);
                        project.Execute(changeSprint);
                    } else if (e.ColumnIndex == estimatedTimeColumn.Index) {
                        // Change estimated time.
                        SetEstimatedTimeCommand changeEst =
                            new SetEstimatedTimeCommand(story, UserStory.ParseEstimatedTime(e.NewValue.ToString()));
                        project.Execute(changeEst);
                    }
                }
            }
        }

        #endregion

        #region Context menu

        /// <summary>
        /// Deletes only the story in the current row, then rebuilds the grid so the row and any
        /// children disappear.
        /// </summary>
        private void deleteMenuItem_Click(object sender, EventArgs e) {
            UserStory story = GetSelectedUserStory();
            if (story != null) {
                Project.Execute(new DeleteFromProjectCommand(new List<IModelElement>() {story}, this.project,
                    false));
                BindData();
            }
        }

        /// <summary>
        /// Opens the properties dialog for the current row's story; unlike the add path, no rebuild
        /// follows here.
        /// </summary>
        private void openDefinitionMenuItem_Click(object sender, EventArgs e) {
            UserStory story = GetSelectedUserStory();
            if (story != null) {
                // Show item properties.
                using (ItemPropertiesForm propForm = new ItemPropertiesForm(Project, story)) {
                    propForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Returns null unless the Item cell of the current row holds a UserStory.
        /// </summary>
        private UserStory GetSelectedUserStory() {
            GridCell cell = grid.Data.GetCell(itemColumn, grid.CurrentRowIndex);
            if (cell != null && cell.Value is UserStory userStory) {
                return userStory;
            }

            return null;
        }

        #endregion

        #region Filter events

        private void SprintComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            ApplyNameFilter(filterTextBox.Text);
        }

        private void FilterTextBox_TextChanged(object sender, EventArgs e) {
            ApplyNameFilter(filterTextBox.Text);
        }

        /// <summary>
        /// On right-click the menu appears only when the current row maps to a story.
        /// </summary>
        private void Grid_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                if (GetSelectedUserStory() != null) {
                    contextMenu.ShowMenu(grid);
                }
            }
        }

        #endregion

        #region IThumbnailForm

        /// <summary>
        /// Static, so every instance shares the icon; the first call to GetThumbnail creates it.
        /// </summary>
        private static Image myIcon;

        public Image GetThumbnail() {
            if (myIcon == null) myIcon = SvgIcon.FromBytes(Resources.UserStories).GetLargeIcon(this);
            return myIcon;
        }

        /// <summary>
        /// The thumbnail keeps its width-to-height ratio when scaled.
        /// </summary>
        public bool MaintainAspectRatio() {
            return true;
        }

        #endregion

        /// <summary>
        /// Disposes only the components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer layout. FixedColumns and FixedRows are set again in InitializeGrid, which also
        /// raises DefaultRowHeight from 25 to 40. The edit and mouse handlers are wired here once.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserStoriesForm));
            grid = new FastGrid();
            SuspendLayout();
            // grid
            grid.AllowAddNewRow = false;
            grid.AllowColumnDrag = false;
            grid.AllowMultiSelect = false;
            grid.AllowRowDrag = false;
            grid.AllowRowResizing = false;
            grid.AllowSort = true;
            grid.BackColor = SystemColors.Window;
            grid.ColumnAutoSize = false;
            grid.CurrentColumnIndex = -1;
            grid.CurrentRowIndex = -1;
            grid.DefaultRowHeight = 25;
            grid.Dock = DockStyle.Fill;
            grid.EditStyle = EditStyle.DoubleClick;
            grid.ExtendLastColumn = false;
            grid.FixedCellEditStyle = EditStyle.None;
            grid.FixedColumns = 1;
            grid.FixedRows = 1;
            grid.Location = new Point(0, 25);
            grid.Name = "grid";
            grid.OffsetX = 0;
            grid.OffsetY = 0;
            grid.ShowColumnLines = true;
            grid.Size = new Size(757, 444);
            grid.TabIndex = 6;
            grid.VerticalTextInColumns = false;
            grid.ScaleFactor = 1f;
            grid.CellEdited += Grid_CellEdited;
            grid.MouseUp += Grid_MouseUp;
            // UserStoriesForm
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(757, 469);
            Controls.Add(grid);
            Icon = (Icon) resources.GetObject("$this.Icon");
            Location = new Point(0, 0);
            Name = "UserStoriesForm";
            Text = "UserStoriesForm";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
