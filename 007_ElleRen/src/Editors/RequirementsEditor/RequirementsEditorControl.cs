/*
 * Shows a requirement diagram's requirements in a three-column grid and turns an edited name into
 * a rename command on the diagram's project. Setting Diagram moves the ContentChanged subscription
 * to the new diagram and rebuilds the rows at once. Later rebuilds run only while the control is
 * visible, with a catch-up rebuild when it becomes visible again. Each row keeps its requirement
 * in Tag, which the edit handler reads back; only the name column can be edited.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.Diagrams.Other;

namespace ElleRen.Editors.RequirementsEditor
{
    /// <summary>
    /// The requirements of a requirement diagram as a table: a row a requirement drawn on it, with
    /// its name, stereotypes and description. A name typed into the table renames the requirement
    /// through an undoable command.
    /// </summary>
    public class RequirementsEditorControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Name = "requirementsGrid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private RequirementDiagram diagram;
        /// <summary>
        /// True while UpdateContent fills the grid, so Grid_CellValueChanged ignores values set by
        /// the code rather than typed by the user.
        /// </summary>
        private bool binding;

        public RequirementsEditorControl()
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "nameColumn", HeaderText = "Name" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "stereotypesColumn", HeaderText = "Stereotypes", ReadOnly = true });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "descriptionColumn", HeaderText = "Description", ReadOnly = true, FillWeight = 200 });
            grid.CellValueChanged += Grid_CellValueChanged;
            Controls.Add(grid);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RequirementDiagram Diagram
        {
            get { return diagram; }
            set
            {
                // Unsubscribing from the replaced diagram stops its later changes from rebuilding
                // this table.
                if (diagram != null)
                    diagram.ContentChanged -= Diagram_ContentChanged;
                diagram = value;
                if (diagram != null)
                    diagram.ContentChanged += Diagram_ContentChanged;
                UpdateContent();
            }
        }

        private void Diagram_ContentChanged(object sender, EventArgs e)
        {
            // Changes made while the control is hidden are skipped here; OnVisibleChanged rebuilds
            // once it is shown again.
            if (Visible)
                UpdateContent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                UpdateContent();
        }

        public void UpdateContent()
        {
            binding = true;
            grid.Rows.Clear();
            if (diagram != null)
            {
                // OfType drops elements that are not requirements, and Distinct keeps one row for
                // a requirement that the diagram shows in several elements.
                foreach (RequirementElement requirement in diagram.AllElements.Select(x => x.ModelElement).OfType<RequirementElement>().Distinct())
                {
                    // Stereotype names are joined with commas, so two stereotypes named A and B
                    // give "A, B"; a missing description gives an empty cell.
                    int index = grid.Rows.Add(requirement.Name, string.Join(", ", requirement.Stereotypes.Select(x => x.Name)), requirement.Description?.Text ?? "");
                    grid.Rows[index].Tag = requirement;
                }
            }
            binding = false;
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below zero is the header row, and column 0 is the only editable one, the
            // name.
            if (binding || e.RowIndex < 0 || e.ColumnIndex != 0 || diagram == null)
                return;
            var requirement = grid.Rows[e.RowIndex].Tag as RequirementElement;
            string name = grid.Rows[e.RowIndex].Cells[0].Value as string;
            // A blank name, or one equal to the current name, executes no command.
            if (requirement != null && !string.IsNullOrWhiteSpace(name) && name != requirement.Name)
                diagram.Project.Execute(new RenameCommand(requirement, requirement, name));
        }
    }
}
