/*
 * Collects how a diagram is to be copied and, when OK is clicked, passes the choices to a
 * Duplicator and keeps the diagrams it returns for the caller. The options that only make sense
 * for a copied model are switched on and off by the sharing box. The version option also needs at
 * least one version in the project. The click handler repeats these conditions, so a box left
 * checked while disabled has no effect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Duplication;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Forms;

namespace ElleRen.Dialogs.Duplicating
{
    /// <summary>
    /// Asks how a diagram is copied (its name, whether the copy shares the original's model, and
    /// for a copied model: a relationship diagram, a mapping definition, a new version) and makes
    /// the copy on OK; DuplicatedDiagram and RelationshipDiagram are what it made.
    /// </summary>
    public class DiagramDuplicationForm : PickerDialogForm
    {
        private readonly Diagram diagram;
        private readonly TextBox nameBox = new TextBox { Name = "nameBox", Dock = DockStyle.Fill };
        private readonly CheckBox sharedModelBox = new CheckBox { Name = "sharedModelBox", Text = "Share the model with the original", AutoSize = true, Checked = true };
        private readonly CheckBox relationshipDiagramBox = new CheckBox { Name = "relationshipDiagramBox", Text = "Create a relationship diagram", AutoSize = true };
        private readonly CheckBox mappingDefinitionBox = new CheckBox { Name = "mappingDefinitionBox", Text = "Create a mapping definition", AutoSize = true };
        private readonly CheckBox newVersionBox = new CheckBox { Name = "newVersionBox", Text = "Mark the copied elements with the version", AutoSize = true };
        private readonly ComboBox versionBox = new ComboBox { Name = "versionBox", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };

        /// <summary>
        /// The panel is made here so that the same one is handed to the base form and filled by the
        /// private constructor.
        /// </summary>
        public DiagramDuplicationForm(Diagram diagram)
            : this(diagram, new TableLayoutPanel { ColumnCount = 1, RowCount = 7 })
        {
        }

        private DiagramDuplicationForm(Diagram diagram, TableLayoutPanel panel)
            : base("Duplicate Diagram", panel, new Size(380, 260))
        {
            this.diagram = diagram;
            // Seven controls in one column, matching RowCount: the label, the name box, four check
            // boxes and the version list.
            panel.Controls.Add(new Label { Name = "nameLabel", Text = "Name:", AutoSize = true });
            panel.Controls.AddRange(new Control[] { nameBox, sharedModelBox, relationshipDiagramBox, mappingDefinitionBox, newVersionBox, versionBox });
            // A diagram named "Orders" is offered as "Orders_Copy".
            nameBox.Text = diagram.Name + "_Copy";
            // A diagram without a project gets an empty list, which leaves the version options
            // disabled.
            foreach (ModelVersion version in diagram.Project?.Versions ?? new System.Collections.Generic.List<ModelVersion>())
                versionBox.Items.Add(version);
            if (versionBox.Items.Count > 0)
                versionBox.SelectedIndex = 0;
            sharedModelBox.CheckedChanged += (s, e) => UpdateOptions();
            newVersionBox.CheckedChanged += (s, e) => UpdateOptions();
            okButton.Click += OkButton_Click;
            // Runs once so that the starting state, with the model shared, has every copied-model
            // option disabled.
            UpdateOptions();
        }

        public Diagram DuplicatedDiagram { get; private set; }

        public Diagram RelationshipDiagram { get; private set; }

        /// <summary>The options of a copied model apply only when the model is copied.</summary>
        private void UpdateOptions()
        {
            bool copiedModel = !sharedModelBox.Checked;
            relationshipDiagramBox.Enabled = mappingDefinitionBox.Enabled = copiedModel;
            newVersionBox.Enabled = copiedModel && versionBox.Items.Count > 0;
            versionBox.Enabled = newVersionBox.Enabled && newVersionBox.Checked;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            bool copiedModel = !sharedModelBox.Checked;
            var duplicator = new Duplicator
            {
                SharedModelWithOriginal = !copiedModel,
                CreateRelationshipDiagram = copiedModel && relationshipDiagramBox.Checked,
                CreateMappingDefinition = copiedModel && mappingDefinitionBox.Checked,
                CreateNewVersion = copiedModel && newVersionBox.Checked && versionBox.SelectedItem != null,
                Version = versionBox.SelectedItem as ModelVersion,
            };
            // A blank name is passed as null; any other text goes through untrimmed.
            DuplicationResult result = duplicator.DuplicateDiagram(diagram, string.IsNullOrWhiteSpace(nameBox.Text) ? null : nameBox.Text, null);
            DuplicatedDiagram = result.DuplicatedDiagram;
            RelationshipDiagram = result.RelationshipDiagram;
        }
    }
}
