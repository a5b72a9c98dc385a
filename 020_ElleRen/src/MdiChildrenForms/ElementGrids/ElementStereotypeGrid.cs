/*
 * Shows a matrix of model elements (rows) against stereotype names (columns), with a checkbox cell
 * for each pair. Ticking or clearing a cell runs an add or remove stereotype command through the
 * project. Setting Project loads the elements, builds the grid and subscribes to the project's
 * command events. Those events rebuild the grid at once only while the hosting MDI child is
 * active; otherwise a flag holds the rebuild until TryToUpdate is called. Toolbar buttons pick
 * which stereotypes and elements appear, and stereotypes the user dropped are remembered so later
 * rebuilds leave them out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands;

namespace ElleRen.Forms.ElementGrids
{
    public class ElementStereotypeGrid : UserControl, ILocalizable
    {
        /// <summary>
        /// Set when a command arrives while this control's form is not the active MDI child;
        /// TryToUpdate clears it and rebuilds.
        /// </summary>
        private bool updateOnActivation = false;

        /// <summary>
        /// Column names in grid order: stereotypes[i] is grid column i + 1, because column 0 holds
        /// element names.
        /// </summary>
        List<string> stereotypes = new List<string>();
        /// <summary>
        /// Names the user deselected in the chooser; BindStereotypes strips them even when elements
        /// still carry them.
        /// </summary>
        List<string> removedStereotypes = new List<string>();

        List<IModelElement> elements = new List<IModelElement>();
        /// <summary>
        /// Passed with the current list to ElementGridUtils.UpdateElements whenever the element
        /// selection changes.
        /// </summary>
        List<IModelElement> removedElements = new List<IModelElement>();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                // Replaces any earlier element selection with the project's element list before
                // the first rebuild.
                elements = project.GetElements(true, true, true);
                UpdateContent();
                project.CommandExecuted += project_CommandExecuted;
                project.CommandUndone += project_CommandUndone;
                project.CommandRedone += project_CommandRedone;
            }
        }
        Project project;

        public ElementStereotypeGrid()
        {
            InitializeComponent();

            // Stereotypes is still empty here, so this yields only the header row and the name
            // column.
            InitializeGrid();

            ApplyLocalization();

            mainToolStrip.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultToolStripRenderer;
        }

        private void BindStereotypes(List<IModelElement> elements)
        {
            // Example: elements with stereotypes {b, a} and {a}, stereotypes = [c] and removed =
            // [b] give [b, a], then [b, a, c], then [a, c] after sorting.
            List<string> allStereotypes = elements.SelectMany(x => x.Stereotypes).Select(x => x.Name).Distinct().ToList();

            // The union keeps names picked in the chooser that no element has yet, so they still
            // get a column to tick.
            allStereotypes = allStereotypes.Union(stereotypes).ToList();

            foreach (var stereotype in removedStereotypes)
            {
                // Distinct and Union leave at most one copy of each name, so a single Remove
                // clears it.
                allStereotypes.Remove(stereotype);
            }

            stereotypes = allStereotypes.OrderBy(x => x).ToList();
        }

        private void BindGrid()
        {
            // The fixed header row stays; only element rows are rebuilt.
            grid.ClearNonFixedRows();

            foreach (var element in elements)
            {
                List<object> row = new List<object>();
                row.Add(element.Name);

                foreach (var stereotype in stereotypes)
                {
                    // Cells are added in stereotypes order, so each cell lands under the column
                    // built from the same name.
                    bool hasStereotype = element.Stereotypes.Contains(stereotype);
                    row.Add(hasStereotype);
                }

                GridRow gridRow = grid.AddRow(row.ToArray());

                // grid_CellEdited reads the element back from this Tag to know which element to
                // change.
                gridRow.Tag = element;
            }
        }

        private void InitializeGrid()
        {
            // Clear drops all rows and columns; row 0 is re-added as the fixed header and column 0
            // holds names.
            grid.Clear();
            grid.AddRow();

            grid.AddColumn("", "");
            grid.FixedRows = 1;
            grid.FixedColumns = 1;

            // Tall header row for the vertical column titles the designer turns on.
            grid.Data.Rows[0].BasicHeight = 120;

            foreach (var stereotype in stereotypes)
            {
                var column = grid.AddEditableColumn(stereotype, stereotype, 20);
                // The name is kept in the Tag so grid_CellEdited can tell which stereotype a cell
                // stands for.
                column.Tag = stereotype;
                column.Type = typeof(bool);
            }
        }

        private void grid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // Only checkbox edits act; the name column is fixed and its cells cannot be edited.
            if (e.NewValue is bool)
            {
                GridColumn column = grid.Data.GetColumn(e.ColumnIndex);
                GridRow row = grid.Data.Rows[e.RowIndex];
                string columnValue = (string)column.Tag;
                // The row's Tag is cast to ModelElement and then to the stereotypable interface; a
                // Tag of another type throws InvalidCastException.
                ModelElement currentElement = (ModelElement)row.Tag;

                Command command;
                if (((bool)e.NewValue) == true)
                {
                    command = new AddStereotypeCommand((ElleRen.Core.DiagramItems.Stereotyping.IStereotypableElement)currentElement, columnValue);
                }
                else
                {
                    command = new RemoveStereotypeCommand((ElleRen.Core.DiagramItems.Stereotyping.IStereotypableElement)currentElement, columnValue);
                }

                // Running through the project raises CommandExecuted, which leads back to
                // UpdateContent and a full rebuild.
                project.Execute(command);
            }
        }

        void project_CommandExecuted(object sender, EventArgs e)
        {
            UpdateOnCommand();
        }

        void project_CommandRedone(object sender, EventArgs e)
        {
            UpdateOnCommand();
        }

        void project_CommandUndone(object sender, EventArgs e)
        {
            UpdateOnCommand();
        }

        private void UpdateOnCommand()
        {
            // A form with no MDI parent, or one that is not the active child, only marks the grid
            // for a later update.
            if (ParentForm != null && ParentForm.MdiParent != null && ParentForm.MdiParent.ActiveMdiChild == ParentForm)
            {
                UpdateContent();
            }
            else
            {
                updateOnActivation = true;
            }
        }

        public void TryToUpdate()
        {
            if (updateOnActivation == true)
            {
                // The flag is cleared first, so a second call does nothing until another command
                // arrives.
                updateOnActivation = false;
                UpdateContent();
            }
        }

        public void UpdateContent()
        {
            // Stereotypes must be merged before InitializeGrid builds the columns, and BindGrid
            // fills rows against those same columns.
            BindStereotypes(elements);
            InitializeGrid();
            BindGrid();
        }

        private void chooseStereotypesToolStripButton_Click(object sender, EventArgs e)
        {
            ChooseStereotypesForm chooseStereotypesForm = new ChooseStereotypesForm(stereotypes);
            if (chooseStereotypesForm.ShowDialog() == DialogResult.OK)
            {
                List<string> resultStereotypes = chooseStereotypesForm.SelectedStereotypes;

                // Example: stereotypes [a, b] and chooser result [b, c] mark a as removed; b and c
                // are not in the removed list, so nothing is taken off it.
                foreach (var stereotype in stereotypes)
                {
                    if (resultStereotypes.Contains(stereotype) == false)
                    {
                        removedStereotypes.Add(stereotype);
                    }
                }

                foreach (var stereotype in resultStereotypes)
                {
                    if (removedStereotypes.Contains(stereotype) == true)
                    {
                        removedStereotypes.Remove(stereotype);
                    }
                }

                // The chooser's list replaces the columns as given; BindStereotypes re-merges and
                // sorts it next.
                stereotypes = resultStereotypes;

                UpdateContent();
            }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer sl = Localizer.Instance.GetControlLocalizer(this);

            sl.AutoLocalizeControl(this);

            return sl;
        }

        public string LocalizedFormName
        {
            get { return "ElementStereotypeGrid"; }
        }

        private void chooseElementsToolStripButton_Click(object sender, EventArgs e)
        {
            MultipleElementsPickerForm mepf = new MultipleElementsPickerForm(this.project, this.elements);
            if (mepf.ShowDialog() == DialogResult.OK)
            {
                var resultElements = mepf.SelectedModelElements;

                // The new element list takes effect only through the rebuild that follows.
                elements = ElementGridUtils.UpdateElements(removedElements, elements, resultElements);

                UpdateContent();

            }
        }

        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            UpdateContent();
        }

        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            // Writing out the grid is left entirely to the FastGrid control.
            grid.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The project's events hold references to these handlers, so they are detached to let
            // the control be collected.
            if (this.project != null)
            {
                project.CommandExecuted -= project_CommandExecuted;
                project.CommandUndone -= project_CommandUndone;
                project.CommandRedone -= project_CommandRedone;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new GarreTix.Controls.FastGrid.FastGrid();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.chooseStereotypesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chooseElementsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowMultiSelect = true;
            this.grid.AllowRowDrag = false;
            this.grid.AllowSort = true;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.CurrentColumnIndex = 1;
            this.grid.CurrentRowIndex = 1;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnSingleClick;
            this.grid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Disabled;
            this.grid.FixedColumns = 1;
            this.grid.FixedRows = 1;
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.OffsetX = 0;
            this.grid.OffsetY = 0;
            this.grid.Size = new System.Drawing.Size(635, 432);
            this.grid.TabIndex = 1;
            this.grid.VerticalTextInColumns = true;
            this.grid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.grid_CellEdited);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseStereotypesToolStripButton,
            this.chooseElementsToolStripButton,
            this.toolStripSeparator1,
            this.refreshToolStripButton,
            this.toolStripSeparator2,
            this.exportToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(635, 25);
            this.mainToolStrip.TabIndex = 3;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // chooseStereotypesToolStripButton
            // 
            this.chooseStereotypesToolStripButton.Image = global::ElleRen.Properties.Resources.Edit;
            this.chooseStereotypesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chooseStereotypesToolStripButton.Name = "chooseStereotypesToolStripButton";
            this.chooseStereotypesToolStripButton.Size = new System.Drawing.Size(142, 22);
            this.chooseStereotypesToolStripButton.Text = "##ChooseStereotypes";
            this.chooseStereotypesToolStripButton.Click += new System.EventHandler(this.chooseStereotypesToolStripButton_Click);
            // 
            // chooseElementsToolStripButton
            // 
            this.chooseElementsToolStripButton.Image = global::ElleRen.Properties.Resources.Edit;
            this.chooseElementsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chooseElementsToolStripButton.Name = "chooseElementsToolStripButton";
            this.chooseElementsToolStripButton.Size = new System.Drawing.Size(129, 22);
            this.chooseElementsToolStripButton.Text = "##ChooseElements";
            this.chooseElementsToolStripButton.Click += new System.EventHandler(this.chooseElementsToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = global::ElleRen.Properties.Resources.Refresh;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.Text = "##Refresh";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.Image = global::ElleRen.Properties.Resources.Save;
            this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Size = new System.Drawing.Size(74, 22);
            this.exportToolStripButton.Text = "##Export";
            this.exportToolStripButton.Click += new System.EventHandler(this.exportToolStripButton_Click);
            // 
            // ElementStereotypeGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "ElementStereotypeGrid";
            this.Size = new System.Drawing.Size(635, 457);
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FastGrid grid;
        private ToolStrip mainToolStrip;
        private ToolStripButton chooseStereotypesToolStripButton;
        private ToolStripButton chooseElementsToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton refreshToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton exportToolStripButton;

    }
}
