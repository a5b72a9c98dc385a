/*
 * Gathers source files from the picker and import options from the Settings tab, then on OK runs
 * one SourceCodeImporter per distinct language among the selected files, all with the same
 * options. The constructor preselects a target folder. The browse buttons store the chosen folder
 * or diagram object in the Tag of a read-only text box, and OkButton_Click reads those Tags back.
 * ApplyLocalization supplies the caption text that the progress callback passes along.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls;
using ElleRen.Core;
using ElleRen.Core.Projecting.SourceCodeAnalysis;
using ElleRen.Dialogs.Importing.Common;
using ElleRen.Dialogs.Pickers;
using ElleRen.Properties;

using SX = ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Importing.SourceCode {
    using Settings = ElleRen.Properties.Settings;


    public partial class ImportForm : GarreTix.Controls.Base.DialogForm {
		/// <summary>
		/// Folders carrying this tag mark imported hierarchies; the constructor targets the parent
		/// of the outermost tagged folder.
		/// </summary>
		private const string ReverseEngineeredTag = @"ReverseEngineered";
		private string importingString = "";
		private SX.Project project;
		private SX.Folder activeFolder;
		private List<SX.Diagram> createdDiagrams = new List<SX.Diagram>();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RecommendedProjectName { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SX.Project Project { get { return project; } set { project = value; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SX.Folder ActiveFolder { get { return activeFolder; } set { activeFolder = value; } }
		public List<SX.Diagram> CreatedDiagrams { get { return createdDiagrams; } }
		private ElleRen.Core.Projecting.SourceCodeAnalysis.SourceCodeLanguage ActiveLanguage {get { return sourceCodeFilesPicker.ActiveLanguage;}}

		public ImportForm(SX.Project project, SX.Folder contextFolder) {
			InitializeComponent();
            InitializeScalingAndTheme();
			SetMinimumSize(new System.Drawing.Size(350, 422));
			// With no tagged context folder, the first tagged folder anywhere in the project is
			// used, and its parent becomes the target; if none exists, the target stays unset.
			if (contextFolder == null || !contextFolder.ContainsTag(ReverseEngineeredTag)) {
				var reverseEngineeredRoot = project.GetAllFolders().FirstOrDefault(x => x.ContainsTag(ReverseEngineeredTag));
				SetTargetFolder(reverseEngineeredRoot?.ParentFolder);
			}
			else if (contextFolder != null) {
				// Climbs while the parent is also tagged; for A > B(tagged) > C(tagged), starting
				// at C it stops at B, so the target is A.
				while (contextFolder.ContainsTag(ReverseEngineeredTag) && contextFolder.ParentFolder != null && contextFolder.ParentFolder.ContainsTag(ReverseEngineeredTag)) {
					contextFolder = contextFolder.ParentFolder;
				}
				SetTargetFolder(contextFolder?.ParentFolder);
			}
			// The field is set last; the code above uses the constructor parameter instead.
			this.project = project;
		}

		/// <summary>
		/// A null folder leaves the text box and its Tag unchanged.
		/// </summary>
		private void SetTargetFolder(SX.Folder folder) {
			if (folder != null) {
				targetFolderTextBox.Text = folder.Name;
				targetFolderTextBox.Tag = folder;
			}
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Without the feature, the form is disabled and Close is queued with BeginInvoke
			// rather than called inside the activation handler.
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ElleRenPro))
			{
				Enabled = false;
				BeginInvoke(new MethodInvoker(CloseIt));
			}
		}

		private void CloseIt() {
			Close();
		}

		private void ImportForm_Load(object sender, EventArgs e) {

		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			Enabled = false;
			var selectedFiles = sourceCodeFilesPicker.SelectedFiles;
			// Files are grouped by language so each importer receives only its own files; files
			// with a null language are skipped below.
			var languages = selectedFiles.Select(x => x.Language).Distinct().ToList();
			foreach (var language in languages)
			{
				if ( language != null )
				{
					var importer = new SourceCodeImporter(language, project);
					importer.AddNewElementsToDiagram = addNewElementsToDiagramCheckBox.Checked;
                    importer.UpdateExistingElements = updateExistingElementsCheckBox.Checked;
					importer.DeleteMissingElements = deleteMissingElementsCheckBox.Checked;
					importer.AlwaysNewDiagram = addToNewDiagramRadioButton.Checked;
                    importer.TargetDiagram = updateDiagramTextBox.Tag as SX.Diagram;
                    importer.CreateUmlModels = umlCheckBox.Checked;
					importer.IncludeClasses = classesCheckBox.Checked;
					importer.IncludePackages = packagesCheckBox.Checked;
					importer.CreateErdModels = erdCheckBox.Checked;
					importer.CreateHierarchyByNamespaces = createHierarchyByNamespacesCheckBox.Checked;
					// With no folder chosen, the project's first top-level folder is used, which
					// may be null.
					importer.TargetFolder = targetFolderTextBox.Tag as SX.Folder ?? project.Folders.FirstOrDefault();
					// TargetRepository is assigned only in custom mode; otherwise the importer
					// keeps its own default.
					if (customRepositoryRadioButton.Checked)
						importer.TargetRepository = repositoryTextBox.Tag as SX.Folder;
					// Uses importingString, which stays empty unless ApplyLocalization ran first.
					importer.ShowProgressAction = (x) => ShowProgress(this, new GarreTix.Controls.ProgressForm.ProgressEventArgs(x, importingString));
					var selectedFileNames = selectedFiles.Where(x => x.Language == language).Select(x => x.Name).ToList();
					importer.Import(selectedFileNames);
					// Reassigned on each pass, so with several languages it ends up holding the
					// last importer's diagrams.
					createdDiagrams = importer.CreatedDiagrams.ToList();
				}
			}
			// Stores the picker's active language name, or null when none is active.
			Settings.Default.SourceCodeImportLanguage = ActiveLanguage?.Definition?.Name;
		}

        public override GarreTix.Localization.SpecializedLocalizer ApplyLocalization() {
			var localizer = base.ApplyLocalization();
			importingString = localizer.Get("Importing", true);
			return localizer;
		}
		public override string LocalizedFormName {get { return "SourceCodeImport";}}

		private void BrowseTargetFolderButton_Click(object sender, EventArgs e) {
			using ( var dlg = new FolderPickerForm(project) ) {
				dlg.Owner = this;
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					targetFolderTextBox.Tag = dlg.Folder;
					targetFolderTextBox.Text = dlg.Folder?.Name ?? "";
				}
			}
		}
		private void BrowseRepositoryButton_Click(object sender, EventArgs e) {
			using (var form = new FolderPickerForm(project)) {
				if (form.ShowDialog(this) == DialogResult.OK) {
					// The picker may return no folder; the text is then cleared and the Tag set to
					// null, but custom mode is still selected.
					repositoryTextBox.Text = form.Folder == null ? "" : form.Folder.Name;
					repositoryTextBox.Tag = form.Folder == null ? null : form.Folder;
					customRepositoryRadioButton.Checked = true;
				}
			}
		}

		private void ChooseDiagramButton_Click(object sender, EventArgs e) {
			using (var dlg = new DiagramPickerForm(project) ) {
				dlg.Owner = this;
				if ( dlg.ShowDialog() == DialogResult.OK ) {
					updateDiagramTextBox.Tag = dlg.Diagram;
					updateDiagramTextBox.Text = dlg.Diagram.Name;
					// Picking a diagram switches to existing-diagram mode and re-enables adding
					// new elements to a diagram.
					addToExistingDiagramRadioButton.Checked = true;
					addNewElementsToDiagramCheckBox.Checked = true;
				}
			}
		}
	}
}
