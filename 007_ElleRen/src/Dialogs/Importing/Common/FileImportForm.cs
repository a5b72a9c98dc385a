using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Importing;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Importing.Common
{
    /// <summary>
    /// Reverse engineering of description files into the model: the files chosen on the first
    /// page are read by the importer of the kind, with the settings of the second page (target
    /// folder, repository, diagrams).
    /// </summary>
    public abstract class FileImportForm : DialogForm
    {
        private Project project;
        private List<Diagram> createdDiagrams = new List<Diagram>();
        private TabControl tabControl;
        private TabPage generalTabPage;
        private TabPage settingsTabPage;
        private FileChoiceControl fileChoiceControl;
        private ImportSettingControl importSettingControl;
        private Button okButton;
        private Button cancelButton;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                importSettingControl.Project = value;
            }
        }

        /// <summary>
        /// The diagrams that the import made, empty until OK.
        /// </summary>
        public List<Diagram> CreatedDiagrams => createdDiagrams;

        protected FileImportForm(Project project, Folder contextFolder, string title, string formatName, params string[] extensions)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(290, 310);

            Text = title;
            fileChoiceControl.FileFormats.Add(new FileFormat(formatName, extensions));
            fileChoiceControl.FileFilters = extensions.Select(x => "*." + x).ToArray();
            Project = project;
            importSettingControl.TargetFolder = contextFolder;
        }

        /// <summary>
        /// The importer of the form's kind of file, for the project.
        /// </summary>
        protected abstract ClassModelImporter CreateImporter();

        /// <summary>
        /// Puts a settings control of the kind's own on the settings page, in place of the common one;
        /// ConfigureImporter then reads it.
        /// </summary>
        protected void SetSettingsControl(Control control)
        {
            settingsTabPage.Controls.Clear();
            control.Dock = DockStyle.Fill;
            settingsTabPage.Controls.Add(control);
        }

        /// <summary>
        /// Hands the settings of the settings page to the importer.
        /// </summary>
        protected virtual void ConfigureImporter(ClassModelImporter importer)
        {
            importer.AddNewElementsToDiagram = importSettingControl.AddNewElementsToDiagram;
            importer.CreateHierarchyByNamespaces = importSettingControl.CreateHierarchyByNamespaces;
            importer.TargetFolder = importSettingControl.TargetFolder;
            if (importSettingControl.IsCustomRepository) importer.TargetRepository = importSettingControl.RepositoryFolder;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            ClassModelImporter importer = CreateImporter();
            ConfigureImporter(importer);
            importer.ShowProgressAction = x => ShowProgress(this, new GarreTix.Controls.ProgressForm.ProgressEventArgs(x, Text));
            importer.Import(fileChoiceControl.GetSelectedFileNames());
            createdDiagrams = importer.CreatedDiagrams.ToList();
        }

        private void InitializeComponent()
        {
            tabControl = new TabControl();
            generalTabPage = new TabPage();
            settingsTabPage = new TabPage();
            fileChoiceControl = new FileChoiceControl();
            importSettingControl = new ImportSettingControl();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl.Location = new Point(12, 12);
            tabControl.Size = new Size(460, 330);
            tabControl.Controls.Add(generalTabPage);
            tabControl.Controls.Add(settingsTabPage);
            generalTabPage.Text = "##General";
            generalTabPage.Controls.Add(fileChoiceControl);
            settingsTabPage.Text = "##Settings";
            settingsTabPage.Controls.Add(importSettingControl);
            fileChoiceControl.Dock = DockStyle.Fill;
            importSettingControl.Dock = DockStyle.Fill;
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(316, 354);
            okButton.Size = new Size(75, 23);
            okButton.Text = "##OK";
            okButton.Click += okButton_Click;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(397, 354);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "##Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(484, 389);
            Controls.Add(tabControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            ResumeLayout(false);
        }
    }
}
