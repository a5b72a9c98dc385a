/*
 * A WinForms editor for a custom diagram definition, with tabs for its name, description and icon,
 * its element list, and two checkbox matrices for allowed connections and allowed nesting. Every
 * edit is written straight into the CustomDiagramDefinition instance the form holds, so the grids
 * mirror that model rather than keeping a separate copy. BindData refreshes all tabs from the
 * model, and the grid handlers push cell changes back through AddConnection, RemoveConnection,
 * AddAllowedNesting and RemoveAllowedNesting. Saving writes the model to a ".simcd" file, and the
 * changed flag decides whether closing asks for confirmation.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core;
using GarreTix.Localization;
using System.Drawing;
using ElleRen.Utils;
using ElleRen.Core.Projecting;
using System.IO;
using GarreTix.Common.Utils;
using ElleRen.Properties;
using ElleRen.Forms;
using ElleRen.Controls.TabSwitch;
using GarreTix.Controls;

namespace ElleRen.CustomDiagramCreation
{
    /// <summary>
    /// Summary description for CustomDiagramCreatorForm.
    /// </summary>
    public class CustomDiagramCreatorForm : MainFormChild, IThumbnailForm
    {
        private Project project;
        /// <summary>
        /// The definition being edited, either passed in or freshly created by the two-argument
        /// constructor; it is the same object CustomDiagram returns, so callers see every edit made
        /// here whether or not it was saved.
        /// </summary>
        private CustomDiagramDefinition customDiagram;
        private GridColumn nameColumn;
        private GridColumn typeColumn;
        private GridColumn elementColumn;

        /// <summary>
        /// Element lists in the order used for the connection grid's rows and columns, and for the
        /// nesting grid's columns and container rows; they are replaced on every rebind.
        /// </summary>
        private List<ElementDefinition> elementsInConnetionGrid;
        private List<ElementDefinition> elementsInNestingGrid;
        private List<ElementDefinition> containersInNestingGrid;
        private Image selectedIcon;
        /// <summary>
        /// Set by user edits and cleared only after the first save to a new file; FormClosing asks
        /// for confirmation while it is true.
        /// </summary>
        private bool changed;
        /// <summary>
        /// Thumbnail image shared by all instances of this form and loaded on first request in
        /// GetThumbnail.
        /// </summary>
        private static Image myIcon;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private TabPage elementsTabPage;
        private FastGrid elementsGrid;
        private TabPage allowedConnectionsTabPage;
        private FastGrid connectionsGrid;
        private System.Windows.Forms.Panel relationshipPanel;
        private System.Windows.Forms.Button invertButton;
        private System.Windows.Forms.Button noneButton;
        private System.Windows.Forms.Button allButton;
        private System.Windows.Forms.Label relationshipLabel;
        private System.Windows.Forms.ComboBox relationshipComboBox;
        private TabPage generalTabPage;
        private TextBox descriptionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private TextBox nameTextBox;
        private Label diagramNameLabel;
        private ToolStrip elementsToolStrip;
        private ToolStripButton addElementToolStripButton;
        private ToolStripButton editToolStripButton;
        private ToolStripButton deleteToolStripButton;
        private ToolStrip mainToolStrip;
        private ToolStripButton saveToolStripButton;
        private TabPage tabPage1;
        private FastGrid nestingGrid;
        private System.Windows.Forms.Panel nestingPanel;
        private System.Windows.Forms.Button nestingInvertButton;
        private System.Windows.Forms.Button nestingNoneButton;
        private System.Windows.Forms.Button nestingAllButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ToolStripButton moveUpToolStripButton;
        private ToolStripButton moveDownToolStripButton;
        private PictureBox iconPictureBox;
        private System.Windows.Forms.Button browseIconButton;
        private System.Windows.Forms.Label iconLabel;

        /// <summary>
        /// Gets the created diagram definition.
        /// </summary>
        public CustomDiagramDefinition CustomDiagram
        {
            get
            {
                return customDiagram;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDiagramCreatorForm"/> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="project">The project.</param>
        public CustomDiagramCreatorForm(MainForm mainForm, Project project)
            : this(mainForm, project, new CustomDiagramDefinition())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDiagramCreatorForm"/> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="project">The project.</param>
        /// <param name="diagram">The diagram.</param>
        public CustomDiagramCreatorForm(MainForm mainForm, Project project, CustomDiagramDefinition diagram)
            : base(mainForm)
        {
            // The designer controls must exist before the renderers are assigned and the grids are
            // configured below.
            InitializeComponent();
            this.project = project;
            this.customDiagram = diagram;

            this.mainToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            this.elementsToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;

            // The element grid's columns, including elementColumn, must be created before BindData
            // adds rows and before GetSelectedElementDefinition reads that column.
            this.InitializeGrid();
            this.BindData();
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Reloads the form icon from the "$this.Icon" resource of the runtime type, in the
            // same way InitializeComponent does.
            this.Icon = (System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(this.GetType()).GetObject("$this.Icon"));
        }

        /// <summary>
        /// OnActivated
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // When the drawing editor feature is unavailable, the form is disabled at once, but
            // closing is posted with BeginInvoke so that Close runs after the activation event has
            // finished rather than inside it.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.DrawingEditor))
            {
                this.Enabled = false;
                this.BeginInvoke(new MethodInvoker(this.CloseIt));
            }
        }

        private void CloseIt()
        {
            this.Close();
        }

        private void InitializeGrid()
        {
            // Clearing the grid also removes its fixed row, so FixedRows is set again before the
            // columns are added.
            this.elementsGrid.Clear();
            this.elementsGrid.FixedRows = 1;

            // An unnamed first column, 20 pixels wide; BindElements puts null in it for every row.
            this.elementsGrid.AddColumn("", "", 20);

            this.nameColumn = this.elementsGrid.AddColumn("Name", "Name");
            this.typeColumn = this.elementsGrid.AddColumn("Type", "Type");
            // This column, added with false as the third argument, holds the ElementDefinition
            // object itself; the selection and reorder code read the element from here, not from
            // the displayed name.
            this.elementColumn = this.elementsGrid.AddColumn("Element", "Element", false);
        }

        private void BindData()
        {
            // Setting the text boxes raises their TextChanged handlers, which copy the same values
            // back into the model; because the boxes are not focused during binding, this does not
            // set changed.
            this.nameTextBox.Text = customDiagram.Name;
            this.descriptionTextBox.Text = customDiagram.Description;
            this.SetIcon(customDiagram.Icon);
            this.BindElements();
            this.BindConnectionData();
            this.BindNestingData();
        }

        private void BindElements()
        {
            // Only non-fixed rows are removed, so the header row made in InitializeGrid stays in
            // place; rows follow the model's ElementDefinitions order.
            this.elementsGrid.ClearNonFixedRows();
            foreach (ElementDefinition element in customDiagram.ElementDefinitions)
            {
                this.elementsGrid.AddRow(new object[] { null, element.Name, element.BasicType, element });
            }
        }

        private void addElementToolStripButton_Click(object sender, EventArgs e)
        {
            // The element form is given the project and the diagram; the model changes only if the
            // dialog returns OK.
            ElementDefinitionForm form = new ElementDefinitionForm(project, customDiagram);
            if (form.ShowDialog() == DialogResult.OK)
            {
                AddElement(form.ElementDefinition);
                changed = true;
            }
        }

        private void AddElement(ElementDefinition element)
        {
            customDiagram.ElementDefinitions.Add(element);
            // A full rebind is needed because a new element adds a row to the element grid and a
            // row or column to both matrices.
            this.BindData();
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // Names that are empty or only whitespace are rejected; for example "   " trims to
            // length 0 and shows the CustomDiagramNameNotDefined message without saving.
            if (String.IsNullOrEmpty(this.customDiagram.Name) || this.customDiagram.Name.Trim().Length == 0)
            {
                Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramNameNotDefined", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A diagram without a file name is new: its path is built from the sanitized diagram
            // name plus ".simcd" inside the custom diagrams folder.
            if (String.IsNullOrEmpty(customDiagram.FileName))
            {
                string fileName = IOUtils.GetCorrectFileName(this.customDiagram.Name) + ".simcd";
                string fullPath = Path.Combine(ApplicationPaths.Instance.CustomDiagramsPath, fileName);
                // An existing file is never overwritten by a new diagram; the user is told and the
                // save stops, leaving changed as it was.
                if (File.Exists(fullPath))
                {
                    Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramAlreadyExists", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                this.customDiagram.Save(fullPath);
                this.changed = false;
            }
            else
            {
                // A diagram that already has a file name is saved back to that path, with no
                // existence check.
                this.customDiagram.Save(this.customDiagram.FileName);
            }

            // The diagram manager reloads its list after either kind of save.
            CustomDiagramManager.Instance.RefreshList();
        }

        private void editToolStripButton_Click(object sender, EventArgs e)
        {
            EditSelected();
        }

        private void EditSelected()
        {
            // Does nothing when no element row is selected or the selected row carries no element.
            ElementDefinition element = this.GetSelectedElementDefinition();
            if (element != null)
            {
                // The element form edits the existing definition, so a rebind after OK is enough
                // to show the changes in all three grids.
                if (new ElementDefinitionForm(project, customDiagram, element).ShowDialog() == DialogResult.OK)
                {
                    changed = true;
                    this.BindData();
                }
            }
        }

        private ElementDefinition GetSelectedElementDefinition()
        {
            // Row 0 is the fixed header row, so only indexes above 0 can hold an element; the cell
            // is read from elementColumn and checked by type before it is cast.
            if (this.elementsGrid.CurrentRowIndex > 0)
            {
                GridCell cell = this.elementsGrid.Data.GetCell(this.elementColumn, this.elementsGrid.CurrentRowIndex);
                if (cell != null && cell.Value is ElementDefinition)
                {
                    return (ElementDefinition)cell.Value;
                }
                return null;
            }
            return null;
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            ElementDefinition element = this.GetSelectedElementDefinition();
            if (element != null)
            {
                // The element name is passed into the localized confirmation text; only an
                // explicit Yes removes it.
                if (Localizer.Instance.ShowLocalizedMessageBox("CustomDiagramDeleteElement", element.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Removing the element from the model and then rebinding also drops its row
                    // and column from both matrices.
                    customDiagram.ElementDefinitions.Remove(element);
                    this.changed = true;
                    this.BindData();
                }
            }
        }

        private void allButton_Click(object sender, EventArgs e)
        {
            // All three bulk buttons skip row 0 and column 0, the header row and the name column,
            // and change only the cell values inside.
            this.connectionsGrid.BeginUpdate();
            for (int row = 1; row < this.connectionsGrid.Data.Rows.Count; row++)
            {
                for (int column = 1; column < this.connectionsGrid.Data.Columns.Count; column++)
                {
                    GridCell cell = this.connectionsGrid.Data.GetCell(column, row);
                    if (cell == null) continue;
                    // Cells that are already true are left alone; a cell holding anything other
                    // than a bool counts as unchecked and is set to true.
                    if (!(cell.Value is bool) || (bool)cell.Value == false)
                    {
                        cell.Value = true;
                        // The edit handler is called directly for each changed cell, so the model
                        // receives the same AddConnection call a user click would make, for the
                        // relationship currently selected.
                        this.connectionsGrid_CellEdited(this.connectionsGrid, new CellEditedEventArgs(cell.Value, row, column));
                    }
                }
            }
            this.connectionsGrid.EndUpdate();
        }

        private void noneButton_Click(object sender, EventArgs e)
        {
            this.connectionsGrid.BeginUpdate();
            for (int row = 1; row < this.connectionsGrid.Data.Rows.Count; row++)
            {
                for (int column = 1; column < this.connectionsGrid.Data.Columns.Count; column++)
                {
                    GridCell cell = this.connectionsGrid.Data.GetCell(column, row);
                    if (cell == null) continue;
                    // Cells already false are skipped; a non-bool cell is set to false and
                    // reported, which leads to RemoveConnection for that pair.
                    if (!(cell.Value is bool) || (bool)cell.Value == true)
                    {
                        cell.Value = false;
                        this.connectionsGrid_CellEdited(this.connectionsGrid, new CellEditedEventArgs(cell.Value, row, column));
                    }
                }
            }
            this.connectionsGrid.EndUpdate();
        }

        private void invertButton_Click(object sender, EventArgs e)
        {
            this.connectionsGrid.BeginUpdate();
            for (int row = 1; row < this.connectionsGrid.Data.Rows.Count; row++)
            {
                for (int column = 1; column < this.connectionsGrid.Data.Columns.Count; column++)
                {
                    GridCell cell = this.connectionsGrid.Data.GetCell(column, row);
                    if (cell == null) continue;
                    // Every cell is reported: true becomes false, false becomes true, and a
                    // non-bool value becomes true.
                    if (cell.Value is bool)
                    {
                        cell.Value = !((bool)cell.Value);
                    }
                    else
                    {
                        cell.Value = true;
                    }
                    this.connectionsGrid_CellEdited(this.connectionsGrid, new CellEditedEventArgs(cell.Value, row, column));
                }
            }
            this.connectionsGrid.EndUpdate();
        }

        /// <summary>
        /// Gets the localized form name for the layout save/load.
        /// </summary>
        /// <value>The localized form name.</value>
        public override string LocalizedFormName
        {
            get
            {
                // A fixed, unlocalized key under which this form's layout is saved and loaded.
                return "CustomDiagramCreatorForm";
            }
        }
        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // The model name follows every text change, so the save check always sees the current
            // text box value.
            this.customDiagram.Name = this.nameTextBox.Text;
            // Only typing while the box has focus marks the form as changed; text set by BindData
            // does not.
            if (this.nameTextBox.Focused)
            {
                this.changed = true;
            }
        }

        private void descriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            this.customDiagram.Description = this.descriptionTextBox.Text;
            if (this.descriptionTextBox.Focused)
            {
                this.changed = true;
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding on every selection of the connections tab rebuilds the matrix from the
            // current elements and resets the relationship filter to its first entry.
            if (this.tabControl.SelectedTab == this.allowedConnectionsTabPage)
            {
                this.BindConnectionData();
            }
        }

        private void BindNestingData()
        {
            // Rows are limited to container elements, while columns take every element; both are
            // sorted by name. For example, elements Box (container), Arrow and Group (container)
            // give rows Box, Group and columns Arrow, Box, Group.
            List<ElementDefinition> containers = this.customDiagram.ElementDefinitions.Where(x => x.IsContainer).OrderBy(x => x.Name).ToList();
            List<ElementDefinition> rows = this.customDiagram.ElementDefinitions.OrderBy(x => x.Name).ToList();
            this.elementsInNestingGrid = rows;
            this.containersInNestingGrid = containers;

            this.nestingGrid.Clear();
            // This first row acts as the header that every loop skips by starting at row index 1.
            this.nestingGrid.AddRow(false);
            this.nestingGrid.AddColumn("", "Containers \\ Nested");
            foreach (ElementDefinition elementDefinition in rows)
            {
                GridColumn column = new GridColumn(this.nestingGrid.Data, elementDefinition.Name, elementDefinition.Name, true);
                // The column Tag carries the nested element and the row Tag carries the container;
                // the cell handlers and BindNestingGridData read the elements back from these
                // tags.
                column.Tag = elementDefinition;
                column.Type = typeof(bool);
                column.IsEditable = true;
                this.nestingGrid.AddColumn(column);
            }

            foreach (ElementDefinition container in containers)
            {
                this.nestingGrid.AddRow(new object[] { container.Name }).Tag = container;
            }

            this.BindNestingGridData();
        }

        private void BindNestingGridData()
        {
            this.nestingGrid.BeginUpdate();
            for (int row = 1; row < this.nestingGrid.Data.Rows.Count; row++)
            {
                // Each cell is set from the model's IsNestingAllowed answer for the container of
                // its row and the element of its column.
                ElementDefinition container = (ElementDefinition)this.nestingGrid.Data.Rows[row].Tag;
                for (int column = 1; column < this.nestingGrid.Data.Columns.Count; column++)
                {
                    ElementDefinition nested = (ElementDefinition)this.nestingGrid.Data.Columns[column].Tag;
                    bool isNestingAllowed = this.customDiagram.IsNestingAllowed(container, nested);
                    GridCell cell = this.nestingGrid.Data.GetCell(column, row);
                    if (cell != null)
                    {
                        cell.Value = isNestingAllowed;
                    }
                }
            }
            this.nestingGrid.EndUpdate();
        }

        private void BindConnectionData()
        {
            // Only elements whose basic type is Connection are offered as relationships in the
            // filter.
            ElementDefinition[] relationships =
                ((from x in customDiagram.ElementDefinitions where x.BasicType == BasicElementType.Connection select x)).ToArray<ElementDefinition>();

            this.relationshipComboBox.Items.Clear();
            // The first entry is a plain string, not an ElementDefinition, so choosing it leaves
            // relationship as null in BindConnectionGridData and in the cell handler.
            this.relationshipComboBox.Items.Add("<All>");
            this.relationshipComboBox.Items.AddRange(relationships);
            this.relationshipComboBox.SelectedIndex = 0;

            // BindConnectionGrid then rebuilds the matrix from the current elements and fills it
            // for the relationship now selected.
            this.BindConnectionGrid();
        }

        private void BindConnectionGrid()
        {
            // LINQ's OrderBy is stable, so the second sort groups connection elements after all
            // other elements while keeping name order within each group. For example, Link
            // (connection), B and A come out as A, B, Link.
            List<ElementDefinition> rows = customDiagram.ElementDefinitions.OrderBy(x => x.Name).OrderBy(x => x.BasicType == BasicElementType.Connection ? 1 : 0).ToList();
            // The same ordered list is used for both the columns, the targets, and the rows, the
            // sources, so the matrix is square.
            this.elementsInConnetionGrid = rows;

            this.connectionsGrid.Clear();
            this.connectionsGrid.AddRow(false);
            this.connectionsGrid.AddColumn("", "From \\ To");
            foreach (ElementDefinition elementDefinition in rows)
            {
                GridColumn column =
                    new GridColumn(this.connectionsGrid.Data, elementDefinition.Name, elementDefinition.Name, true);
                column.Tag = elementDefinition;
                column.Type = typeof(bool);
                column.IsEditable = true;
                this.connectionsGrid.AddColumn(column);
            }

            foreach (ElementDefinition row in rows)
            {
                // The row Tag holds the source element that the cell handler and
                // BindConnectionGridData cast back.
                this.connectionsGrid.AddRow(new object[] { row.Name }).Tag = row;
            }

            this.BindConnectionGridData();
        }

        private void relationshipComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the relationship refills cell values only; the rows and columns stay as
            // they are.
            this.BindConnectionGridData();
        }

        private void BindConnectionGridData()
        {
            ElementDefinition relationship = null;
            if (this.relationshipComboBox.SelectedItem is ElementDefinition)
            {
                relationship = (ElementDefinition)this.relationshipComboBox.SelectedItem;
            }

            this.connectionsGrid.BeginUpdate();
            for (int row = 1; row < this.connectionsGrid.Data.Rows.Count; row++)
            {
                ElementDefinition source = (ElementDefinition)this.connectionsGrid.Data.Rows[row].Tag;
                for (int column = 1; column < this.connectionsGrid.Data.Columns.Count; column++)
                {
                    ElementDefinition target = (ElementDefinition)this.connectionsGrid.Data.Columns[column].Tag;
                    // Each cell is set from the model's HasConnection answer for the source of its
                    // row, the target of its column and the selected relationship, which is null
                    // for the first entry.
                    bool connectionExists = this.customDiagram.HasConnection(source, target, relationship);
                    GridCell cell = this.connectionsGrid.Data.GetCell(column, row);
                    if (cell != null)
                    {
                        cell.Value = connectionExists;
                    }
                }
            }
            this.connectionsGrid.EndUpdate();
        }

        private void connectionsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Edits in the header row or the name column are ignored; only matrix cells map to a
            // source and target pair.
            if (e.RowIndex > 0 && e.ColumnIndex > 0)
            {
                GridRow row = this.connectionsGrid.Data.Rows[e.RowIndex];
                GridColumn column = this.connectionsGrid.Data.Columns[e.ColumnIndex];
                ElementDefinition source = (ElementDefinition)row.Tag;
                ElementDefinition target = (ElementDefinition)column.Tag;
                ElementDefinition relationship = null;
                if (this.relationshipComboBox.SelectedItem is ElementDefinition)
                {
                    relationship = (ElementDefinition)this.relationshipComboBox.SelectedItem;
                }
                // NewValue is cast to bool, which relies on every matrix column being typed as
                // bool, as BindConnectionGrid sets it.
                if ((bool)e.NewValue)
                {
                    customDiagram.AddConnection(source, target, relationship);
                }
                else
                {
                    customDiagram.RemoveConnection(source, target, relationship);
                }
                this.changed = true;
            }
        }

        private void nestingGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            if (e.RowIndex > 0 && e.ColumnIndex > 0)
            {
                GridRow row = this.nestingGrid.Data.Rows[e.RowIndex];
                GridColumn column = this.nestingGrid.Data.Columns[e.ColumnIndex];
                ElementDefinition container = (ElementDefinition)row.Tag;
                ElementDefinition nested = (ElementDefinition)column.Tag;
                // Checking a cell allows the column's element inside the row's container, and
                // unchecking removes that permission from the model.
                if ((bool)e.NewValue)
                {
                    customDiagram.AddAllowedNesting(container, nested);
                }
                else
                {
                    customDiagram.RemoveAllowedNesting(container, nested);
                }
                this.changed = true;
            }
        }

        private void nestingAllButton_Click(object sender, EventArgs e)
        {
            this.nestingGrid.BeginUpdate();
            for (int row = 1; row < this.nestingGrid.Data.Rows.Count; row++)
            {
                for (int column = 1; column < this.nestingGrid.Data.Columns.Count; column++)
                {
                    GridCell cell = this.nestingGrid.Data.GetCell(column, row);
                    if (cell == null) continue;
                    // Same rules as the connection All button: only cells not already true are set
                    // and reported, so the model gets AddAllowedNesting for each one.
                    if (!(cell.Value is bool) || (bool)cell.Value == false)
                    {
                        cell.Value = true;
                        this.nestingGrid_CellEdited(this.nestingGrid, new CellEditedEventArgs(cell.Value, row, column));
                    }
                }
            }
            this.nestingGrid.EndUpdate();
        }

        private void nestingNoneButton_Click(object sender, EventArgs e)
        {
            this.nestingGrid.BeginUpdate();
            for (int row = 1; row < this.nestingGrid.Data.Rows.Count; row++)
            {
                for (int column = 1; column < this.nestingGrid.Data.Columns.Count; column++)
                {
                    GridCell cell = this.nestingGrid.Data.GetCell(column, row);
                    if (cell == null) continue;
                    // Non-bool cells and true cells are set to false and reported as
                    // RemoveAllowedNesting calls.
                    if (!(cell.Value is bool) || (bool)cell.Value == true)
                    {
                        cell.Value = false;
                        this.nestingGrid_CellEdited(this.nestingGrid, new CellEditedEventArgs(cell.Value, row, column));
                    }
                }
            }
            this.nestingGrid.EndUpdate();
        }

        private void nestingInvertButton_Click(object sender, EventArgs e)
        {
            this.nestingGrid.BeginUpdate();
            for (int row = 1; row < this.nestingGrid.Data.Rows.Count; row++)
            {
                for (int column = 1; column < this.nestingGrid.Data.Columns.Count; column++)
                {
                    GridCell cell = this.nestingGrid.Data.GetCell(column, row);
                    if (cell == null) continue;
                    // Every cell is reported; a non-bool value is treated as false and so becomes
                    // true.
                    if (cell.Value is bool)
                    {
                        cell.Value = !((bool)cell.Value);
                    }
                    else
                    {
                        cell.Value = true;
                    }
                    this.nestingGrid_CellEdited(this.nestingGrid, new CellEditedEventArgs(cell.Value, row, column));
                }
            }
            this.nestingGrid.EndUpdate();

        }

        private void elementsGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double click edits the element in the current row, just as the edit button does.
            EditSelected();
        }

        private void moveUpToolStripButton_Click(object sender, EventArgs e)
        {
            // The grid moves the row first; the model list is then rebuilt from the new row order.
            this.elementsGrid.MoveUpSelectedRows();
            UpdateOrderInDiagram();
        }

        private void UpdateOrderInDiagram()
        {
            // ElementDefinitions is rebuilt from the grid's row order, starting below the header
            // row and skipping rows with no element. For example, rows A, B, C with C moved up
            // give A, C, B in the model.
            customDiagram.ElementDefinitions.Clear();
            for (int row = 1; row < this.elementsGrid.Data.Rows.Count; row++)
            {
                GridCell cell = this.elementsGrid.Data.GetCell(elementColumn, row);
                if (cell != null && cell.Value is ElementDefinition)
                {
                    ElementDefinition element = (ElementDefinition)cell.Value;
                    customDiagram.ElementDefinitions.Add(element);
                }
            }
            this.changed = true;
        }

        private void moveDownToolStripButton_Click(object sender, EventArgs e)
        {
            this.elementsGrid.MoveDownSelectedRows();
            UpdateOrderInDiagram();
        }

        private void elementsGrid_RowMoved(object sender, RowMovedEventArgs e)
        {
            // Rows dragged by the user, which elementsGrid allows, are synced to the model in the
            // same way as the move buttons.
            UpdateOrderInDiagram();
        }

        private void browseIconButton_Click(object sender, EventArgs e)
        {
            string path = null;
            Image image = DialogUtils.OpenImageDialog(this, out path);
            // Only Bitmap results are accepted; a null result or any other Image type leaves the
            // icon and the changed flag as they were.
            if (image is Bitmap)
            {
                this.SetIcon((Bitmap)image);
                this.changed = true;
            }

        }

        private void SetIcon(Image image)
        {
            // The icon is kept in three places: this field, the preview box and the model, so that
            // saving writes the image shown.
            this.selectedIcon = image;
            this.iconPictureBox.BackgroundImage = image;
            this.customDiagram.Icon = image;
        }

        private void CustomDiagramCreatorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only for unsaved user edits on a close that did not return OK;
            // any answer other than Yes cancels the close and resets DialogResult to None.
            if (DialogResult != DialogResult.OK &&  this.changed)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("CloseCustomDiagramEditor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        /// <returns>The thumbnail to display for this form in TabSwitch.</returns>
        public Image GetThumbnail()
        {
            // The resource is read once and then reused by every instance through the static
            // field.
            if (myIcon == null)
            {
                myIcon = Resources.CustomDiagramEditor;
            }
            return myIcon;
        }

        /// <summary>
        /// Returns true if the aspect ratio of the thumbnail should be maintained.
        /// </summary>
        /// <returns></returns>
        public bool MaintainAspectRatio()
        {
            // The thumbnail is always drawn with its original proportions.
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the designer container are released only on an explicit dispose, not
            // when called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDiagramCreatorForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.browseIconButton = new System.Windows.Forms.Button();
            this.iconLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.diagramNameLabel = new System.Windows.Forms.Label();
            this.elementsTabPage = new System.Windows.Forms.TabPage();
            this.elementsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.elementsToolStrip = new System.Windows.Forms.ToolStrip();
            this.addElementToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.allowedConnectionsTabPage = new System.Windows.Forms.TabPage();
            this.connectionsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.relationshipPanel = new System.Windows.Forms.Panel();
            this.invertButton = new System.Windows.Forms.Button();
            this.noneButton = new System.Windows.Forms.Button();
            this.allButton = new System.Windows.Forms.Button();
            this.relationshipLabel = new System.Windows.Forms.Label();
            this.relationshipComboBox = new System.Windows.Forms.ComboBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.nestingGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.nestingPanel = new System.Windows.Forms.Panel();
            this.nestingInvertButton = new System.Windows.Forms.Button();
            this.nestingNoneButton = new System.Windows.Forms.Button();
            this.nestingAllButton = new System.Windows.Forms.Button();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.elementsTabPage.SuspendLayout();
            this.elementsToolStrip.SuspendLayout();
            this.allowedConnectionsTabPage.SuspendLayout();
            this.relationshipPanel.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.nestingPanel.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.generalTabPage);
            this.tabControl.Controls.Add(this.elementsTabPage);
            this.tabControl.Controls.Add(this.allowedConnectionsTabPage);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(737, 449);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.iconPictureBox);
            this.generalTabPage.Controls.Add(this.browseIconButton);
            this.generalTabPage.Controls.Add(this.iconLabel);
            this.generalTabPage.Controls.Add(this.descriptionTextBox);
            this.generalTabPage.Controls.Add(this.descriptionLabel);
            this.generalTabPage.Controls.Add(this.nameTextBox);
            this.generalTabPage.Controls.Add(this.diagramNameLabel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(729, 423);
            this.generalTabPage.TabIndex = 2;
            this.generalTabPage.Text = "##General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.iconPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.iconPictureBox.Location = new System.Drawing.Point(145, 130);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(64, 64);
            this.iconPictureBox.TabIndex = 29;
            this.iconPictureBox.TabStop = false;
            // 
            // browseIconButton
            // 
            this.browseIconButton.Location = new System.Drawing.Point(215, 171);
            this.browseIconButton.Name = "browseIconButton";
            this.browseIconButton.Size = new System.Drawing.Size(75, 23);
            this.browseIconButton.TabIndex = 27;
            this.browseIconButton.Text = "##Browse";
            this.browseIconButton.UseVisualStyleBackColor = true;
            this.browseIconButton.Click += new System.EventHandler(this.browseIconButton_Click);
            // 
            // iconLabel
            // 
            this.iconLabel.AutoSize = true;
            this.iconLabel.Location = new System.Drawing.Point(8, 130);
            this.iconLabel.Name = "iconLabel";
            this.iconLabel.Size = new System.Drawing.Size(42, 13);
            this.iconLabel.TabIndex = 28;
            this.iconLabel.Text = "##Icon";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Location = new System.Drawing.Point(145, 32);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(576, 92);
            this.descriptionTextBox.TabIndex = 3;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(8, 35);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(113, 13);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "##DiagramDescription";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(145, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(576, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // diagramNameLabel
            // 
            this.diagramNameLabel.AutoSize = true;
            this.diagramNameLabel.Location = new System.Drawing.Point(8, 9);
            this.diagramNameLabel.Name = "diagramNameLabel";
            this.diagramNameLabel.Size = new System.Drawing.Size(88, 13);
            this.diagramNameLabel.TabIndex = 0;
            this.diagramNameLabel.Text = "##DiagramName";
            // 
            // elementsTabPage
            // 
            this.elementsTabPage.Controls.Add(this.elementsGrid);
            this.elementsTabPage.Controls.Add(this.elementsToolStrip);
            this.elementsTabPage.Location = new System.Drawing.Point(4, 22);
            this.elementsTabPage.Name = "elementsTabPage";
            this.elementsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.elementsTabPage.Size = new System.Drawing.Size(729, 423);
            this.elementsTabPage.TabIndex = 0;
            this.elementsTabPage.Text = "##Elements";
            this.elementsTabPage.UseVisualStyleBackColor = true;
            // 
            // elementsGrid
            // 
            this.elementsGrid.AllowAddNewRow = false;
            this.elementsGrid.AllowColumnDrag = false;
            this.elementsGrid.AllowMultiSelect = false;
            this.elementsGrid.AllowRowDrag = true;
            this.elementsGrid.AllowSort = false;
            this.elementsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.elementsGrid.CurrentColumnIndex = 1;
            this.elementsGrid.CurrentRowIndex = 1;
            this.elementsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Click;
            this.elementsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.elementsGrid.FixedColumns = 1;
            this.elementsGrid.FixedRows = 1;
            this.elementsGrid.Location = new System.Drawing.Point(3, 28);
            this.elementsGrid.Name = "elementsGrid";
            this.elementsGrid.OffsetX = 0;
            this.elementsGrid.OffsetY = 0;
            this.elementsGrid.Size = new System.Drawing.Size(723, 392);
            this.elementsGrid.TabIndex = 2;
            this.elementsGrid.VerticalTextInColumns = false;
            this.elementsGrid.Zoom = 1F;
            this.elementsGrid.RowMoved += new GarreTix.Controls.FastGrid.FastGrid.RowMovedEventHandler(this.elementsGrid_RowMoved);
            this.elementsGrid.DoubleClick += new System.EventHandler(this.elementsGrid_DoubleClick);
            // 
            // elementsToolStrip
            // 
            this.elementsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addElementToolStripButton,
            this.editToolStripButton,
            this.deleteToolStripButton,
            this.toolStripSeparator1,
            this.moveUpToolStripButton,
            this.moveDownToolStripButton});
            this.elementsToolStrip.Location = new System.Drawing.Point(3, 3);
            this.elementsToolStrip.Name = "elementsToolStrip";
            this.elementsToolStrip.Size = new System.Drawing.Size(723, 25);
            this.elementsToolStrip.TabIndex = 3;
            this.elementsToolStrip.Text = "toolStrip1";
            // 
            // addElementToolStripButton
            // 
            this.addElementToolStripButton.Image = global::ElleRen.Properties.Resources.add;
            this.addElementToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addElementToolStripButton.Name = "addElementToolStripButton";
            this.addElementToolStripButton.Size = new System.Drawing.Size(130, 22);
            this.addElementToolStripButton.Text = "##AddNewElement";
            this.addElementToolStripButton.Click += new System.EventHandler(this.addElementToolStripButton_Click);
            // 
            // editToolStripButton
            // 
            this.editToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editToolStripButton.Image = global::ElleRen.Properties.Resources.Edit;
            this.editToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editToolStripButton.Name = "editToolStripButton";
            this.editToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.editToolStripButton.Text = "##EditElement";
            this.editToolStripButton.Click += new System.EventHandler(this.editToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = global::ElleRen.Properties.Resources.Delete;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteToolStripButton.Text = "##DeleteElement";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // moveUpToolStripButton
            // 
            this.moveUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveUpToolStripButton.Image = global::ElleRen.Properties.Resources.MoveUp;
            this.moveUpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveUpToolStripButton.Name = "moveUpToolStripButton";
            this.moveUpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.moveUpToolStripButton.Text = "##MoveUp";
            this.moveUpToolStripButton.Click += new System.EventHandler(this.moveUpToolStripButton_Click);
            // 
            // moveDownToolStripButton
            // 
            this.moveDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveDownToolStripButton.Image = global::ElleRen.Properties.Resources.MoveDown;
            this.moveDownToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveDownToolStripButton.Name = "moveDownToolStripButton";
            this.moveDownToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.moveDownToolStripButton.Text = "##MoveDown";
            this.moveDownToolStripButton.Click += new System.EventHandler(this.moveDownToolStripButton_Click);
            // 
            // allowedConnectionsTabPage
            // 
            this.allowedConnectionsTabPage.Controls.Add(this.connectionsGrid);
            this.allowedConnectionsTabPage.Controls.Add(this.relationshipPanel);
            this.allowedConnectionsTabPage.Location = new System.Drawing.Point(4, 22);
            this.allowedConnectionsTabPage.Name = "allowedConnectionsTabPage";
            this.allowedConnectionsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.allowedConnectionsTabPage.Size = new System.Drawing.Size(729, 423);
            this.allowedConnectionsTabPage.TabIndex = 1;
            this.allowedConnectionsTabPage.Text = "##AllowedConnections";
            this.allowedConnectionsTabPage.UseVisualStyleBackColor = true;
            // 
            // connectionsGrid
            // 
            this.connectionsGrid.AllowAddNewRow = false;
            this.connectionsGrid.AllowColumnDrag = false;
            this.connectionsGrid.AllowMultiSelect = false;
            this.connectionsGrid.AllowRowDrag = false;
            this.connectionsGrid.AllowSort = true;
            this.connectionsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.connectionsGrid.CurrentColumnIndex = 1;
            this.connectionsGrid.CurrentRowIndex = 1;
            this.connectionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Click;
            this.connectionsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.connectionsGrid.FixedColumns = 1;
            this.connectionsGrid.FixedRows = 1;
            this.connectionsGrid.Location = new System.Drawing.Point(3, 31);
            this.connectionsGrid.Name = "connectionsGrid";
            this.connectionsGrid.OffsetX = 0;
            this.connectionsGrid.OffsetY = 0;
            this.connectionsGrid.Size = new System.Drawing.Size(723, 389);
            this.connectionsGrid.TabIndex = 1;
            this.connectionsGrid.VerticalTextInColumns = false;
            this.connectionsGrid.Zoom = 1F;
            this.connectionsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.connectionsGrid_CellEdited);
            // 
            // relationshipPanel
            // 
            this.relationshipPanel.Controls.Add(this.invertButton);
            this.relationshipPanel.Controls.Add(this.noneButton);
            this.relationshipPanel.Controls.Add(this.allButton);
            this.relationshipPanel.Controls.Add(this.relationshipLabel);
            this.relationshipPanel.Controls.Add(this.relationshipComboBox);
            this.relationshipPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.relationshipPanel.Location = new System.Drawing.Point(3, 3);
            this.relationshipPanel.Name = "relationshipPanel";
            this.relationshipPanel.Size = new System.Drawing.Size(723, 28);
            this.relationshipPanel.TabIndex = 0;
            // 
            // invertButton
            // 
            this.invertButton.Location = new System.Drawing.Point(530, 3);
            this.invertButton.Name = "invertButton";
            this.invertButton.Size = new System.Drawing.Size(75, 23);
            this.invertButton.TabIndex = 3;
            this.invertButton.Text = "##Invert";
            this.invertButton.UseVisualStyleBackColor = true;
            this.invertButton.Click += new System.EventHandler(this.invertButton_Click);
            // 
            // noneButton
            // 
            this.noneButton.Location = new System.Drawing.Point(449, 3);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new System.Drawing.Size(75, 23);
            this.noneButton.TabIndex = 2;
            this.noneButton.Text = "##None";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new System.EventHandler(this.noneButton_Click);
            // 
            // allButton
            // 
            this.allButton.Location = new System.Drawing.Point(368, 3);
            this.allButton.Name = "allButton";
            this.allButton.Size = new System.Drawing.Size(75, 23);
            this.allButton.TabIndex = 1;
            this.allButton.Text = "##All";
            this.allButton.UseVisualStyleBackColor = true;
            this.allButton.Click += new System.EventHandler(this.allButton_Click);
            // 
            // relationshipLabel
            // 
            this.relationshipLabel.AutoSize = true;
            this.relationshipLabel.Location = new System.Drawing.Point(3, 6);
            this.relationshipLabel.Name = "relationshipLabel";
            this.relationshipLabel.Size = new System.Drawing.Size(79, 13);
            this.relationshipLabel.TabIndex = 1;
            this.relationshipLabel.Text = "##Relationship";
            // 
            // relationshipComboBox
            // 
            this.relationshipComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relationshipComboBox.FormattingEnabled = true;
            this.relationshipComboBox.Location = new System.Drawing.Point(119, 3);
            this.relationshipComboBox.Name = "relationshipComboBox";
            this.relationshipComboBox.Size = new System.Drawing.Size(243, 21);
            this.relationshipComboBox.TabIndex = 0;
            this.relationshipComboBox.SelectedIndexChanged += new System.EventHandler(this.relationshipComboBox_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.nestingGrid);
            this.tabPage1.Controls.Add(this.nestingPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(729, 423);
            this.tabPage1.TabIndex = 3;
            this.tabPage1.Text = "##AllowedNesting";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // nestingGrid
            // 
            this.nestingGrid.AllowAddNewRow = false;
            this.nestingGrid.AllowColumnDrag = false;
            this.nestingGrid.AllowMultiSelect = false;
            this.nestingGrid.AllowRowDrag = false;
            this.nestingGrid.AllowSort = true;
            this.nestingGrid.BackColor = System.Drawing.SystemColors.Window;
            this.nestingGrid.CurrentColumnIndex = 1;
            this.nestingGrid.CurrentRowIndex = 1;
            this.nestingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nestingGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Click;
            this.nestingGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.DoubleClick;
            this.nestingGrid.FixedColumns = 1;
            this.nestingGrid.FixedRows = 1;
            this.nestingGrid.Location = new System.Drawing.Point(3, 31);
            this.nestingGrid.Name = "nestingGrid";
            this.nestingGrid.OffsetX = 0;
            this.nestingGrid.OffsetY = 0;
            this.nestingGrid.Size = new System.Drawing.Size(723, 389);
            this.nestingGrid.TabIndex = 2;
            this.nestingGrid.VerticalTextInColumns = false;
            this.nestingGrid.Zoom = 1F;
            this.nestingGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.nestingGrid_CellEdited);
            // 
            // nestingPanel
            // 
            this.nestingPanel.Controls.Add(this.nestingInvertButton);
            this.nestingPanel.Controls.Add(this.nestingNoneButton);
            this.nestingPanel.Controls.Add(this.nestingAllButton);
            this.nestingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nestingPanel.Location = new System.Drawing.Point(3, 3);
            this.nestingPanel.Name = "nestingPanel";
            this.nestingPanel.Size = new System.Drawing.Size(723, 28);
            this.nestingPanel.TabIndex = 3;
            // 
            // nestingInvertButton
            // 
            this.nestingInvertButton.Location = new System.Drawing.Point(167, 3);
            this.nestingInvertButton.Name = "nestingInvertButton";
            this.nestingInvertButton.Size = new System.Drawing.Size(75, 23);
            this.nestingInvertButton.TabIndex = 3;
            this.nestingInvertButton.Text = "##Invert";
            this.nestingInvertButton.UseVisualStyleBackColor = true;
            this.nestingInvertButton.Click += new System.EventHandler(this.nestingInvertButton_Click);
            // 
            // nestingNoneButton
            // 
            this.nestingNoneButton.Location = new System.Drawing.Point(86, 3);
            this.nestingNoneButton.Name = "nestingNoneButton";
            this.nestingNoneButton.Size = new System.Drawing.Size(75, 23);
            this.nestingNoneButton.TabIndex = 2;
            this.nestingNoneButton.Text = "##None";
            this.nestingNoneButton.UseVisualStyleBackColor = true;
            this.nestingNoneButton.Click += new System.EventHandler(this.nestingNoneButton_Click);
            // 
            // nestingAllButton
            // 
            this.nestingAllButton.Location = new System.Drawing.Point(5, 3);
            this.nestingAllButton.Name = "nestingAllButton";
            this.nestingAllButton.Size = new System.Drawing.Size(75, 23);
            this.nestingAllButton.TabIndex = 1;
            this.nestingAllButton.Text = "##All";
            this.nestingAllButton.UseVisualStyleBackColor = true;
            this.nestingAllButton.Click += new System.EventHandler(this.nestingAllButton_Click);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(737, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.Image = global::ElleRen.Properties.Resources.Save;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(65, 22);
            this.saveToolStripButton.Text = "##Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // CustomDiagramCreatorForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 474);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.mainToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CustomDiagramCreatorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomDiagramCreatorForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomDiagramCreatorForm_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.elementsTabPage.ResumeLayout(false);
            this.elementsTabPage.PerformLayout();
            this.elementsToolStrip.ResumeLayout(false);
            this.elementsToolStrip.PerformLayout();
            this.allowedConnectionsTabPage.ResumeLayout(false);
            this.relationshipPanel.ResumeLayout(false);
            this.relationshipPanel.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.nestingPanel.ResumeLayout(false);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
