/*
 * Edits a task-by-role matrix through a grid whose first row holds role names and whose first
 * column holds task names, with each inner cell a checkbox list of roles. Toolbar and grid actions
 * never change the matrix directly: each one builds a command and runs it through the project's
 * Execute. The project's executed, undone and redone events then call BindMatrix, which rebuilds
 * the whole grid from the matrix and keeps the cursor, scroll position and tree collapse state.
 * Project and Matrix must both be set before any edit, since the command handlers use both.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands.Matrices;
using ElleRen.Core.Diagrams.Matrices;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Printing.Tables;
namespace ElleRen.Editors.MatrixEditor
{
    /// <summary>
    /// Control for editing matrices.
    /// </summary>
    public class MatrixEditorControl : UserControl, ILocalizable
    {
        #region Fields

        /// <summary>
        /// Created in InitializeToolbar rather than in the designer code, so it exists only once
        /// the constructor has finished.
        /// </summary>
        GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
        Item addTaskButton;
        Item addRoleButton;
        Item removeTaskButton;
        Item removeRoleButton;
        Item sortButton;
        Item exportButton;
        Item printButton;
        Item tasksAscendingMenuItem;
        Item tasksDescendingMenuItem;
        Item rolesAscendingMenuItem;
        Item rolesDescendingMenuItem;
        /// <summary>
        /// Set through the Project property; every edit goes through its Execute so it can be
        /// undone, and its events drive rebinding.
        /// </summary>
        Project project;
        Matrix matrix;
        /// <summary>
        /// Index 0 in each direction is the fixed header row or column, so matrix row y and column
        /// x sit at grid row y+1 and grid column x+1.
        /// </summary>
        GarreTix.Controls.FastGrid.FastGrid matrixGrid;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of MatrixEditorControl.
        /// </summary>
        public MatrixEditorControl()
        {
            // The grid is created here, before the toolbar is docked above it.
            this.InitializeComponent();
            this.ApplyLocalization();
            this.InitializeToolbar();
            // When the matrix editing feature is not available, the whole control is disabled,
            // toolbar and grid included.
            this.Enabled = ApplicationInfo.IsAvailableFeature(ApplicationFeature.EditMatrices);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the toolbar.
        /// </summary>
        void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
            this.mainToolbar = new GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar();
            this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.mainToolbar.Localizer = localizer;
            this.mainToolbar.AutoHeight = true;
            this.mainToolbar.Dock = DockStyle.Top;
            this.mainToolbar.Visible = true;
            this.Controls.Add(this.mainToolbar);

            // Each item gets a key string, an SVG icon built from resource bytes and its click
            // handler, and the returned item is kept in a field.
            this.addTaskButton = this.mainToolbar.AddButton("AddTask", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Add1), addTaskButton_Click, true);
            this.addRoleButton = this.mainToolbar.AddButton("AddProjectRole", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Add1), addRoleButton_Click, true);
            this.mainToolbar.AddSeparator();
            this.removeTaskButton = this.mainToolbar.AddButton("RemoveTask", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), removeTaskButton_Click, true);
            this.removeRoleButton = this.mainToolbar.AddButton("RemoveProjectRole", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), removeRoleButton_Click, true);
            this.mainToolbar.AddSeparator();

            // Each entry in this drop-down runs a sort command on the matrix. The grid's own
            // sorting is turned off (AllowSort is false), so order changes only through the
            // command and the rebind that follows.
            this.sortButton = this.mainToolbar.AddDropDownButton("Sort", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Order), true);
            this.tasksAscendingMenuItem = this.sortButton.AddItem("TasksAscending", tasksAscendingMenuItem_Click);
            this.tasksDescendingMenuItem = this.sortButton.AddItem("TasksDescending", tasksDescendingMenuItem_Click);
            this.sortButton.AddSeparator();
            this.rolesAscendingMenuItem = this.sortButton.AddItem("RolesAscending", rolesAscendingMenuItem_Click);
            this.rolesDescendingMenuItem = this.sortButton.AddItem("RolesDescending", rolesDescendingMenuItem_Click);

            this.exportButton = this.mainToolbar.AddButton("Export", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Export1), exportButton_Click, true);
            this.printButton = this.mainToolbar.AddButton("print", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Print1), printButton_Click, true);
        }

        /// <summary>
        /// Handles the Click event of the addTaskButton control.
        /// </summary>
        void addTaskButton_Click(object sender, EventArgs e)
        {
            // A null result skips the command, so any returned name adds a task, even an empty
            // one.
            string taskName = InputForm.ShowLocalizedInputBox(this, "AddMatrixTaskTitle", "AddMatrixTaskText");
            if (taskName != null)
            {
                AddTaskCommand command = new AddTaskCommand(this.matrix, taskName);
                // The grid is not rebound here; the project raises CommandExecuted, and its
                // handler calls BindMatrix.
                this.project.Execute(command);
            }
        }

        /// <summary>
        /// Handles the Click event of the addRoleButton control.
        /// </summary>
        void addRoleButton_Click(object sender, EventArgs e)
        {
            // As with tasks, a null name skips the command, and the new role column appears
            // through the CommandExecuted rebind.
            string roleName = InputForm.ShowLocalizedInputBox(this, "AddMatrixRoleTitle", "AddMatrixRoleText");
            if (roleName != null)
            {
                AddRoleCommand command = new AddRoleCommand(this.matrix, roleName);
                this.project.Execute(command);
            }
        }

        #region Binding

        /// <summary>
        /// Binds the matrix.
        /// </summary>
        void BindMatrix()
        {
            // Save states
            int currentRow = this.matrixGrid.CurrentRowIndex;
            // Cursor, collapse state and scroll are captured before Clear so the rebuilt grid can
            // return the user to the same place after every command.
            int currentColumn = this.matrixGrid.CurrentColumnIndex;

            bool[] collapsingState = this.matrixGrid.SaveTreeCollapsing();
            Point scrollPosition = this.matrixGrid.GetScrollPosition();

            // Bind
            this.matrixGrid.BeginUpdate();
            // Inside BeginUpdate and EndUpdate, the grid is emptied and refilled as one update.
            this.matrixGrid.Clear();

            // Create column with just the task names
            this.matrixGrid.AddColumn("", "").IsEditable = true;
            // This is the header row (FixedRows is 1). The column added above is the fixed
            // task-name column and is editable, so tasks can be renamed in place.
            this.matrixGrid.AddRow(false);

            // With no matrix, the grid keeps only the empty header row and the task-name column.
            if (this.matrix != null)
            {
                // Create columns
                List<object> rolesList = this.matrix.Roles.Select(x => (object)x.Value).Cast<object>().ToList();
                // Every role column shares one list, built from the Value of each entry in
                // matrix.Roles, as the items its checkbox editor offers.
                foreach (MatrixColumnHeader column in this.matrix.ColumnHeaders)
                {
                    GridColumn gridColumn = this.matrixGrid.AddColumn(column.Name, column.Name);
                    gridColumn.EditorType = ValueEditorType.Checkbox;
                    gridColumn.Alignment = StringAlignment.Center;
                    gridColumn.IsEditable = true;
                    gridColumn.Items = rolesList;
                    // The tag links the grid column back to its header so matrixGrid_ColumnMoved
                    // can tell which role was dragged. Rows are tagged the same way below.
                    gridColumn.Tag = column;
                }

                // Create rows
                foreach (MatrixRowHeader row in this.matrix.RowHeaders)
                {
                    // The row's single value is the task name, shown in the task-name column.
                    GridRow gridRow = this.matrixGrid.AddRow(new object[] { row.Name });
                    gridRow.Tag = row;
                }

                // Create cells
                for (int y = 0; y < this.matrix.RowHeaders.Count; y++)
                {
                    for (int x = 0; x < this.matrix.ColumnHeaders.Count; x++)
                    {
                        // The offsets of one skip the header row and column. For example, matrix
                        // cell x=0, y=2 goes to grid column 1, row 3, and its Roles collection
                        // becomes the grid value.
                        this.matrixGrid.Data.SetCell(x + 1, y + 1, this.matrix.GetCell(x, y).Roles);
                    }
                }
            }

            // Restore states
            this.matrixGrid.RestoreTreeCollapsing(collapsingState);
            // State is restored only after rebuilding, because the saved values refer to rows and
            // columns that Clear removed.
            this.matrixGrid.SetScrollPosition(scrollPosition);

            this.matrixGrid.CurrentColumnIndex = currentColumn;
            this.matrixGrid.CurrentRowIndex = currentRow;

            this.matrixGrid.EndUpdate();
        }

        #endregion

        #endregion

        #region Interface ILocalizable

        /// <summary>
        /// Applies current localization to the form.
        /// </summary>
        public SpecializedLocalizer ApplyLocalization()
        {
            // Localizes the designer-built controls; the toolbar is localized separately through
            // the localizer from GetLocalizer in InitializeToolbar.
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        /// <summary>
        /// Gets the name of the form in localization management.
        /// </summary>
        public string LocalizedFormName
        {
            get { return "MatrixControl"; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the CellEdited event of the matrixGrid control.
        /// </summary>
        void matrixGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Dispatches on grid position. Both indices above zero means an inner cell, column 0
            // means a task name and row 0 means a role name. The corner at (0,0) matches no
            // branch.
            if (e.RowIndex > 0 && e.ColumnIndex > 0)
            {
                // Edit intersection
                List<MatrixRole> roles = null;
                // Any value that is not a List<object>, null included, leaves roles null, and the
                // command receives null.
                List<object> objectList = e.NewValue as List<object>;
                if (objectList != null)
                    roles = objectList.Cast<MatrixRole>().ToList();

                // Example: an edit at grid column 2, row 3 sets matrix cell x=1, y=2.
                SetCellCommand command = new SetCellCommand(this.matrix, e.ColumnIndex - 1, e.RowIndex - 1, roles);
                this.project.Execute(command);
            }
            else if (e.ColumnIndex == 0 && (e.RowIndex > 0 && (e.RowIndex <= this.matrix.RowHeaders.Count)))
            {
                // Rename task
                RenameTaskCommand command = new RenameTaskCommand(this.matrix, this.matrix.RowHeaders[e.RowIndex - 1], (string)e.NewValue);
                // Editing grid row 1 in column 0 renames RowHeaders[0]; a row index past
                // RowHeaders.Count issues no command.
                this.project.Execute(command);
            }
            else if (e.RowIndex == 0 && e.ColumnIndex > 0)
            {
                // Rename role
                RenameRoleCommand command = new RenameRoleCommand(this.matrix, this.matrix.ColumnHeaders[e.ColumnIndex - 1], (string)e.NewValue);
                // Editing grid column 1 in row 0 renames ColumnHeaders[0].
                this.project.Execute(command);
            }
        }

        /// <summary>
        /// Handles the Click event of the removeTaskButton control.
        /// </summary>
        void removeTaskButton_Click(object sender, EventArgs e)
        {
            // When the current row is the header row (index 0), this gives -1 and nothing is
            // removed. The same holds for any row past the last task.
            int index = (this.matrixGrid.CurrentRowIndex - 1);
            if (index >= 0 && index < this.matrix.RowHeaders.Count)
            {
                MatrixRowHeader row = this.matrix.RowHeaders[index];
                RemoveTaskCommand command = new RemoveTaskCommand(this.matrix, row);
                this.project.Execute(command);
            }
        }

        /// <summary>
        /// Handles the Click event of the removeRoleButton control.
        /// </summary>
        void removeRoleButton_Click(object sender, EventArgs e)
        {
            // Works the same way for columns: the task-name column gives -1, and no role is
            // removed.
            int index = (this.matrixGrid.CurrentColumnIndex - 1);
            if (index >= 0 && index < this.matrix.ColumnHeaders.Count)
            {
                MatrixColumnHeader column = this.matrix.ColumnHeaders[index];
                RemoveRoleCommand command = new RemoveRoleCommand(this.matrix, column);
                this.project.Execute(command);
            }
        }

        /// <summary>
        /// Handles the CommandExecuted event of the project.
        /// </summary>
        public void project_CommandExecuted(object sender, CommandEventArgs e)
        {
            // Every command, whatever it changed, triggers a full rebuild of the grid.
            this.BindMatrix();
        }

        /// <summary>
        /// Handles the CommandUndone event of the project control.
        /// </summary>
        void project_CommandUndone(object sender, CommandEventArgs e)
        {
            // Undo also rebuilds the grid so it shows the restored matrix.
            this.BindMatrix();
        }

        /// <summary>
        /// Handles the CommandRedone event of the project control.
        /// </summary>
        void project_CommandRedone(object sender, CommandEventArgs e)
        {
            // Redo rebuilds the grid in the same way as the first execution.
            this.BindMatrix();
        }

        /// <summary>
        /// Handles the Click event of the exportButton control.
        /// </summary>
        void exportButton_Click(object sender, EventArgs e)
        {
            // Export is left entirely to the grid's own Save.
            this.matrixGrid.Save();
        }

        /// <summary>
        /// Handles the ColumnMoved event of the matrixGrid control.
        /// </summary>
        void matrixGrid_ColumnMoved(object sender, ColumnMovedEventArgs e)
        {
            // Only role columns carry a MatrixColumnHeader tag. The task-name column has none, so
            // moving it issues no command.
            MatrixColumnHeader column = e.Column.Tag as MatrixColumnHeader;
            if (column != null)
            {
                // NewIndex is a grid index, so subtracting one gives the matrix position. A drop
                // at grid column 1 moves the role to position 0.
                MoveRoleCommand command = new MoveRoleCommand(this.matrix, column, (e.NewIndex - 1));
                this.project.Execute(command);
            }
        }

        /// <summary>
        /// Handles the RowMoved event of the matrixGrid control.
        /// </summary>
        void matrixGrid_RowMoved(object sender, RowMovedEventArgs e)
        {
            // Only task rows carry a MatrixRowHeader tag; the header row has none and issues no
            // command.
            MatrixRowHeader row = e.Row.Tag as MatrixRowHeader;
            if (row != null)
            {
                // Uses the same offset as columns: a drop at grid row 1 moves the task to position
                // 0.
                MoveTaskCommand command = new MoveTaskCommand(this.matrix, row, (e.NewIndex - 1));
                this.project.Execute(command);
            }
        }

        /// <summary>
        /// Handles the Click event of the tasksAscendingMenuItem control.
        /// </summary>
        void tasksAscendingMenuItem_Click(object sender, EventArgs e)
        {
            // Sorting reorders the matrix through an undoable command, and the grid order follows
            // when it rebinds.
            SortTasksCommand command = new SortTasksCommand(this.matrix, SortType.Ascending);
            this.project.Execute(command);
        }

        /// <summary>
        /// Handles the Click event of the tasksDescendingMenuItem control.
        /// </summary>
        void tasksDescendingMenuItem_Click(object sender, EventArgs e)
        {
            SortTasksCommand command = new SortTasksCommand(this.matrix, SortType.Descending);
            this.project.Execute(command);
        }

        /// <summary>
        /// Handles the Click event of the rolesAscendingMenuItem control.
        /// </summary>
        void rolesAscendingMenuItem_Click(object sender, EventArgs e)
        {
            // Role columns are reordered in the matrix, and the grid columns follow on the rebind.
            SortRolesCommand command = new SortRolesCommand(this.matrix, SortType.Ascending);
            this.project.Execute(command);
        }

        /// <summary>
        /// Handles the Click event of the rolesDescendingMenuItem control.
        /// </summary>
        void rolesDescendingMenuItem_Click(object sender, EventArgs e)
        {
            SortRolesCommand command = new SortRolesCommand(this.matrix, SortType.Descending);
            this.project.Execute(command);
        }

        /// <summary>
        /// Handles the Click event of the printButton control.
        /// </summary>
        void printButton_Click(object sender, EventArgs e)
        {
            // Prints the grid as currently bound, in a modal dialog owned by the parent form; the
            // using block disposes the form once it closes.
            using (TablePrintForm printForm = new TablePrintForm(this.matrixGrid))
                printForm.ShowDialog(this.ParentForm);
        }

        /// <summary>
        /// Handles the BeforeNewRowAdded event of the matrixGrid control.
        /// </summary>
        void matrixGrid_BeforeNewRowAdded(object sender, NewRowEventArgs e)
        {
            // A new grid row becomes a task with an empty name, added as a command so it can be
            // undone; the visible row comes from the rebind after CommandExecuted.
            AddTaskCommand command = new AddTaskCommand(this.matrix, "");
            this.project.Execute(command);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the project.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return this.project; }
            set
            {
                // A null value throws at the first subscription below.
                this.project = value;
                // Subscribing to all three events keeps the grid in step with execute, undo and
                // redo alike.
                this.project.CommandExecuted += this.project_CommandExecuted;
                this.project.CommandRedone += this.project_CommandRedone;
                this.project.CommandUndone += this.project_CommandUndone;
            }
        }

        /// <summary>
        /// Gets or sets the matrix to edit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Matrix Matrix
        {
            get { return this.matrix; }
            set
            {
                // Assigning a matrix rebuilds the grid at once; a null matrix leaves only the
                // header row and the task-name column.
                this.matrix = value;
                this.BindMatrix();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true; the base Dispose
            // then releases the control and its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.matrixGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // matrixGrid
            // 
            this.matrixGrid.AllowAddNewRow = true;
            this.matrixGrid.AllowColumnDrag = true;
            this.matrixGrid.AllowDeleteRow = false;
            this.matrixGrid.AllowEditing = true;
            this.matrixGrid.AllowMultiSelect = false;
            this.matrixGrid.AllowPasteRows = true;
            this.matrixGrid.AllowRowDrag = true;
            this.matrixGrid.AllowRowResizing = false;
            this.matrixGrid.AllowSort = false;
            this.matrixGrid.ArrowColor = SystemColors.WindowText;
            this.matrixGrid.AutoScrollAreaSize = 20;
            this.matrixGrid.BackColor = SystemColors.Window;
            this.matrixGrid.BorderColor = SystemColors.ControlDark;
            this.matrixGrid.CheckOnlyOnExactClick = false;
            this.matrixGrid.ColumnAutoSize = false;
            this.matrixGrid.ColumnLineColor = SystemColors.WindowText;
            this.matrixGrid.DefaultRowHeight = 25;
            this.matrixGrid.Dock = DockStyle.Fill;
            this.matrixGrid.EditStyle = EditStyle.SingleClick;
            this.matrixGrid.EvenRowColor = Color.FromArgb(10, 0, 0, 0);
            this.matrixGrid.ExtendLastColumn = false;
            this.matrixGrid.FixedBackColor1 = SystemColors.ButtonFace;
            this.matrixGrid.FixedBackColor2 = SystemColors.ButtonFace;
            this.matrixGrid.FixedCellEditStyle = EditStyle.DoubleClick;
            this.matrixGrid.FixedColumnLineColor = SystemColors.WindowText;
            this.matrixGrid.FixedColumns = 1;
            this.matrixGrid.FixedForeColor = SystemColors.ControlText;
            this.matrixGrid.FixedRows = 1;
            this.matrixGrid.ForeColor = SystemColors.WindowText;
            this.matrixGrid.IconColor = SystemColors.WindowText;
            this.matrixGrid.Location = new Point(0, 25);
            this.matrixGrid.Name = "matrixGrid";
            this.matrixGrid.NodeButtonBackgroundColor = Color.White;
            this.matrixGrid.NodeButtonBorderColor = Color.Gray;
            this.matrixGrid.OffsetOnlyTreeColumn = false;
            this.matrixGrid.SelectedArrowColor = Color.Black;
            this.matrixGrid.ShowColumnLines = true;
            this.matrixGrid.ShowRowLines = true;
            this.matrixGrid.Size = new Size(715, 500);
            this.matrixGrid.SymbolColor = Color.Black;
            this.matrixGrid.TabIndex = 0;
            this.matrixGrid.VerticalTextInColumns = false;
            this.matrixGrid.BeforeNewRowAdded += new GarreTix.Controls.FastGrid.FastGrid.NewRowEventHandler(this.matrixGrid_BeforeNewRowAdded);
            this.matrixGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.matrixGrid_CellEdited);
            this.matrixGrid.ColumnMoved += new GarreTix.Controls.FastGrid.FastGrid.ColumnMovedEventHandler(this.matrixGrid_ColumnMoved);
            this.matrixGrid.RowMoved += new GarreTix.Controls.FastGrid.FastGrid.RowMovedEventHandler(this.matrixGrid_RowMoved);
            // 
            // MatrixEditorControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.matrixGrid);
            this.Name = "MatrixEditorControl";
            this.Size = new Size(715, 525);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
