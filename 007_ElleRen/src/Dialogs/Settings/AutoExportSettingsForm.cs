/*
 * A dialog over the batch export settings control, for the image options of the automatic export.
 * The settings given fill the control when the dialog is built, and Settings asks the control
 * again each time it is read, so reading it after OK gives the values the user entered; the OK and
 * Cancel buttons close the dialog through their DialogResult.
 */
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Dialogs.Exporting;

namespace ElleRen.Dialogs.Settings
{
    /// <summary>
    /// The image options of the automatic export (format, size, background ...) in the batch
    /// export settings control; Settings holds them after OK.
    /// </summary>
    public class AutoExportSettingsForm : DialogForm
    {
        private readonly BatchExportSettingsControl settingsControl = new BatchExportSettingsControl { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK", DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public AutoExportSettingsForm(BatchExportSettings settings)
        {
            Controls.Add(settingsControl);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(520, 480);
            settingsControl.SetSettings(settings);
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "AutoExportSettings";

        /// <summary>
        /// Each read builds the settings from the control anew.
        /// </summary>
        public BatchExportSettings Settings => settingsControl.GetSettings();
    }
}
