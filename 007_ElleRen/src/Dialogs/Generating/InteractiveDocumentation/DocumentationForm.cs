using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Configuration;
using ElleRen.Controls.ProjectTreePicker;
using ElleRen.Core;
using ElleRen.Core.Exporting.BatchExporter;
using ElleRen.Core.Projecting;
using FolderType = ElleRen.Configuration.FolderType;

namespace ElleRen.Dialogs.Generating.InteractiveDocumentation
{
    /// <summary>
    /// The interactive (HTML) documentation of the project: the template's main file (those in
    /// the interactive templates folder are offered), the output folder, the image format and DPI
    /// of the diagrams, and the part of the project tree to document; OK writes it through the
    /// InteractiveDocumentationWriter.
    /// </summary>
    public class DocumentationForm : DialogForm
    {
        private readonly Project project;
        private readonly ComboBox templateComboBox = new ComboBox { Name = "templateComboBox", Width = 330 };
        private readonly TextBox outputPathTextBox = new TextBox { Name = "outputPathTextBox", Width = 330 };
        private readonly Button browseTemplateButton = new Button { Name = "browseTemplateButton", Text = "...", Width = 30 };
        private readonly Button browseOutputButton = new Button { Name = "browseOutputButton", Text = "...", Width = 30 };
        private readonly ComboBox imageFormatComboBox = new ComboBox { Name = "imageFormatComboBox", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly NumericUpDown dpiNumericUpDown = new NumericUpDown { Name = "dpiNumericUpDown", Minimum = 48, Maximum = 600, Value = 96, Width = 70 };
        private readonly ProjectTreePicker projectTreePicker = new ProjectTreePicker { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Name = "okButton", Text = "%%Buttons.OK" };
        private readonly Button cancelButton = new Button { Name = "cancelButton", Text = "%%Buttons.Cancel", DialogResult = DialogResult.Cancel };

        public DocumentationForm(Project project)
        {
            this.project = project;
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 3 };
            layout.Controls.Add(new Label { Name = "templateLabel", Text = "Template:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(templateComboBox, 1, 0);
            layout.Controls.Add(browseTemplateButton, 2, 0);
            layout.Controls.Add(new Label { Name = "outputPathLabel", Text = "Output folder:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(outputPathTextBox, 1, 1);
            layout.Controls.Add(browseOutputButton, 2, 1);
            layout.Controls.Add(new Label { Name = "imageFormatLabel", Text = "Images:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            var imagePanel = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            imagePanel.Controls.AddRange(new Control[] { imageFormatComboBox, new Label { Name = "dpiLabel", Text = "DPI:", AutoSize = true, Anchor = AnchorStyles.Left }, dpiNumericUpDown });
            layout.Controls.Add(imagePanel, 1, 2);
            Controls.Add(projectTreePicker);
            Controls.Add(layout);
            AddDialogButtons(okButton, cancelButton);
            ClientSize = new System.Drawing.Size(470, 520);

            imageFormatComboBox.Items.AddRange(new object[] { FormatType.Png, FormatType.Svg, FormatType.Jpeg });
            imageFormatComboBox.SelectedIndex = 0;
            string templatesFolder = ApplicationPaths.Instance.InteractiveDocumentationTemplatesPath;
            if (Directory.Exists(templatesFolder))
                templateComboBox.Items.AddRange(Directory.GetFiles(templatesFolder, "*.simt", SearchOption.AllDirectories).Where(x => Path.GetFileNameWithoutExtension(x).Equals("Main", StringComparison.OrdinalIgnoreCase)).Cast<object>().ToArray());
            if (templateComboBox.Items.Count > 0)
                templateComboBox.SelectedIndex = 0;
            projectTreePicker.Project = project;
            projectTreePicker.CheckAll();

            browseTemplateButton.Click += (s, e) =>
            {
                using var dialog = new OpenFileDialog { Filter = "Template (*.simt)|*.simt" };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    templateComboBox.Text = dialog.FileName;
            };
            browseOutputButton.Click += (s, e) =>
            {
                using var dialog = new FolderBrowserDialog { SelectedPath = outputPathTextBox.Text };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    outputPathTextBox.Text = dialog.SelectedPath;
            };
            okButton.Click += OkButton_Click;
            InitializeScalingAndTheme();
        }

        public override string LocalizedFormName => "InteractiveDocumentation";

        private void OkButton_Click(object sender, EventArgs e)
        {
            string templateFile = templateComboBox.Text.Trim();
            string outputPath = outputPathTextBox.Text.Trim();
            if (!File.Exists(templateFile) || outputPath.Length == 0)
                return;
            Directory.CreateDirectory(outputPath);
            AdjustedProjectTree tree = projectTreePicker.GetAdjustedProjectTree();
            tree.AddParentFolders();
            var writer = new InteractiveDocumentationWriter(project, tree)
            {
                TemplateMainFile = new GarreTixPath(PathKind.LocalComputer, templateFile),
                OutputPath = new GarreTixPath(PathKind.LocalComputer, outputPath),
                ImageFormat = (FormatType)imageFormatComboBox.SelectedItem,
                Dpi = (int)dpiNumericUpDown.Value
            };
            Cursor = Cursors.WaitCursor;
            try
            {
                writer.Save(outputPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            FolderManager.Default.AddRecentFolder(outputPath, FolderType.InteractiveDocumentationGeneration);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
