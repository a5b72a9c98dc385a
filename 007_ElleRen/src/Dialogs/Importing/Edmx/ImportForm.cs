using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.Importing.EntityFramework;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Common;

namespace ElleRen.Dialogs.Importing.Edmx
{
    /// <summary>
    /// Reverse engineering of Entity Framework models: the chosen .edmx files are read into the
    /// context folder, a folder with an entity relationship diagram for each model.
    /// </summary>
    public class ImportForm : DialogForm
    {
        private readonly Folder targetFolder;
        private List<Diagram> createdDiagrams = new List<Diagram>();
        private FileChoiceControl fileChoiceControl;
        private Button okButton;
        private Button cancelButton;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project { get; set; }

        /// <summary>
        /// The diagrams that the import made, empty until OK.
        /// </summary>
        public List<Diagram> CreatedDiagrams => createdDiagrams;

        public ImportForm(Project project, Folder contextFolder)
        {
            InitializeComponent();
            InitializeScalingAndTheme();
            SetMinimumSize(290, 310);

            fileChoiceControl.FileFormats.Add(new FileFormat("Entity Data Model", "edmx"));
            fileChoiceControl.FileFilters = new[] { "*.edmx" };
            Project = project;
            targetFolder = contextFolder;
        }

        public override string LocalizedFormName => "EdmxImportForm";

        private void okButton_Click(object sender, EventArgs e)
        {
            Enabled = false;
            createdDiagrams = new EdmxImporter(Project).Import(targetFolder, fileChoiceControl.GetSelectedFileNames()).ToList();
        }

        private void InitializeComponent()
        {
            fileChoiceControl = new FileChoiceControl();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            fileChoiceControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            fileChoiceControl.Location = new Point(12, 12);
            fileChoiceControl.Size = new Size(360, 300);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(216, 326);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(297, 326);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(384, 361);
            Controls.Add(fileChoiceControl);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            Text = "Import Entity Data Model";
            ResumeLayout(false);
        }
    }
}
