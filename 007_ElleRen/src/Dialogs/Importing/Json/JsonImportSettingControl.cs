/*
 * A Windows Forms user control that gathers the options for a JSON import: which content to bring
 * in, whether and where new elements go on diagrams, and which repository folder receives model
 * elements. The bool properties read and write their check boxes and radio button directly, so
 * values start as the designer sets them: every check box on, default repository selected. The two
 * folder properties hold the chosen folder and show its name in a read-only text box. The browse
 * buttons open a folder picker built from whatever Project holds at click time.
 */
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Importing.Json
{
    public partial class JsonImportSettingControl : UserControl, ILocalizable
    {
        /// <summary>
        /// Used only to build the folder pickers; setting it does not change anything on screen.
        /// </summary>
        private Project project;
        private Folder targetFolder;
        private Folder repositoryFolder;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Folder TargetFolder
        {
            get { return targetFolder; }
            set
            {
                // Stores the folder and shows its name in the read-only box; null shows an empty
                // box.
                targetFolder = value;
                if (value == null)
                    targetFolderTextBox.Text = "";
                else
                    targetFolderTextBox.Text = value.Name;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Folder RepositoryFolder
        {
            get { return repositoryFolder; }
            set
            {
                // Only the browse handler also selects the custom-repository radio button; setting
                // this property alone does not.
                repositoryFolder = value;
                if (value == null)
                    repositoryTextBox.Text = "";
                else
                    repositoryTextBox.Text = value.Name;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsCustomRepository
        {
            // True only while the custom radio button is checked; the designer checks the default
            // one, so this starts false.
            get { return customRepositoryRadioButton.Checked; }
            set { customRepositoryRadioButton.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AddNewElementsToDiagram
        {
            get { return addNewElementsToDiagramCheckBox.Checked; }
            set { addNewElementsToDiagramCheckBox.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IncludeValuesAsDefaultValues
        {
            get { return includeValuesAsDefaultValuesCheckBox.Checked; }
            set { includeValuesAsDefaultValuesCheckBox.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ImportObjects
        {
            // Backed by the object diagrams check box, so the public name and the control name
            // differ.
            get { return objectDiagramsCheckBox.Checked; }
            set { objectDiagramsCheckBox.Checked = value; }
        }
        public string LocalizedFormName
        {
            // Returns a fixed key rather than this class's name.
            get { return "ImportSettingsControl"; }
        }


        public JsonImportSettingControl()
        {
            // The controls must exist before localization runs over them, so InitializeComponent
            // comes first.
            InitializeComponent();
            this.ApplyLocalization();
        }

        private void browseTargetFolderButton_Click(object sender, EventArgs e)
        {
            using (FolderPickerForm dialog = new FolderPickerForm(project))
            {
                dialog.Owner = this.ParentForm;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.TargetFolder = dialog.Folder;
                }
            }
        }

        private void browseRepositoryButton_Click(object sender, EventArgs e)
        {
            using (FolderPickerForm dialog = new FolderPickerForm(project))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.RepositoryFolder = dialog.Folder;
                    // Picking a folder also switches to the custom repository; cancelling leaves
                    // both folder and selection as they were.
                    customRepositoryRadioButton.Checked = true;
                }
            }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // Gets the localizer for this control and applies it to the control, then returns it
            // to the caller.
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        private void includeValuesAsDefaultValuesCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void diagrammingGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void addNewElementsToDiagramCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
