using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Diagrams
{
    /// <summary>
    /// Lists the diagrams of the project by name to choose from, one or (with multiSelect) several;
    /// SelectedDiagrams holds the choice after OK.
    /// </summary>
    public class ExistingDiagramsForm : DialogForm
    {
        private readonly Project project;
        private readonly ListBox diagramsListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK, Enabled = false };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public ExistingDiagramsForm(Project project, bool multiSelect = true)
        {
            this.project = project;
            diagramsListBox.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(diagramsListBox);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(360, 420);
            diagramsListBox.SelectedIndexChanged += (s, e) => okButton.Enabled = diagramsListBox.SelectedItems.Count > 0;
            diagramsListBox.DoubleClick += (s, e) =>
            {
                if (diagramsListBox.SelectedItems.Count > 0)
                    DialogResult = DialogResult.OK;
            };
            InitializeScalingAndTheme();
            SetMinimumSize(200, 200);
        }

        public override string LocalizedFormName => "ExistingDiagrams";

        public List<Diagram> SelectedDiagrams => diagramsListBox.SelectedItems.Cast<Diagram>().ToList();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            diagramsListBox.DisplayMember = nameof(Diagram.Name);
            diagramsListBox.Items.AddRange(project.GetAllDiagrams().OrderBy(d => d.Name, StringComparer.CurrentCultureIgnoreCase).Cast<object>().ToArray());
        }
    }
}
