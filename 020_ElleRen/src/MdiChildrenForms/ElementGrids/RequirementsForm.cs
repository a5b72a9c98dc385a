/*
 * Shows the project's SysML requirements in an editable grid, one row per requirement, with the
 * requirement object kept in an unlabelled last column. Each activation first checks that the
 * requirements feature is available, then rebuilds the grid from the project; if the feature is
 * not available, the form disables itself and closes. Edits to the name, custom ID or text cells
 * become commands run through the project. The filter box hides rows by substring, refresh
 * rebuilds the grid and export saves it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.SysML;
using ElleRen.Core.Commands;
using ElleRen.Gui;
using ElleRen.Localization;
using ElleRen.Controls.FastGrid;
using System.Linq;

namespace ElleRen.MdiChildrenForms.ElementGrids
{

    public class RequirementsForm : EnhancedForm
    {
        Project project;
        GridColumn idColumn;
        GridColumn nameColumn;
        GridColumn customIDColumn;
        GridColumn textColumn;
        GridColumn itemColumn;

        private IContainer components;
        private FastGrid grid;
        private ToolStrip mainToolStrip;
        private ToolStripLabel findToolStripLabel;
        private ToolStripTextBox filterTextBox;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton exportToolStripButton;
        private ToolStripButton refreshToolStripButton;
        private ToolStripSeparator toolStripSeparator2;

        public override string LocalizedFormName
        {
            get { return "RequirementsForm"; }
        }

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public RequirementsForm(Project project)
        {
            InitializeComponent();

            this.project = project;
            this.mainToolStrip.Renderer = ApplicationInfo.DefaultToolStripRenderer;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Icon = (System.Drawing.Icon)new ComponentResourceManager(this.GetType()).GetObject("$this.Icon");
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // When the feature is missing, the close is posted with BeginInvoke rather than done
            // inside the activation handler. Disabling first keeps the form from taking input
            // until the posted close runs.
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.Requirements))
            {
                Enabled = false;
                BeginInvoke(new MethodInvoker(CloseIt));
                return;
            }
            // Rebinding on every activation picks up requirements added or changed elsewhere since
            // the form was last active.
            BindData();
        }



        private void CloseIt()
        {
            Close();
        }

        private void InitializeGrid()
        {
            var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, "Form");

            // Row 0 holds the headers and column 0 is a blank 20-pixel fixed column. This is why
            // BindData passes "" as each row's first value and ApplyNameFilter starts at row 1.
            grid.FixedColumns = 1;
            grid.FixedRows = 1;
            grid.Clear();
            grid.AddRow();
            grid.AddColumn("", "", 20);

            //unique ID
            idColumn = new GridColumn(grid.Data, "ID", "ID", false);
            grid.AddColumn(idColumn);

            nameColumn = grid.AddColumn("Name", localizer.Get("Name"));
            nameColumn.IsEditable = true;
            customIDColumn = grid.AddColumn("CID", localizer.Get("ID"));
            customIDColumn.IsEditable = true;
            textColumn = grid.AddColumn("Text", localizer.Get("Text"));
            textColumn.IsEditable = true;

            // Holds the SysMLRequirement itself, so grid_CellEdited can find the row's requirement
            // by the "Item" key.
            itemColumn = new GridColumn(grid.Data, "Item", "", false);

            grid.AddColumn(itemColumn);
        }

        private void BindData()
        {
            // The values given to AddRow follow column order: blank fixed cell, Uid, Name,
            // CustomID, Text, then the requirement object.
            grid.BeginUpdate();

            InitializeGrid();

            GridStyle redStyle = new GridStyle();
            // An alpha of 40 out of 255 gives a faint red tint, marking requirements whose IsUsed
            // is false.
            redStyle.BackgroundColor = System.Drawing.Color.FromArgb(40, System.Drawing.Color.Red);

            // Only items that are SysMLRequirement are kept; other kinds returned by the project
            // are dropped.
            List<SysMLRequirement> items = project.GetItems(true, true, true).Where(x => x is SysMLRequirement).Select(x => (SysMLRequirement)x).ToList();
            foreach (SysMLRequirement item in items)
            {
                GridRow r = grid.AddRow("", item.Uid, item.Name, item.CustomID, item.Text, item);
                if (!item.IsUsed)
                {
                    r.Style = redStyle;
                }
            }

            grid.EndUpdate();
        }


        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
            grid.Save();
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            ApplyNameFilter(filterTextBox.Text);
        }

        private void ApplyNameFilter(string nameFilter)
        {
            // Matching is case-insensitive on both sides, so "temp" shows a row whose text holds
            // "Max Temperature". An empty filter shows every row, since any string contains "".
            nameFilter = nameFilter.ToLower();

            for (int i = 1; i < grid.Data.Rows.Count; i++)  //The first one is just a name
            {
                string name = grid.Data.GetCell(nameColumn, i).Value.ToString().ToLower();

				string customID = grid.Data.GetCell(customIDColumn, i).Value.ToString().ToLower();
				string text = grid.Data.GetCell(textColumn, i).Value.ToString().ToLower();
               

                if (name.Contains(nameFilter) || customID.Contains(nameFilter) || text.Contains(nameFilter))
                {
                    grid.Data.Rows[i].Visible = true;
                }
                else
                {
                    grid.Data.Rows[i].Visible = false;
                }
            }

            // Visibility is set per row first, and the layout is recomputed once after the loop.
            grid.Data.UpdateLayout();
        }



        private void grid_CellEdited(object sender, CellEditedEventArgs e)
        {
            // The requirement is taken from the Item cell of the grid's current row, not from the
            // event arguments. Edits in columns other than the three below are ignored.
            var gridCell = grid.Data.GetCell("Item", grid.CurrentRowIndex);
            if (gridCell == null) return;
            var requirement = gridCell.Value as SysMLRequirement;
            if (requirement == null) return;
            if (e.ColumnIndex == nameColumn.Index)
            {
                // A null new value is turned into an empty string before the command is built; the
                // same holds in the two branches below.
                RenameCommand command = new RenameCommand(requirement, (e.NewValue ?? "").ToString());
                project.Execute(command);
            }
            else if (e.ColumnIndex == customIDColumn.Index)
            {
                SetCustomIDCommand command = new SetCustomIDCommand(requirement, (e.NewValue ?? "").ToString());
                project.Execute(command);
            }
            else if (e.ColumnIndex == textColumn.Index)
            {
                // The text is set through the generic field command, using the field key "text".
                var command = new SetRequirementFieldCommand(requirement, "text", (e.NewValue ?? "").ToString());
                project.Execute(command);
            }
           
        }

        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            BindData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the area below the 25-pixel tool strip, and cells open for editing on
        /// double-click. Fixed cells cannot be edited. Sorting is allowed, while adding rows,
        /// dragging and multi-select are off.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RequirementsForm));
            this.grid = new FastGrid();
            this.mainToolStrip = new ToolStrip();
            this.findToolStripLabel = new ToolStripLabel();
            this.filterTextBox = new ToolStripTextBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.refreshToolStripButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.exportToolStripButton = new ToolStripButton();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowAddNewRow = false;
            this.grid.AllowColumnDrag = false;
            this.grid.AllowMultiSelect = false;
            this.grid.AllowRowDrag = false;
            this.grid.AllowSort = true;
            this.grid.BackColor = System.Drawing.SystemColors.Window;
            this.grid.CurrentColumnIndex = 1;
            this.grid.CurrentRowIndex = 1;
            this.grid.Dock = DockStyle.Fill;
            this.grid.EditStyle = EditStyle.OnDoubleClick;
            this.grid.FixedCellEditStyle = EditStyle.Disabled;
            this.grid.FixedColumns = 1;
            this.grid.FixedRows = 1;
            this.grid.Location = new System.Drawing.Point(0, 25);
            this.grid.Name = "grid";
            this.grid.OffsetX = 0;
            this.grid.OffsetY = 0;
            this.grid.Size = new System.Drawing.Size(584, 390);
            this.grid.TabIndex = 0;
            this.grid.VerticalTextInColumns = false;
            this.grid.Zoom = 1F;
            this.grid.CellEdited += new FastGrid.CellEditedEventHandler(this.grid_CellEdited);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
            this.findToolStripLabel,
            this.filterTextBox,
            this.toolStripSeparator1,
            this.refreshToolStripButton,
            this.toolStripSeparator2,
            this.exportToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(584, 25);
            this.mainToolStrip.TabIndex = 5;
            this.mainToolStrip.Text = "toolStrip1";
            // 
            // findToolStripLabel
            // 
            this.findToolStripLabel.Image = Properties.Resources.Search;
            this.findToolStripLabel.Name = "findToolStripLabel";
            this.findToolStripLabel.Size = new System.Drawing.Size(16, 22);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(150, 25);
            this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = Properties.Resources.Refresh;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.Text = "##Refresh";
            this.refreshToolStripButton.Click += new EventHandler(this.refreshToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // exportToolStripButton
            // 
            this.exportToolStripButton.Image = Properties.Resources.Save;
            this.exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportToolStripButton.Name = "exportToolStripButton";
            this.exportToolStripButton.Size = new System.Drawing.Size(74, 22);
            this.exportToolStripButton.Text = "##Export";
            this.exportToolStripButton.Click += new EventHandler(this.exportToolStripButton_Click);
            // 
            // RequirementsForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(584, 415);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.mainToolStrip);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "RequirementsForm";
            this.Text = "RequirementsForm";
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
