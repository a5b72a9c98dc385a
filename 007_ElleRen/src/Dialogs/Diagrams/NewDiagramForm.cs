using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DiagramTemplates;
using DiagramType = ElleRen.Core.Projecting.DiagramType;

namespace ElleRen.Dialogs.Diagrams
{
    /// <summary>
    /// Asks for the type and the name of a new diagram in the given owner (a folder or an
    /// element): ResultDiagramType and ResultName hold the choice after OK. The form offers the
    /// diagram types only, so ResultDiagramTemplate stays null.
    /// </summary>
    public class NewDiagramForm : DialogForm
    {
        private readonly IDiagramOwner owner;
        private readonly ListBox typesListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Sorted = true };
        private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Bottom };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        private sealed class TypeItem
        {
            public Type Type;
            public override string ToString() => Regex.Replace(Type.Name, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }

        public NewDiagramForm(IDiagramOwner owner)
        {
            this.owner = owner;
            Controls.Add(typesListBox);
            Controls.Add(nameTextBox);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(360, 440);
            typesListBox.SelectedIndexChanged += (s, e) =>
            {
                // The name follows the type until the user types one of his own.
                if (nameTextBox.Text.Length == 0 || typesListBox.Items.Cast<object>().Any(i => i.ToString() == nameTextBox.Text))
                    nameTextBox.Text = typesListBox.SelectedItem?.ToString() ?? "";
                UpdateOkButton();
            };
            nameTextBox.TextChanged += (s, e) => UpdateOkButton();
            typesListBox.DoubleClick += (s, e) =>
            {
                if (okButton.Enabled)
                    DialogResult = DialogResult.OK;
            };
            InitializeScalingAndTheme();
            SetMinimumSize(200, 200);
        }

        public override string LocalizedFormName => "NewDiagram";

        private void UpdateOkButton() => okButton.Enabled = typesListBox.SelectedItem != null && nameTextBox.Text.Trim().Length > 0;

        /// <summary>The owner of the new diagram: the one the form was opened for.</summary>
        public IDiagramOwner DiagramOwner => owner;

        public DiagramType ResultDiagramType => typesListBox.SelectedItem is TypeItem item ? new DiagramType(item.Type) : null;

        public string ResultName => nameTextBox.Text.Trim();

        public DiagramTemplate ResultDiagramTemplate => null;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            typesListBox.Items.AddRange(AllTypes.GetDiagramTypes().Keys.Select(t => (object)new TypeItem { Type = t }).ToArray());
        }
    }
}
