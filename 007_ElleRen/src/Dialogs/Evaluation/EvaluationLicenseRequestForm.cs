// Stand-in: the maker's licence server, which hands out evaluation licences on request, is not
// rebuilt. The request is refused as that server refuses one it cannot grant; no licence is made.
using System;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;

namespace ElleRen.Dialogs.Evaluation
{
    /// <summary>
    /// The request of an evaluation licence that an unactivated user opens from the status bar: the
    /// name and e-mail address the licence would be made out to. The licence server's answer is
    /// shown; here it always refuses, and nothing about the activation changes.
    /// </summary>
    public class EvaluationLicenseRequestForm : DialogForm
    {
        private readonly TextBox nameTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox emailTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "##Send", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public EvaluationLicenseRequestForm()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.Controls.Add(new Label { Text = "##Name", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(nameTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "##Email", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(emailTextBox, 1, 1);
            Controls.Add(layout);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(400, 120);
            Text = "##EvaluationLicenseRequest";
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "EvaluationLicenseRequest";

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(nameTextBox.Text) || !emailTextBox.Text.Contains("@"))
            {
                DialogResult = DialogResult.None;
                return;
            }
            Localizer.Instance.ShowLocalizedMessageBox("EvaluationLicenseRequestRefused", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
