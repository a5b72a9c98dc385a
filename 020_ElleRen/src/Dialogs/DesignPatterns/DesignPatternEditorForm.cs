/*
 * Collects a new design pattern's name, catalog, description and per-role instance limits,
 * starting from a map of diagram elements to role names, then saves the pattern to a file in the
 * pattern folder. BindRoles adds one grid row for each distinct non-empty role name, with both
 * limits starting at 1. OK builds a DesignPattern whose roles hold their assigned elements and
 * adds the elements without a role as additional items. The result is exposed through
 * DefinedPattern, which stays null until OK succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Patterns.DesignPatterns;

namespace ElleRen.Dialogs.DesignPatterns
{
    /// <summary>
    /// Second step of creating a design pattern: the pattern's name, catalog and description, and
    /// how many instances each role assigned in the role dialog may have. On OK, DefinedPattern
    /// holds the roles' items (elements without a role are its additional items) and is saved in
    /// the pattern folder.
    /// </summary>
    public class DesignPatternEditorForm : DialogForm
    {
        private readonly Dictionary<IConcreteDiagramElement, string> assignment;
        private DesignPattern definedPattern;

        private TextBox nameTextBox;
        private TextBox catalogTextBox;
        private TextBox descriptionTextBox;
        private DataGridView rolesGrid;
        private Button okButton;
        private Button cancelButton;

        public DesignPatternEditorForm(Dictionary<IConcreteDiagramElement, string> assignment)
        {
            // A null map is treated as empty, which gives a grid with no roles and a pattern with
            // no items.
            this.assignment = assignment ?? new Dictionary<IConcreteDiagramElement, string>();
            InitializeComponent();
            BindRoles();
        }

        public override string LocalizedFormName => "DesignPatternEditorForm";

        public DesignPattern DefinedPattern => definedPattern;

        private void BindRoles()
        {
            foreach (string role in assignment.Values.Where(x => !string.IsNullOrEmpty(x)).Distinct())
                rolesGrid.Rows.Add(role, 1, 1);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // A pattern is kept in a file named after it, so a name is required.
            if (string.IsNullOrWhiteSpace(nameTextBox.Text))
            {
                // Setting DialogResult to None keeps the dialog open even though the OK button
                // carries DialogResult.OK.
                DialogResult = DialogResult.None;
                nameTextBox.Focus();
                return;
            }

            var pattern = new DesignPattern
            {
                Name = nameTextBox.Text.Trim(),
                CatalogName = catalogTextBox.Text,
                Description = descriptionTextBox.Text
            };
            foreach (DataGridViewRow row in rolesGrid.Rows)
            {
                string roleName = (string)row.Cells[0].Value;
                var role = new DesignPatternRole
                {
                    Name = roleName,
                    MinimalOccurance = ReadCount(row.Cells[1].Value, 1),
                    MaximalOccurance = ReadCount(row.Cells[2].Value, 1)
                };
                // Elements are matched to a row by role name; BindRoles adds each name once, so no
                // element lands in two roles.
                role.Items.AddRange(assignment.Where(x => x.Value == roleName).Select(x => x.Key));
                pattern.AddRole(roleName, role);
            }
            foreach (var item in assignment.Where(x => string.IsNullOrEmpty(x.Value)))
                pattern.AddAdditionalItem(item.Key);

            // Creates the pattern folder if it does not exist yet, and does nothing if it does.
            Directory.CreateDirectory(ApplicationPaths.Instance.PatternDefinitionsPath);
            // Characters that are not allowed in file names are removed, so a/b is saved as
            // ab.pattern; two names that differ only in such characters share a file.
            string fileName = string.Concat(pattern.Name.Split(Path.GetInvalidFileNameChars()));
            pattern.Save(Path.Combine(ApplicationPaths.Instance.PatternDefinitionsPath, fileName + ".pattern"));
            definedPattern = pattern;
        }

        private static int ReadCount(object value, int defaultValue)
        {
            // Blank, non-numeric or negative cells fall back to the default: "" and "-2" both give
            // 1, while "0" stays 0.
            return int.TryParse(Convert.ToString(value), out int count) && count >= 0 ? count : defaultValue;
        }

        private void InitializeComponent()
        {
            var nameLabel = new Label { Text = "##Name", Location = new System.Drawing.Point(12, 15), AutoSize = true };
            var catalogLabel = new Label { Text = "##Catalog", Location = new System.Drawing.Point(12, 43), AutoSize = true };
            var descriptionLabel = new Label { Text = "##Description", Location = new System.Drawing.Point(12, 71), AutoSize = true };
            nameTextBox = new TextBox { Location = new System.Drawing.Point(110, 12), Size = new System.Drawing.Size(360, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            catalogTextBox = new TextBox { Location = new System.Drawing.Point(110, 40), Size = new System.Drawing.Size(360, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            descriptionTextBox = new TextBox { Location = new System.Drawing.Point(110, 68), Size = new System.Drawing.Size(360, 60), Multiline = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            rolesGrid = new DataGridView
            {
                Location = new System.Drawing.Point(12, 136),
                Size = new System.Drawing.Size(458, 180),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            rolesGrid.Columns.Add("RoleColumn", "##Role");
            rolesGrid.Columns.Add("MinimalOccuranceColumn", "##MinimalOccurance");
            rolesGrid.Columns.Add("MaximalOccuranceColumn", "##MaximalOccurance");
            rolesGrid.Columns[0].ReadOnly = true;
            okButton = new Button { Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(314, 326), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okButton.Click += OkButton_Click;
            cancelButton = new Button { Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(395, 326), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(482, 361);
            Controls.AddRange(new Control[] { nameLabel, catalogLabel, descriptionLabel, nameTextBox, catalogTextBox, descriptionTextBox, rolesGrid, okButton, cancelButton });
            Name = "DesignPatternEditorForm";
            Text = "##DesignPatternEditorForm";
        }
    }
}
