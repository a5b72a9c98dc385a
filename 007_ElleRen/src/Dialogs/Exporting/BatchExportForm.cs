using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Exporting
{
    /// <summary>
    /// Exports diagrams of the project to image files at once: the user checks the diagrams (the
    /// open ones are checked at the start) and sets the format, size, names and folder in the batch
    /// export settings; OK writes one file a diagram through the BatchExporter.
    /// </summary>
    public class BatchExportForm : DialogForm
    {
        private readonly CheckedListBox diagramsListBox = new CheckedListBox { Name = "diagramsListBox", Dock = DockStyle.Left, Width = 220, CheckOnClick = true, IntegralHeight = false };
        private readonly BatchExportSettingsControl settingsControl = new BatchExportSettingsControl { Dock = DockStyle.Fill };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Bottom, Height = 12, Visible = false };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK" };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public BatchExportForm(Project project, List<Diagram> openDiagrams)
        {
            Controls.Add(settingsControl);
            Controls.Add(diagramsListBox);
            Controls.Add(progressBar);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(760, 500);
            foreach (Diagram diagram in project.GetAllDiagrams())
            {
                diagramsListBox.Items.Add(diagram, openDiagrams == null || openDiagrams.Count == 0 || openDiagrams.Contains(diagram));
            }
            settingsControl.SetSettings(new BatchExportSettings { OutputPath = GarreTixPath.Parse(ElleRen.Properties.Settings.Default.ExportPath) });
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "BatchExport";

        private void OkButton_Click(object sender, EventArgs e)
        {
            List<Diagram> diagrams = diagramsListBox.CheckedItems.Cast<Diagram>().ToList();
            if (diagrams.Count == 0 || !settingsControl.ValidateData())
                return;
            BatchExportSettings settings = settingsControl.GetSettings();
            settingsControl.SaveNewPath();
            BatchExporter exporter = new BatchExporter(settings);
            progressBar.Maximum = diagrams.Count;
            progressBar.Value = 0;
            progressBar.Visible = true;
            exporter.ImageProcessed += (s, args) => progressBar.Value = args.Index + 1;
            exporter.Export(diagrams);
            if (settings.OpenOutputFolderOnCompleted)
            {
                AppCore.OpenFolderInSystemFileManager(settings.OutputPath);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
