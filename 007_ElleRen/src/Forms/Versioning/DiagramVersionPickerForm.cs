using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen
{
    /// <summary>
    /// Picks the model version of a new element version and, optionally, the diagram that shows
    /// the copy; after OK, SelectedModelVersion is the version (null when none) and SelectedDiagram
    /// the diagram (null for none).
    /// </summary>
    public class DiagramVersionPickerForm : Forms.VersionPickerForm
    {
        private readonly ComboBox diagramComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public DiagramVersionPickerForm(Project project)
            : base(project)
        {
            ClientSize = new Size(320, 340);
            versionList.Height = 250;
            var diagramLabel = new Label { Text = "Diagram:", AutoSize = true };
            diagramLabel.SetBounds(8, 273, 60, 20);
            diagramComboBox.SetBounds(72, 270, 240, 24);
            diagramLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            diagramComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { diagramLabel, diagramComboBox });

            // The first entry is "no diagram": the copy then stands in the model only.
            diagramComboBox.Items.Add("");
            foreach (Diagram diagram in project.GetAllDiagrams().OrderBy(x => x.Name))
                diagramComboBox.Items.Add(diagram);
            diagramComboBox.SelectedIndex = 0;
        }

        public ModelVersion SelectedModelVersion => Version;

        public Diagram SelectedDiagram => diagramComboBox.SelectedItem as Diagram;
    }
}
