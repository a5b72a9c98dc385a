/*
 * User control that collects import options: a target folder, an optional custom repository folder
 * and several flags. The flags are read and written straight through to their check boxes and
 * radio button. The two folders are kept in fields and echoed by name into read-only text boxes.
 * Project must be assigned before either browse button is used, because it is handed to the folder
 * picker.
 */
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using System;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Importing.Common
{
    public partial class ImportSettingControl : UserControl, ILocalizable
    {
        #region Fields

        private Project project;
        private Folder targetFolder;
        private Folder repositoryFolder;

        #endregion

        #region Properties

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public Folder TargetFolder
        {
            get { return targetFolder; }
            set
            {
                // The field is set first; a null folder clears the text box rather than showing a
                // name.
                targetFolder = value;
                if (value == null)
                    targetFolderTextBox.Text = "";
                else
                    targetFolderTextBox.Text = value.Name;
            }
        }

        public Folder RepositoryFolder
        {
            get { return repositoryFolder; }
            set
            {
                repositoryFolder = value;
                if (value == null)
                    repositoryTextBox.Text = "";
                else
                    repositoryTextBox.Text = value.Name;
            }
        }

        public bool IsCustomRepository
        {
            // False means the default repository radio button is the one selected, since both
            // radio buttons share one group box.
            get { return customRepositoryRadioButton.Checked; }
            set { customRepositoryRadioButton.Checked = value; }
        }

        public bool AddNewElementsToDiagram
        {
            get { return addNewElementsToDiagramCheckBox.Checked; }
            set { addNewElementsToDiagramCheckBox.Checked = value; }
        }

        public bool ImportClasses
        {
            get { return classesCheckBox.Checked; }
            set { classesCheckBox.Checked = value; }
        }

        public bool ImportPackages
        {
            get { return packagesCheckBox.Checked; }
            set { packagesCheckBox.Checked = value; }
        }

        public bool CreateHierarchyByNamespaces
        {
            get { return createHierarchyByNamespacesCheckBox.Checked; }
            set { createHierarchyByNamespacesCheckBox.Checked = value; }
        }

        #endregion

        #region Class Methods

        public ImportSettingControl()
        {
            // Controls must exist before localization is applied to them, so InitializeComponent
            // runs first.
            InitializeComponent();
            ApplyLocalization();
        }

        private void browseTargetFolderButton_Click(object sender, EventArgs e)
        {
            FolderPickerForm f = new FolderPickerForm(project);
            // A cancelled picker leaves the current target folder unchanged.
            if (f.ShowDialog() == DialogResult.OK)
            {
                TargetFolder = f.Folder;
            }
        }

        private void browseRepositoryButton_Click(object sender, EventArgs e)
        {
            FolderPickerForm f = new FolderPickerForm(project);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                RepositoryFolder = f.Folder;
                // Picking a repository also switches the choice to the custom repository, so
                // IsCustomRepository becomes true.
                customRepositoryRadioButton.Checked = true;
            }
        }

        #endregion

        #region ILocalizable Members

        public string LocalizedFormName
        {
            // Key the localizer uses to find the texts for this control.
            get { return "ImportSettingsControl"; }
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            // The localizer returned by GetLocalizer is applied to this control and then handed
            // back to the caller.
            SpecializedLocalizer specializedFormLocalizer = Localizer.Instance.GetLocalizer(this);

            specializedFormLocalizer.AutoLocalizeControl(this);

            return specializedFormLocalizer;
        }

        #endregion
    }
}
