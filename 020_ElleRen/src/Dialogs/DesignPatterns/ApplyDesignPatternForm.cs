/*
 * Lets the user choose how many instances of each role of a design pattern to create, and what to
 * name them, then builds them on a diagram. The grid has one row for each instance, and the row's
 * Tag holds its DesignPatternRole. Add and Remove change how many rows a role has, within that
 * role's limits. OK passes every row's role and name, together with the stored location, to a
 * DesignPatternInstanceBuilder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;
using ElleRen.Patterns.DesignPatterns;

namespace ElleRen.Dialogs.DesignPatterns
{
    /// <summary>
    /// The instances of a design pattern to put on a diagram: one row an instance of a role, with
    /// the name its element gets (a role starts with one instance named as the role; a role that
    /// may occur more than once gets more rows with Add). OK builds the instances at the given
    /// location through one undoable command.
    /// </summary>
    public class ApplyDesignPatternForm : DialogForm
    {
        private readonly DesignPattern designPattern;
        private readonly Diagram diagram;
        private readonly PointF location;
        private readonly DataGridView instancesGrid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private readonly Button addButton = new Button { Text = "##Add", AutoSize = true };
        private readonly Button removeButton = new Button { Text = "##Remove", AutoSize = true };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public ApplyDesignPatternForm(DesignPattern designPattern, Diagram diagram, PointF location)
        {
            this.designPattern = designPattern;
            this.diagram = diagram;
            this.location = location;
            instancesGrid.Columns.Add("RoleColumn", "##Role");
            instancesGrid.Columns.Add("NameColumn", "##Name");
            instancesGrid.Columns[0].ReadOnly = true;
            // Every role gets at least one row even when its minimum is 0; a minimum of 3 gives
            // three rows, each named after the role.
            foreach (var role in designPattern.Roles.Values)
                for (int i = 0; i < Math.Max(1, role.MinimalOccurance); i++)
                    AddRow(role);
            var rowButtons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true };
            rowButtons.Controls.Add(addButton);
            rowButtons.Controls.Add(removeButton);
            addButton.Click += (s, e) => AddInstance();
            removeButton.Click += (s, e) => RemoveInstance();
            okButton.Click += OkButton_Click;
            Controls.Add(instancesGrid);
            Controls.Add(rowButtons);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new Size(460, 320);
            Text = designPattern.Name;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "ApplyDesignPattern";

        /// <summary>
        /// The role of the row holding the current cell, or null when the grid has no current row.
        /// </summary>
        private DesignPatternRole SelectedRole => instancesGrid.CurrentRow?.Tag as DesignPatternRole;

        /// <summary>
        /// Counts rows by reference to the role object, so a row of another role with the same name
        /// is not counted.
        /// </summary>
        private int CountOf(DesignPatternRole role) => instancesGrid.Rows.Cast<DataGridViewRow>().Count(x => x.Tag == role);

        private void AddRow(DesignPatternRole role)
        {
            // Both cells start with the role's name; the first column is read-only, so only the
            // name can be edited.
            int index = instancesGrid.Rows.Add(role.Name, role.Name);
            instancesGrid.Rows[index].Tag = role;
        }

        /// <summary>A role of MaximalOccurance 1 is shared by all instances; above 1 it is the limit, 0 none.</summary>
        private void AddInstance()
        {
            var role = SelectedRole;
            // Adds nothing for a role with MaximalOccurance 1. A maximum above 1 caps the rows: a
            // role with maximum 3 that already has 3 rows gets no more. A maximum of 0 or below
            // sets no limit.
            if (role == null || role.MaximalOccurance == 1 || (role.MaximalOccurance > 1 && CountOf(role) >= role.MaximalOccurance))
                return;
            AddRow(role);
        }

        private void RemoveInstance()
        {
            var role = SelectedRole;
            // A role never drops below max(1, MinimalOccurance) rows, so every role keeps at least
            // one instance.
            if (role != null && CountOf(role) > Math.Max(1, role.MinimalOccurance))
                instancesGrid.Rows.Remove(instancesGrid.CurrentRow);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Rows are passed in grid order, one pair per row, and a null name cell becomes an
            // empty string through Convert.ToString.
            var builder = new DesignPatternInstanceBuilder(designPattern)
            {
                Names = instancesGrid.Rows.Cast<DataGridViewRow>()
                    .Select(x => new KeyValuePair<DesignPatternRole, string>((DesignPatternRole)x.Tag, Convert.ToString(x.Cells[1].Value)))
                    .ToList(),
                TargetLocation = location
            };
            // The build runs inside the click handler; the form then closes because okButton's
            // DialogResult is OK.
            builder.Build(diagram);
        }
    }
}
