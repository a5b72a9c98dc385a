/*
 * Collects a licence ID and a licence file path in a two-row table and, on OK, tries them by
 * writing them into the settings and running the licence check synchronously. An accepted licence
 * saves the settings and is reported. A refused one restores the earlier values and runs the check
 * again if the copy had been active, so its state matches those values. It then shows a warning
 * and keeps the dialog open, as blank fields also do.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core;
using AppSettings = ElleRen.Properties.Settings;

namespace ElleRen.Dialogs
{
    /// <summary>
    /// Activation with a licence: the licence ID and the signed licence file the licensee received.
    /// They are put in the settings and the program's own licence check (AppCore.ValidateInstanceAsync)
    /// reads them again; the copy is activated only when that check accepts the file. A refused
    /// licence leaves the settings and the activation as they were.
    /// </summary>
    public class ActivationForm : DialogForm
    {
        private readonly TextBox licenseIdTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox licenseFileTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Button browseButton = new Button { Text = "...", AutoSize = true };
        /// <summary>
        /// The OK button's DialogResult closes the form after its Click handler, unless that
        /// handler resets DialogResult to None; this is how a refused or incomplete entry keeps the
        /// dialog open.
        /// </summary>
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public ActivationForm()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.Controls.Add(new Label { Text = "##LicenseID", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(licenseIdTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "##LicenseFile", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(licenseFileTextBox, 1, 1);
            layout.Controls.Add(browseButton, 2, 1);
            Controls.Add(layout);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(460, 130);
            Text = "##Activation";
            // The fields start from the stored settings, so the dialog opens showing the licence
            // currently in use.
            licenseIdTextBox.Text = AppSettings.Default.LicenseID;
            licenseFileTextBox.Text = AppSettings.Default.LicenseFilePath;
            browseButton.Click += BrowseButton_Click;
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "Activation";

        private void BrowseButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = Localizer.Instance.Localize("<LicenseFile> (*.key)|*.key|<AllFiles> (*.*)|*.*") })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    licenseFileTextBox.Text = dialog.FileName;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // If either field is empty or whitespace only, nothing is checked and the dialog stays
            // open without a message.
            if (string.IsNullOrWhiteSpace(licenseIdTextBox.Text) || string.IsNullOrWhiteSpace(licenseFileTextBox.Text))
            {
                DialogResult = DialogResult.None;
                return;
            }

            // The previous values and activation state are kept so that a refused licence can be
            // rolled back.
            string oldLicenseId = AppSettings.Default.LicenseID;
            string oldLicenseFile = AppSettings.Default.LicenseFilePath;
            bool wasActivated = ApplicationInfo.IsActivated;
            // Entries are trimmed before they are stored, because the check reads them from the
            // settings and nowhere else.
            AppSettings.Default.LicenseID = licenseIdTextBox.Text.Trim();
            AppSettings.Default.LicenseFilePath = licenseFileTextBox.Text.Trim();
            // Task.Run runs the async check on a pool thread and Wait blocks the dialog until it
            // ends, so IsActivated already reflects the new entries on the next line.
            Task.Run(AppCore.ValidateInstanceAsync).Wait();

            if (ApplicationInfo.IsActivated)
            {
                // The settings are saved only here, after the licence has been accepted.
                AppCore.TrySaveSetting();
                Localizer.Instance.ShowLocalizedMessageBox("ActivationSucceeded", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            AppSettings.Default.LicenseID = oldLicenseId;
            AppSettings.Default.LicenseFilePath = oldLicenseFile;
            // A copy that was active before is checked again with the restored values so its
            // activation state matches them; a copy that was not active needs no second run.
            if (wasActivated)
                Task.Run(AppCore.ValidateInstanceAsync).Wait();
            Localizer.Instance.ShowLocalizedMessageBox("ActivationFailed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            DialogResult = DialogResult.None;
        }
    }
}
