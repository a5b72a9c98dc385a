using System;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;

namespace ElleRen.Dialogs.Activation
{
    using Settings = ElleRen.Properties.Settings;

    /// <summary>
    /// Activates the copy with a licence: the user picks the licence file and types the licence
    /// ID, and the program's own check (AppCore.ValidateInstanceAsync) reads them. The copy is
    /// activated only when that check accepts the file; otherwise the earlier file and ID stay.
    /// </summary>
    public class ActivationForm : DialogForm
    {
        private readonly Label licenseFileLabel = new Label { AutoSize = true, Location = new Point(12, 15), Text = "License file:" };
        private readonly TextBox licenseFileTextBox = new TextBox { Location = new Point(110, 12), Width = 260, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button browseButton = new Button { Location = new Point(376, 10), Width = 75, Text = "Browse...", Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Label licenseIdLabel = new Label { AutoSize = true, Location = new Point(12, 47), Text = "License ID:" };
        private readonly TextBox licenseIdTextBox = new TextBox { Location = new Point(110, 44), Width = 341, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button activateButton = new Button { Location = new Point(295, 84), Width = 75, Text = "Activate", Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button cancelButton = new Button { Location = new Point(376, 84), Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

        public ActivationForm()
        {
            Text = "Activation";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(463, 119);
            Controls.AddRange(new Control[] { licenseFileLabel, licenseFileTextBox, browseButton, licenseIdLabel, licenseIdTextBox, activateButton, cancelButton });
            AcceptButton = activateButton;
            CancelButton = cancelButton;
            licenseFileTextBox.Text = Settings.Default.LicenseFilePath;
            licenseIdTextBox.Text = Settings.Default.LicenseID;
            browseButton.Click += BrowseButton_Click;
            activateButton.Click += ActivateButton_Click;
        }

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using OpenFileDialog dialog = new OpenFileDialog { FileName = licenseFileTextBox.Text };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                licenseFileTextBox.Text = dialog.FileName;
            }
        }

        private async void ActivateButton_Click(object sender, EventArgs e)
        {
            string oldFile = Settings.Default.LicenseFilePath;
            string oldId = Settings.Default.LicenseID;
            Settings.Default.LicenseFilePath = licenseFileTextBox.Text.Trim();
            Settings.Default.LicenseID = licenseIdTextBox.Text.Trim();
            activateButton.Enabled = false;
            await AppCore.ValidateInstanceAsync();
            activateButton.Enabled = true;
            if (ApplicationInfo.IsActivated)
            {
                AppCore.TrySaveSetting();
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                Settings.Default.LicenseFilePath = oldFile;
                Settings.Default.LicenseID = oldId;
                Localizer.Instance.ShowLocalizedMessageBox("ActivationFailed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public override SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer resources = Localizer.Instance.GetFormLocalizer(this);
            resources.SkipNotExisting = true;
            resources.LocalizeFormTitle(this);
            resources.Localize("LicenseFile", licenseFileLabel);
            resources.Localize("LicenseID", licenseIdLabel);
            resources.Localize("Browse", browseButton);
            resources.Localize("Activate", activateButton);
            resources.Localize("Cancel", cancelButton);
            return resources;
        }

        public override string LocalizedFormName => "Activation";
    }
}
