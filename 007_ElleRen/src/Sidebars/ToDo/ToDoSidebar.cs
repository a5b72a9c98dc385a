using GarreTix.Common.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;
using ElleRen.ProjectManagement;
using ElleRen.ProjectManagement.Data;
using ElleRen.Properties;
using ElleRen.Resources.Properties;
using ElleRen.Sidebars.Base;
using ElleRen.Svg;
using ElleRen.Synchro;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Sidebars.ToDo
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public partial class ToDoSidebar : BaseSidebar, ILocalizable
    {
        private bool updating = false;

        private BetterToolbar mainToolbar;
        private Item addToDoButton;
        private Item editToDoButton;
        private Item deleteToDoButton;
        private Item deleteTodoMenuItem;
        private Item deleteDoneMenuItem;
        private Item showButton;
        private Item showDoneItem;
        private Item showOnlyRelatedItems;
        private Item exportButton;

        /// <summary>
        /// Section key, used together with "Control", for the localizer lookups in
        /// ApplyLocalization and InitializeGrid.
        /// </summary>
        public string LocalizedFormName { get { return "ToDoControl"; } }

        ManagementData data = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ManagementData Data
        {
            get { return data; }
            // Unsubscribes from the old collection before the swap and subscribes to the new one
            // after rebinding. Assigning null disables the control through BindData.
            set
            {
                if (data != null)
                    data.ToDoItems.Changed -= ToDoItems_Changed;
                data = value;
                BindData();
                if (data != null)
                    data.ToDoItems.Changed += ToDoItems_Changed;
            }
        }

        public ToDoSidebar()
        {
            InitializeComponent();
            InitializeGrid();
            ApplyLocalization();
            this.Enabled = false;
            InitializeToolbar();
        }

        private void InitializeToolbar()
        {
            var localizer = Localizer.Instance.GetLocalizer(this);
            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;

            mainToolbar.Dock = DockStyle.Top;
            this.Controls.Add(mainToolbar);

            addToDoButton = mainToolbar.AddButton("AddToDo", SvgIcon.FromBytes(Resources.Add1), AddToDoButton_Click);
            editToDoButton = mainToolbar.AddButton("EditToDo", SvgIcon.FromBytes(Resources.Edit1), EditToDoButton_Click);
            deleteToDoButton = mainToolbar.AddSplitButton("DeleteToDo", SvgIcon.FromBytes(Resources.Delete1), DeleteToDoButton_ButtonClick);
            deleteTodoMenuItem = deleteToDoButton.AddItem("DeleteToDo", DeleteTodoMenuItem_Click);
            deleteDoneMenuItem = deleteToDoButton.AddItem("DeleteDone", DeleteDoneMenuItem_Click);
            mainToolbar.AddSeparator();
            showButton = mainToolbar.AddDropDownButton("Show", true);
            showOnlyRelatedItems = showButton.AddItem("ShowOnlyRelated", ShowOnlyRelatedItem_Click);
            showOnlyRelatedItems.CheckOnClick = true;
            // Both filter checks start from the saved user settings, and their click handlers
            // write them back.
            showOnlyRelatedItems.Checked = Settings.Default.ShowOnlyRelatedTodos;
            showDoneItem = showButton.AddItem("ShowDone", ShowDoneItem_Click);
            showDoneItem.CheckOnClick = true;
            showDoneItem.Checked = Settings.Default.ShowDoneTodos;
            exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Save1), ExportButton_Click, true);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebinds each time the sidebar is shown, so the relation filter reflects the current
            // context selection.
            if (Visible)
                BindData();
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        private void InitializeGrid()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Control");
            var completed = toDoGrid.AddColumn("Completed", localizer.Get("Completed"), typeof(bool));
            completed.IsEditable = true;
            completed.BasicWidth = 35;
            toDoGrid.AddEditableColumn("Priority", localizer.Get("Priority"), 50);
            toDoGrid.AddEditableColumn("ToDoText", localizer.Get("ToDoText"), 300);
            var endDate = toDoGrid.AddEditableColumn("EndDate", localizer.Get("EndDate"), 100);
            endDate.EditorType = ValueEditorType.DateTimePicker;
            // The nullable type lets a cell hold no end date.
            endDate.Type = typeof(DateTime?);
            toDoGrid.AddColumn("Created", localizer.Get("Created"), 100);
            todoColumn = toDoGrid.AddColumn(new GridColumn(toDoGrid.Data, "ToDo", "ToDo", false));
        }

        private void BindData()
        {
            // With no data the sidebar is disabled, and the toolbar filter items are never read.
            if (data == null)
            {
                Enabled = false;
                return;
            }
            Enabled = true;

            var showFlag = showDoneItem.IsChecked;
            var onlyRelatedFlag = showOnlyRelatedItems.IsChecked;

            // Any missing link in these chains yields null. In that case only items whose
            // references are null match the relation filter.
            var me = Project?.ApplicationProcessor?.ContextSelection?.ModelElement;
            var diagram = Project?.ApplicationProcessor?.ContextDiagram;
            var folder = Project?.ApplicationProcessor?.ContextFolder;

            toDoGrid.BeginUpdate();
            toDoGrid.ClearNonFixedRows();
            foreach (ToDoItem toDoItem in data.ToDoItems)
            {
                // Completed items appear only when ShowDone is checked.
                if (!toDoItem.IsCompleted || showFlag)
                {
                    // Because && binds tighter than ||, this reads as (all three references unset
                    // or equal to the context) OR related-only is off. Example: an item tied to
                    // diagram A while diagram B is the context is hidden when ShowOnlyRelated is
                    // checked and shown when it is unchecked.
                    if ((toDoItem.ModelElementReference == null || toDoItem.ModelElementReference == me) &&
                        (toDoItem.DiagramReference == null || toDoItem.DiagramReference == diagram) &&
                        (toDoItem.FolderReference == null || toDoItem.FolderReference == folder) || !onlyRelatedFlag)
                    {
                        toDoGrid.AddRow(ConvertToGridRow(toDoItem), false);
                    }
                }
            }
            toDoGrid.EndUpdate();
        }

        private void AddToDoButton_Click(object sender, EventArgs e)
        {
            AddNewToDo();
        }

        private void AddNewToDo()
        {
            if (data == null)
                return;
            using (ToDoEditorForm form = new ToDoEditorForm(MainForm.ApplicationProcessor, data))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The dialog builds the item, and it is added only when the user confirms with
                    // OK.
                    data.ToDoItems.Add(form.ToDoItem);
                    Project.IsChanged = true;
                }
            }
        }

        private GridRow ConvertToGridRow(ToDoItem toDoItem)
        {
            var row = new GridRow(toDoGrid.Data);
            row.SetValues(new object[] {
                    toDoItem.IsCompleted, ((toDoItem.Priority)+" %"), StringUtils.AdjustToOneLine(toDoItem.Text),
                    toDoItem.EndDate, toDoItem.Created, toDoItem });
            return row;
        }

        private void ToDoControl_Load(object sender, EventArgs e)
        {
        }

        private void EditToDoButton_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit first, so CellEdited writes it into the item before
            // the dialog opens.
            toDoGrid.ConfirmEditing(ConfirmEditingReason.Programmatically);
            // Index 0 is excluded, matching the grid's single fixed header row.
            if (toDoGrid.CurrentRow != null && toDoGrid.CurrentRowIndex > 0)
            {
                var toDoItem = GetCurrentToDoItem();
                if (toDoItem != null)
                {
                    using (ToDoEditorForm form = new ToDoEditorForm(MainForm.ApplicationProcessor, toDoItem))
                    {
                        form.ShowDialog(this);
                        if (form.DialogResult == DialogResult.OK)
                        {
                            // The edited item is redrawn into the current row in place rather than
                            // rebinding the whole grid.
                            toDoGrid.UpdateRow(toDoGrid.CurrentRowIndex, ConvertToGridRow(form.ToDoItem));
                            Project.IsChanged = true;
                        }
                    }
                }
            }
        }

        private GridColumn todoColumn;

        private ToDoItem GetCurrentToDoItem()
        {
            if (toDoGrid.CurrentRow != null && toDoGrid.CurrentRowIndex > 0)
            {
                var toDoItem = toDoGrid.CurrentRow.GetCell(todoColumn).Value as ToDoItem;
                if (toDoItem != null)
                {
                    return toDoItem;
                }
                else
                {
                    toDoItem = new ToDoItem(data, "");
                    toDoGrid.CurrentRow.SetCell(todoColumn, toDoItem);
                    updating = true;
                    data.ToDoItems.Add(toDoItem);
                    Project.IsChanged = true;
                    updating = false;
                    return toDoItem;
                }
            }
            return null;
        }

        private void ToDoGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // This call may first create and register an item if the edited row has none.
            var toDoItem = GetCurrentToDoItem();
            if (toDoItem != null)
            {
                var row = toDoGrid.CurrentRow;
                toDoItem.IsCompleted = row.GetCell("Completed")?.Value is bool b && b;
                // Strips the display suffix: "40 %" becomes "40" and parses to 40. Text that does
                // not parse gives 0.
                toDoItem.Priority = ((row.GetCell("Priority").Value?.ToString() ?? "").Replace("%", "")?.Trim() ?? "").ParseInt(0);
                toDoItem.EndDate = (row.GetCell("EndDate").Value.ToInvariantString() ?? "").ParseDateTimeInvariant();
                toDoItem.Text = row.GetCell("ToDoText").Value?.ToString() ?? "";
                // Rebuilding the row normalizes the display; for example, a typed "40" reappears
                // as "40 %".
                toDoGrid.UpdateRow(row.Index, ConvertToGridRow(toDoItem));

                // A row just marked completed is removed when done items are hidden, matching
                // BindData's filter. ShowDoneItem_Click keeps this setting in step with the
                // toolbar.
                if (toDoItem.IsCompleted && !Settings.Default.ShowDoneTodos)
                {
                    toDoGrid.RemoveRow(row);
                }

                Project.IsChanged = true;
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            toDoGrid.Save();
        }

        protected override void OnProjectChanged(ProjectChangeEventArgs e)
        {
            base.OnProjectChanged(e);
            if (Project != null)
            {
                // Assigning Data rebinds the grid and moves the Changed subscription to the new
                // project's items.
                Data = Project.ManagementData;
            }
            // The context subscription moves from the old project's processor to the new one, so
            // selection changes rebind the relation filter.
            if (e.OldProject?.ApplicationProcessor != null)
                e.OldProject.ApplicationProcessor.ContextChanged -= ApplicationProcessor_ContextChanged;
            if (e.NewProject?.ApplicationProcessor != null)
                e.NewProject.ApplicationProcessor.ContextChanged += new ApplicationCommandProcessor.ContextChangeEventHandler(ApplicationProcessor_ContextChanged);
        }

        private void ApplicationProcessor_ContextChanged(object sender, ContextChangeEventArgs e)
        {
            BindData();
        }

        private void DeleteTodoMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void DeleteSelected()
        {
            if (toDoGrid.CurrentRow != null && toDoGrid.CurrentRowIndex > 0)
            {
                var toDoItem = GetCurrentToDoItem();
                // The confirmation shows the item text on one line, cut to 30 characters.
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteToDo", StringUtils.AdjustToOneLine(toDoItem.Text).Truncate(30), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    data.ToDoItems.Remove(toDoItem);
                    Project.IsChanged = true;
                }
            }
        }

        private void DeleteDoneMenuItem_Click(object sender, EventArgs e)
        {
            DeleteAllDone();
        }

        private void DeleteAllDone()
        {
            // Completed items are copied to a list first, so the collection is not modified while
            // it is being enumerated.
            var toDos = data.ToDoItems.Where(x => x.IsCompleted).ToList();
            if (toDos.Any())
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteAllDoneTodo", toDos.Count.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    foreach (var item in toDos)
                        data.ToDoItems.Remove(item);
                    BindData();
                    Project.IsChanged = true;
                }
            }
        }

        private void DeleteToDoButton_ButtonClick(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void ShowDoneItem_Click(object sender, EventArgs e)
        {
            // Stored in Settings.Default so that CellEdited and the next toolbar initialization
            // use the same value.
            Settings.Default.ShowDoneTodos = showDoneItem.IsChecked;
            BindData();
        }

        private void ShowOnlyRelatedItem_Click(object sender, EventArgs e)
        {
            Settings.Default.ShowOnlyRelatedTodos = showOnlyRelatedItems.IsChecked;
            BindData();
        }

        private void ToDoItems_Changed(object sender, EventArgs e)
        {
            if (updating)
                return;
            BindData();
            toDoGrid.Refresh();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Enter commits any pending edit, then appends a blank item and starts editing
            // it. The key is not passed on to the focused control.
            if (keyData == (Keys.Control | Keys.Enter))
            {
                toDoGrid.ConfirmEditing(ConfirmEditingReason.Programmatically);
                AddNewToDoRow();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void AddNewToDoRow()
        {
            if (data == null)
                return;
            // A new blank item is not completed and has no references, so it passes both BindData
            // filters.
            data.ToDoItems.Add(new ToDoItem(data, ""));
            Project.IsChanged = true;
            BindData();
            // The row count includes the fixed header row, so Count - 1 is the index of the last
            // data row.
            toDoGrid.CurrentRowIndex = toDoGrid.Data.Rows.Count - 1;
            toDoGrid.BeginEditing();
        }
    }
}
