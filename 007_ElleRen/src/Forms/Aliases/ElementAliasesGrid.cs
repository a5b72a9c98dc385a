/*
 * Shows a project's model elements as rows and its alias groups as editable columns, so each
 * element's name alias can be edited per group. Setting Project loads the elements, builds the
 * grid and subscribes to the project's execute, undo and redo events. Every refresh rebuilds the
 * alias column list, then the columns, then the rows. Cell edits become rename commands run
 * through the project, and refreshes raised while the control's form is inactive are deferred
 * until TryToUpdate is called.
 */
using GarreTix.Common.Commands;
using CommandStack = GarreTix.Common.Commands.CommandStack;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;
using ElleRen.Dialogs.Pickers;
using ElleRen.Forms.ElementGrids;
using ElleRen.Printing.Tables;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Forms.Aliases
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public class ElementAliasesGrid : UserControl, ILocalizable
    {
        #region Fields

        private BetterToolbar mainToolbar;
        private Item chooseElementsButton;
        private Item refreshButton;
        private Item exportButton;
        private Item printButton;

        /// <summary>
        /// Column source for the grid. It is the union of the project's current groups and the
        /// groups shown before, minus removedAliasGroups, sorted by name.
        /// </summary>
        private List<AliasGroup> aliasGroups = new List<AliasGroup>();
        private List<AliasGroup> removedAliasGroups = new List<AliasGroup>();
        /// <summary>
        /// Rows come from the project's elements minus removedElements; BindGrid reassigns this
        /// list on each rebuild.
        /// </summary>
        private List<IModelElement> elements = new List<IModelElement>();
        private List<IModelElement> removedElements = new List<IModelElement>();

        /// <summary>
        /// Set while a cell edit executes its command, so that UpdateContent returns early instead
        /// of rebuilding the grid under the edit.
        /// </summary>
        private bool suppressGridUpdating;
        private Project project;

        private GarreTix.Controls.FastGrid.FastGrid grid;
        private IContainer components = null;

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get
            {
                return project;
            }

            set
            {
                // The content is built right away, before the command handlers are attached;
                // Dispose detaches the same three handlers.
                project = value;
                elements = project.GetElements(true, true, true);
                UpdateContent();

                project.CommandExecuted += new CommandStack.ExecutedEventHandler(project_CommandExecuted);
                project.CommandUndone += new CommandStack.ExecutedEventHandler(project_CommandUndone);
                project.CommandRedone += new CommandStack.ExecutedEventHandler(project_CommandRedone);
            }
        }

        #endregion

        #region Constructors

        public ElementAliasesGrid()
        {
            // The grid must exist before the toolbar is added, and the localizer is applied to the
            // designer controls first.
            InitializeComponent();
            ApplyLocalization();
            InitializeToolbar();
        }

        #endregion

        #region Initialization

        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;
            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;
            mainToolbar.Visible = true;
            // The toolbar is added after the Fill-docked grid, so it comes later in Controls and
            // WinForms docks it along the top first; the grid fills the remaining space.
            Controls.Add(mainToolbar);

            // Button names such as "ChooseElements" are keys for the toolbar's localizer.
            chooseElementsButton = mainToolbar.AddButton("ChooseElements", SvgIcon.FromBytes(Resources.Edit1), chooseElementsButton_Click);

            mainToolbar.AddSeparator();
            refreshButton = mainToolbar.AddButton("Refresh", SvgIcon.FromBytes(Resources.RefreshWide), refreshButton_Click);

            mainToolbar.AddSeparator();
            exportButton = mainToolbar.AddButton("Export", SvgIcon.FromBytes(Resources.Export1), exportButton_Click);
            printButton = mainToolbar.AddButton("Print", SvgIcon.FromBytes(Resources.Print1), printButton_Click);
        }

        /// <summary>
        /// Groups already in aliasGroups stay even if the project no longer lists them. For
        /// example, project groups {B, A} plus a previous list {C} give the columns A, B, C.
        /// </summary>
        private void BindAliases(List<IModelElement> elements)
        {
            List<AliasGroup> aliasTypes = project.AliasManager.Groups.Select(x => x.Value).ToList();
            aliasTypes = aliasTypes.Union(aliasGroups).ToList();

            foreach (AliasGroup aliasType in removedAliasGroups)
            {
                aliasTypes.Remove(aliasType);
            }

            aliasGroups = aliasTypes.OrderBy(x => x.Name).ToList();
        }

        private void BindGrid()
        {
            // SaveView and RestoreView bracket the clear-and-refill, so the grid's saved view
            // state survives the rebuild.
            grid.SaveView();
            grid.BeginUpdate();
            grid.ClearNonFixedRows();

            // The project is queried again here, so rows reflect newly added elements. Anything in
            // removedElements is left out.
            elements = project.GetElements(true, true, true).Except(removedElements).ToList();

            foreach (IModelElement element in elements)
            {
                List<object> values = new List<object>();
                // Values must match the column order built by InitializeGrid: the fixed name
                // column, then Default, then one value per entry of aliasGroups in the same order.
                values.Add(element.GetDescribedName());
                values.Add(element.NameAliases.DefaultValue);

                foreach (AliasGroup aliasGroup in aliasGroups)
                {
                    string value = element.NameAliases.GetValue(aliasGroup);
                    values.Add(value);
                }

                GridRow row = grid.AddRow(values.ToArray());
                // The element is kept on the row so grid_CellEdited can find what to rename.
                row.Tag = element;
            }

            grid.EndUpdate();
            grid.RestoreView();
        }

        /// <summary>
        /// Recreates the header row and the columns from scratch. It must run after BindAliases,
        /// because the columns follow aliasGroups.
        /// </summary>
        private void InitializeGrid()
        {
            grid.Clear();

            // The fixed header row and the fixed first column, which holds element names, are not
            // editable.
            grid.AddRow(false);
            grid.AddColumn("", "");
            grid.FixedRows = 1;
            grid.FixedColumns = 1;

            grid.AddEditableColumn("Default", "(Default)", 200);

            foreach (AliasGroup aliasType in aliasGroups)
            {
                GridColumn column = grid.AddEditableColumn(aliasType.Name, aliasType.Name, 200);
                // The group is stored on the column. grid_CellEdited reads it back to know which
                // alias to change.
                column.Tag = aliasType;

                column.Type = typeof(string);
            }
        }

        private void grid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Only string values lead to a rename command; other edits are ignored.
            if (e.NewValue is string)
            {
                GridColumn column = grid.Data.GetColumn(e.ColumnIndex);
                GridRow row = grid.Data.Rows[e.RowIndex];

                AliasGroup aliasGroup = (AliasGroup)column.Tag;
                ModelElement modelElement = (ModelElement)row.Tag;
                string aliasValue = (string)e.NewValue;

                // A command runs only when the value actually changes, so unchanged edits add
                // nothing to the command stack.
                if (modelElement != null && modelElement.NameAliases.GetValue(aliasGroup) != aliasValue)
                {
                    suppressGridUpdating = true;
                    RenameModelElementAliasCommand command = new RenameModelElementAliasCommand(modelElement, aliasGroup, aliasValue);
                    // Any project event raised during Execute finds suppressGridUpdating set, and
                    // the edited grid stays as it is.
                    project.Execute(command);
                    suppressGridUpdating = false;
                }
            }
        }

        #endregion

        #region Project changed handling

        private void project_CommandExecuted(object sender, EventArgs e)
        {
            UpdateOnCommand();
        }

        private void project_CommandRedone(object sender, EventArgs e)
        {
            UpdateOnCommand();
        }

        private void project_CommandUndone(object sender, EventArgs e)
        {
            UpdateOnCommand();
        }

        #endregion

        #region Updating

        private bool updateOnActivation = false;

        /// <summary>
        /// Performs at most one deferred refresh and then clears the flag. Later calls do nothing
        /// until another command arrives while the form is inactive.
        /// </summary>
        public void TryToUpdate()
        {
            if (updateOnActivation)
            {
                updateOnActivation = false;
                UpdateContent();
            }
        }

        private void UpdateOnCommand()
        {
            // Rebuilding only when the form is active avoids repeated rebuilds of a hidden grid.
            // Otherwise the refresh is marked for TryToUpdate.
            if (ControlUtils.IsInActiveForm(this))
            {
                UpdateContent();
            }
            else
            {
                updateOnActivation = true;
            }
        }

        private void UpdateContent()
        {
            // Skipped while a cell edit is executing its own command.
            if (suppressGridUpdating)
                return;

            // The order matters: aliases decide the columns, and the columns decide the row
            // layout.
            BindAliases(elements);
            InitializeGrid();
            BindGrid();
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);

            return localizer;
        }

        public string LocalizedFormName
        {
            get
            {
                // This fixed name is the control's localization identifier, used instead of the
                // designer Name.
                return "ElementAliasesGrid";
            }
        }

        #endregion

        private void chooseElementsButton_Click(object sender, EventArgs e)
        {
            // The picker starts from the currently shown elements and is owned by the parent form
            // so it stays above it.
            using (MultipleElementsPickerForm elementPicker = new MultipleElementsPickerForm(project, elements))
            {
                elementPicker.Owner = this.ParentForm;
                if (elementPicker.ShowDialog() == DialogResult.OK)
                {
                    List<IModelElement> selectedItems = elementPicker.SelectedModelElements;

                    // removedElements is passed along with the current and selected lists.
                    // BindGrid later rebuilds rows from the project minus removedElements.
                    elements = ElementGridUtils.UpdateElements(removedElements, elements, selectedItems);
                    UpdateContent();
                }
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            UpdateContent();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // Export is handled entirely by the grid's own Save.
            grid.Save();
        }

        private void grid_BeforeEditing(object sender, CellEventArgs e)
        {

        }

        private void printButton_Click(object sender, EventArgs e)
        {
            // The print form takes the grid itself and is shown modally over the parent form.
            using (TablePrintForm printForm = new TablePrintForm(grid))
            {
                printForm.ShowDialog(this.ParentForm);
            }
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The project is detached from the handlers so its events no longer reach this
            // disposed control. Removing a new delegate works because delegates compare equal by
            // target and method.
            if (project != null)
            {
                project.CommandExecuted -= new CommandStack.ExecutedEventHandler(project_CommandExecuted);
                project.CommandUndone -= new CommandStack.ExecutedEventHandler(project_CommandUndone);
                project.CommandRedone -= new CommandStack.ExecutedEventHandler(project_CommandRedone);
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Code generated by Windows Forms Designer

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowMultiSelect = true;
            this.grid.AllowRowDrag = false;
            this.grid.AllowRowResizing = false;
            this.grid.AllowSort = true;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.ColumnAutoSize = false;
            this.grid.CurrentColumnIndex = -1;
            this.grid.CurrentRowIndex = -1;
            this.grid.DefaultRowHeight = 25;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditControl;
            this.grid.ExtendLastColumn = false;
            this.grid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.grid.FixedColumns = 1;
            this.grid.FixedRows = 1;
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.OffsetX = 0;
            this.grid.OffsetY = 0;
            this.grid.ShowColumnLines = true;
            this.grid.Size = new System.Drawing.Size(482, 287);
            this.grid.TabIndex = 2;
            this.grid.VerticalTextInColumns = false;
            this.grid.ScaleFactor = 1F;
            this.grid.BeforeEditing += new GarreTix.Controls.FastGrid.FastGrid.CellEventHandler(this.grid_BeforeEditing);
            this.grid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.grid_CellEdited);
            // 
            // ElementTaggedValueGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid);
            this.Name = "ElementTaggedValueGrid";
            this.Size = new System.Drawing.Size(482, 312);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
