/*
 * A Windows Forms child window for managing source code templates, grouped by code language: it
 * adds, edits and deletes languages, adds, duplicates, deletes, imports and exports templates, and
 * adds, edits, renames and deletes the files inside a template, with a read-only preview. Choosing
 * a language rebinds the templates list from the SourceCodeTemplates catalog. Choosing a template
 * reloads it from disk into selectedTemplate and fills the settings fields and file list. The
 * settings and file handlers work on selectedTemplate. Most changes are written to disk first,
 * followed by SourceCodeTemplates.Update and a rebind, so the lists match the refreshed catalog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Localization;

using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Generation.Exporting;
using ElleRen.Core.Generation.Importing;
using ElleRen.Core.Generation.SourceCode;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core.Generation.Templates.Settings;
using ElleRen.Svg;

namespace ElleRen.Forms.Templates.SourceCode
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class TemplateManagementForm : MainFormChild, ILocalizable, IThumbnailForm
	{
		#region Private Fields 

		private BetterToolbar mainToolbar;
		private BetterToolbar templatesToolbar;
		private BetterToolbar settingsToolbar;
		private BetterToolbar filesToolbar;
		private ComboBoxItem languageComboBox;
		private Item addButton;
		private Item addFileButton;
		private Item addTemplateButton;
		private Item deleteButton;
		private Item deleteFileButton;
		private Item deleteTemplateButton;
		private Item duplicateMenuItem;
		private Item editButton;
		/// <summary>
		/// Static, so one thumbnail image is shared by every instance; it stays null until
		/// GetThumbnail first builds it.
		/// </summary>
		private static Image icon;
		private Item importMenuItem;
		private Item exportMenuItem;
		private Item languageLabel;
		private Item editFileButton;
		private Item renameFileButton;
		private Item saveButton;
		/// <summary>
		/// A copy of the selected template loaded from its file by BindTemplateFiles, not the
		/// object held by the list item. Settings, file and save handlers read and write through
		/// it, and it stays null until a template is first selected.
		/// </summary>
		private Template selectedTemplate;

		#endregion Private Fields 

        #region Constructors (1) 

        public TemplateManagementForm(MainForm mainForm)
			: base(mainForm)
		{
			this.InitializeComponent();
			// The detail panel and tabs stay hidden until a template is selected, because before
			// that there is nothing to show in them.
			templateTabControl.Visible = false;
			panel1.Visible = false;
			// This must run after InitializeComponent, because the toolbars are added into the
			// group box and tab pages that InitializeComponent creates.
			InitializeToolbar();
		}

        #endregion Constructors 

        #region Public Methods (2) 

        /// <summary>
        /// The icon is built from the SVG resource once, sized for whichever form asks first. Later
        /// calls, from this or any other instance, return the cached image.
        /// </summary>
        public Image GetThumbnail()
		{
			if (icon == null)
				icon = SvgIcon.FromBytes(Resources.SourceCodeTemplate).GetLargeIcon(this);

			return icon;
		}

		public bool MaintainAspectRatio()
		{
			return true;
		}

        #endregion Public Methods 

        #region Protected Methods (1) 

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #endregion Protected Methods 

        #region Private Methods 

        /// <summary>
        /// Creates the language folder under CodeTemplatesPath named by the new language's Id and
        /// writes Language.xml there. CreateDirectory does nothing if the folder exists, so an
        /// existing Language.xml for the same Id is overwritten. A cancelled dialog changes
        /// nothing.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
		{
			using (LanguageForm languageForm = new LanguageForm())
			{
				languageForm.ShowDialog(this);
				if (languageForm.DialogResult == DialogResult.OK)
				{
					CodeLanguage language = languageForm.Language;

					string languageFolder = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, language.Id);
					Directory.CreateDirectory(languageFolder);

					language.Save(Path.Combine(languageFolder, "Language.xml"));

					this.UpdateLanguages(language);
				}
			}
		}

		/// <summary>
		/// Adds a file to the selected template. It writes an empty text file into the template's
		/// folder, registers it in the template's file list, saves the template, and appends it to
		/// the list box. A null name from the input box means the user cancelled, and nothing is
		/// written.
		/// </summary>
		private void AddFileButton_Click(object sender, EventArgs e)
		{
			if (selectedTemplate == null)
				return;

			if (selectedTemplate.IsSystemTemplate)
			{
				Localizer.Instance.ShowLocalizedMessageBox("SystemTemplateCannotBeEdited", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				string fileName = InputForm.ShowLocalizedInputBox(this, "NewTemplateFile", "TemplateFileName");
				if (fileName != null)
				{
					GarreTixPath templateFolder = GarreTixPath.GetDirectory(selectedTemplate.FileName);
					GarreTixPath templateItemFileName = GarreTixPath.Combine(templateFolder, fileName);

					ApplicationProfile.Default.SaveTextFile(templateItemFileName, "");

					TemplateFileItem templateItem = new TemplateFileItem(selectedTemplate, fileName, fileName, TemplateFileType.None);
					selectedTemplate.Files.Add(templateItem);
					selectedTemplate.Save();

					this.filesListBox.AddItem(new FileListBoxItem(templateItem), false);
				}
			}
		}

		private void AddTemplateButton_Click(object sender, EventArgs e)
		{
			CodeLanguage language = this.languageComboBox.SelectedItem as CodeLanguage;
			if (language == null)
			{
				// With no language chosen, the language drop-down is opened so the user picks one,
				// and no template is created.
				this.mainToolbar.OpenComboBox(this.languageComboBox);
				return;
			}

			string languageFolder = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, language.Id);
			using (var templateForm = new TemplateForm(language.Id))
			{
				templateForm.Owner = this.ParentForm;
				templateForm.ShowDialog();

				if (templateForm.DialogResult == DialogResult.OK)
				{
					var template = templateForm.Template;
					if (template != null)
					{
						// The template is stored as <language templates folder>/<template
						// Id>/Main.simt with its Type forced to "SourceCode". Update must run
						// before BindTemplates so the new template is in the catalog;
						// SelectTemplate must run after the list is rebuilt so it can find the Id.
						template.Type = "SourceCode";
						var folderPath = ApplicationProfile.Default.GetFilePathFromSourceCodeTemplates(language.Id);
						var templatePath = GarreTixPath.Combine(folderPath, template.Id);
						var fullTemplatePath = GarreTixPath.Combine(templatePath, "Main.simt");

						ApplicationProfile.Default.CreateDirectory(templatePath);
						template.Save(fullTemplatePath);

						SourceCodeTemplates.Update();
						BindTemplates(language.Id);
						SelectTemplate(template.Id);
					}
				}
			}
		}

		private void BindData()
		{
			this.BindLanguages();
		}

		private void BindLanguages()
		{
			this.languageComboBox.ComboBoxItems.Clear();
			this.languageComboBox.ComboBoxItems.AddRange(SourceCodeTemplates.Languages);
		}

		/// <summary>
		/// Clears the templates list and reloads every template of the given language from its
		/// path, copying the IsSystem flag from the catalog entry onto each loaded template. It
		/// then refreshes the detail area for whatever list item is still selected.
		/// </summary>
		private void BindTemplates(string id)
		{
			this.templatesListBox.Clear();

			List<SourceCodeTemplate> templates = SourceCodeTemplates.Templates[id];
			foreach (var sourceCodeTemplate in templates)
			{
				var template = Template.Load(sourceCodeTemplate.Path);
				template.IsSystemTemplate = sourceCodeTemplate.IsSystem;
				this.templatesListBox.AddItem(new CodeTemplateListBoxItem(template), false);
			}

			var pathToCodeTemplates = ApplicationPaths.Instance.CodeTemplatesPath;

			this.BindTemplateFiles();
		}

		/// <summary>
		/// Returns without changes when no template is selected. Otherwise it loads the template
		/// again from its FileName, so edits saved elsewhere since binding are picked up. The new
		/// object does not carry the IsSystemTemplate flag, which is why the flag is read before
		/// the reload and set again afterwards.
		/// </summary>
		private void BindTemplateFiles()
		{
			if (this.templatesListBox.SelectedListItem == null)
				return;

			var item = ((CodeTemplateListBoxItem)this.templatesListBox.SelectedListItem).Item;
			var isSystem = item.IsSystemTemplate;
			item = Template.Load(item.FileName);
			item.IsSystemTemplate = isSystem;
			this.selectedTemplate = item;

			if (this.selectedTemplate != null)
			{
				this.nameTextBox.Text = this.selectedTemplate.Name;
				this.authorTextBox.Text = this.selectedTemplate.Author;
				this.descriptionTextBox.Text = this.selectedTemplate.Description;

				// The file list is rebuilt from scratch, so items from a previously selected
				// template never remain.
				this.filesListBox.Clear();

				foreach (TemplateFileItem templateFileItem in this.selectedTemplate.Files)
				{
					this.filesListBox.AddItem(new FileListBoxItem(templateFileItem), false);
				}
			}

			this.UpdatePreview();

			templateTabControl.Visible = true;
			panel1.Visible = true;
		}

		private void CloseIt()
		{
			this.Close();
		}

		/// <summary>
		/// After a Yes confirmation, deletes the selected language's whole folder recursively,
		/// including every template stored under it, then refreshes the catalog and reloads the
		/// language list.
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			var item = this.languageComboBox.SelectedItem as CodeLanguage;
			if (item != null)
			{
				if (Localizer.Instance.ShowLocalizedMessageBox("DeleteCodeLanguage", item.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					var languageFolder = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, item.Id);
					Directory.Delete(languageFolder, true);

					SourceCodeTemplates.Update();
					this.BindLanguages();
				}
			}
		}

		/// <summary>
		/// The system-template check only runs when a template is selected. The file's path is
		/// built from the folder of the file item's own template. The template entry is removed and
		/// saved before the file on disk is deleted, and the list item is removed last.
		/// </summary>
		private void DeleteFileButton_Click(object sender, EventArgs e)
		{
			if (this.selectedTemplate != null)
			{
				if (selectedTemplate.IsSystemTemplate)
				{
					Localizer.Instance.ShowLocalizedMessageBox("SystemTemplateCannotBeEdited", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}

			var fileItem = this.filesListBox.SelectedListItem as FileListBoxItem;
			if (fileItem != null)
			{
				var templateFolder = GarreTixPath.GetDirectory(fileItem.Item.Template.FileName);
				var templateItemFileName = GarreTixPath.Combine(templateFolder, fileItem.Item.Name);
				if (Localizer.Instance.ShowLocalizedMessageBox("DeleteTemplateFile", templateItemFileName.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					selectedTemplate.Files.Remove(fileItem.Item);
					selectedTemplate.Save();

					ApplicationProfile.Default.DeleteFile(templateItemFileName);

					this.filesListBox.RemoveSelected();
				}
			}
		}

		/// <summary>
		/// System templates are refused with a message. Otherwise, after confirmation, the
		/// template's entire folder is deleted, the list item is removed, and the catalog is
		/// refreshed.
		/// </summary>
		private void DeleteTemplateButton_Click(object sender, EventArgs e)
		{
			if (this.templatesListBox.SelectedListItem == null)
				return;

			var item = this.templatesListBox.SelectedListItem as CodeTemplateListBoxItem;
			var templateItem = item.Item;
			if (templateItem != null)
			{
				if (templateItem.IsSystemTemplate)
				{
					Localizer.Instance.ShowLocalizedMessageBox("SystemTemplateCannotBeDeleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if (Localizer.Instance.ShowLocalizedMessageBox("DeleteTemplate", templateItem.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
				{
					var templateFolder = GarreTixPath.GetDirectory(templateItem.FileName);
					ApplicationProfile.Default.DeleteDirectory(templateFolder, true);

					this.templatesListBox.RemoveSelected();

					SourceCodeTemplates.Update();
				}
			}
		}

		/// <summary>
		/// Builds a new template carrying the original's metadata and file entries, with a
		/// suggested Id formed by appending "Duplicated". For example, "Class" becomes
		/// "ClassDuplicated". The dialog may change the name, author, description, type and Id;
		/// only on OK are they copied back.
		/// </summary>
		private void DuplicateTemplateButton_Click(object sender, EventArgs e)
		{
			var originalTemplate = selectedTemplate;
			if (originalTemplate == null)
				return;

			var languageItem = this.languageComboBox.SelectedItem as CodeLanguage;
			var languageFolder = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, languageItem.Id);
			var template = new Template(originalTemplate.Language);
			template.Author = originalTemplate.Author;
			template.Description = originalTemplate.Description;
			template.Name = originalTemplate.Name;
			template.Type = originalTemplate.Type;
			template.Files.AddRange(originalTemplate.Files);
			template.Id = originalTemplate.Id + "Duplicated";

			using (var templateForm = new TemplateForm(languageItem.Id))
			{
				templateForm.Owner = this.ParentForm;
				templateForm.IsDuplication = true;
				templateForm.Template = template;
				templateForm.ShowDialog();
				if (templateForm.DialogResult == DialogResult.OK)
				{
					template.Author = templateForm.Template.Author;
					template.Name = templateForm.Template.Name;
					template.Description = templateForm.Template.Description;
					template.Type = templateForm.Template.Type;
					template.Id = templateForm.Template.Id;

					var folderPath = ApplicationProfile.Default.GetFilePathFromSourceCodeTemplates(languageItem.Id);
					var templatePath = GarreTixPath.Combine(folderPath, template.Id);
					var fullTemplatePath = GarreTixPath.Combine(templatePath, "Main.simt");

					ApplicationProfile.Default.CreateDirectory(templatePath);
					// The original template's folder is copied into the new folder first, which
					// brings its template files. Save then writes Main.simt with the duplicate's
					// own metadata into that folder.
					ApplicationProfile.Default.CopyDirectoryRecursively(GarreTixPath.GetDirectory(originalTemplate.FileName), templatePath);
					template.Save(fullTemplatePath);

					SourceCodeTemplates.Update();
					this.BindTemplates(languageItem.Id);
					this.SelectTemplate(template.Id);
				}
			}
		}

		/// <summary>
		/// Works like AddButton_Click but starts the dialog with the selected language. The result
		/// is saved into the folder of the Id the dialog returns.
		/// </summary>
		private void EditButton_Click(object sender, EventArgs e)
		{
			var language = this.languageComboBox.SelectedItem as CodeLanguage;
			if (language != null)
			{
				using (LanguageForm languageForm = new LanguageForm())
				{
					languageForm.Owner = this.ParentForm;
					languageForm.Language = language;
					languageForm.ShowDialog();
					if (languageForm.DialogResult == DialogResult.OK)
					{
						language = languageForm.Language;

						var languageFolder = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, language.Id);
						Directory.CreateDirectory(languageFolder);

						language.Save(Path.Combine(languageFolder, "Language.xml"));

						this.UpdateLanguages(language);
					}
				}
			}
		}

		/// <summary>
		/// Opens the selected template file in an editor window inside the MDI parent. If an editor
		/// for the same file path is already open it is activated instead of opening a second one.
		/// New editors report saves back through TemplateSaved.
		/// </summary>
		private void EditFileButton_Click(object sender, EventArgs e)
		{
			FileListBoxItem fileItem = this.filesListBox.SelectedListItem as FileListBoxItem;
			if (fileItem != null)
			{
				var templateFolder = GarreTixPath.GetDirectory(fileItem.Item.Template.FileName);
				var templateItemFileName = GarreTixPath.Combine(templateFolder, fileItem.Item.Name);
				if (!MdiParent.FindAndActivateMdiChild(child =>
				{
					TemplateEditorForm form = child as TemplateEditorForm;
					return form != null && form.TemplateItemFileName == templateItemFileName;
				}))
				{
					var form2 = new TemplateEditorForm(MdiParent, this.selectedTemplate.FileName, templateItemFileName, fileItem.Item);
					form2.MdiParent = this.MdiParent;
					form2.TemplateSaved += TemplateForm_TemplateSaved;
					form2.Show();
				}
            }
		}

        /// <summary>
        /// When the editor belongs to the currently selected template, that object is updated in
        /// place so selectedTemplate stays in step with disk. Any other template is loaded fresh
        /// from its file. The edited file entry is replaced by name, the template is saved, and the
        /// preview is refreshed.
        /// </summary>
        private void TemplateForm_TemplateSaved(object sender, EventArgs e)
        {
            TemplateEditorForm form = sender as TemplateEditorForm;
            if (form != null)
            {
                Template template;
                if (this.selectedTemplate.FileName == form.TemplateFileName)
                    template = this.selectedTemplate;
                else
                    template = Template.Load(form.TemplateFileName);

                template.SetFile(form.TemplateFileItem.Name, form.TemplateFileItem);
                template.Save();
                this.UpdatePreview();
            }
        }

        /// <summary>
        /// Writes the selected template to a .simtx package chosen by the user; nothing happens
        /// when no template is selected or the dialog is cancelled.
        /// </summary>
        private void ExportMenuItem_Click(object sender, EventArgs e)
        {
            if (selectedTemplate == null)
                return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = @"ElleRen Template|*.simtx";
            saveFileDialog.DefaultExt = @"simtx";
            saveFileDialog.AddExtension = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                TemplateExporter exporter = new TemplateExporter(this.selectedTemplate);
                exporter.Export(saveFileDialog.FileName);
            }
        }

        private void FilesListBox_ItemSelected(object sender, EventArgs e)
		{
			this.UpdatePreview();
		}

		/// <summary>
		/// Imports a .simtx package, refreshes the catalog, then selects the imported template's
		/// language and template. If the language is not in the combo box, FirstOrDefault yields
		/// null and the combo selection is cleared, but the templates are still bound by the
		/// language Id.
		/// </summary>
		private void ImportMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = @"ElleRen Template|*.simtx";
			openFileDialog.DefaultExt = @"simtx";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				TemplateImporter importer = new TemplateImporter();
				Template template = importer.Import(openFileDialog.FileName);
				SourceCodeTemplates.Update();

				this.languageComboBox.SelectedItem = this.languageComboBox.ComboBoxItems.Cast<CodeLanguage>().FirstOrDefault(x => x.Id == template.Language);

				BindTemplates(template.Language);
				SelectTemplate(template.Id);
			}
		}

		/// <summary>
		/// Designer-style layout: a left group box holding the templates list, and a right panel
		/// with Settings and Files tabs. The Files tab splits into the file list above and the
		/// read-only preview below. The tab control starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateManagementForm));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.templatesGroupBox = new System.Windows.Forms.GroupBox();
			this.templatesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.templateTabControl = new System.Windows.Forms.TabControl();
			this.settingsTabPage = new System.Windows.Forms.TabPage();
			this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.descriptionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.authorTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.authorLabel = new System.Windows.Forms.Label();
			this.filesTabPage = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.filesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
			this.previewGroupBox = new System.Windows.Forms.GroupBox();
			this.previewTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.templatesGroupBox.SuspendLayout();
			this.panel1.SuspendLayout();
			this.templateTabControl.SuspendLayout();
			this.settingsTabPage.SuspendLayout();
			this.filesTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.previewGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.templatesGroupBox);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel1);
			this.splitContainer1.Size = new System.Drawing.Size(721, 596);
			this.splitContainer1.SplitterDistance = 266;
			this.splitContainer1.TabIndex = 3;
			// 
			// templatesGroupBox
			// 
			this.templatesGroupBox.Controls.Add(this.templatesListBox);
			this.templatesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.templatesGroupBox.Location = new System.Drawing.Point(0, 0);
			this.templatesGroupBox.Name = "templatesGroupBox";
			this.templatesGroupBox.Size = new System.Drawing.Size(266, 596);
			this.templatesGroupBox.TabIndex = 1;
			this.templatesGroupBox.TabStop = false;
			this.templatesGroupBox.Text = "##Templates";
			// 
			// templatesListBox
			// 
			this.templatesListBox.AllowDrop = true;
			this.templatesListBox.AllowItemMoving = false;
			this.templatesListBox.AutoHideScrollbar = false;
			this.templatesListBox.BackColor = Color.White;
			this.templatesListBox.BorderStyle = BorderStyle.FixedSingle;
			this.templatesListBox.CheckOnClick = false;
			this.templatesListBox.Dock = DockStyle.Fill;
			this.templatesListBox.BasicGroupHeaderHeight = 18;
			this.templatesListBox.BasicItemHeight = 40;
			this.templatesListBox.ListBoxType = null;
			this.templatesListBox.Location = new System.Drawing.Point(3, 41);
			this.templatesListBox.Name = "templatesListBox";
			this.templatesListBox.ScrollY = 0;
			this.templatesListBox.SelectedIndex = -1;
			this.templatesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.None;
			this.templatesListBox.ShowCheckBoxes = false;
			this.templatesListBox.Size = new System.Drawing.Size(260, 552);
			this.templatesListBox.TabIndex = 5;
			this.templatesListBox.ItemSelected += new EventHandler(this.TemplatesListBox_ItemSelected);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.templateTabControl);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(451, 596);
			this.panel1.TabIndex = 0;
			// 
			// templateTabControl
			// 
			this.templateTabControl.Controls.Add(this.settingsTabPage);
			this.templateTabControl.Controls.Add(this.filesTabPage);
			this.templateTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.templateTabControl.Location = new System.Drawing.Point(0, 0);
			this.templateTabControl.Name = "templateTabControl";
			this.templateTabControl.SelectedIndex = 0;
			this.templateTabControl.Size = new System.Drawing.Size(451, 596);
			this.templateTabControl.TabIndex = 5;
			this.templateTabControl.Visible = false;
			// 
			// settingsTabPage
			// 
			this.settingsTabPage.Controls.Add(this.nameTextBox);
			this.settingsTabPage.Controls.Add(this.nameLabel);
			this.settingsTabPage.Controls.Add(this.descriptionTextBox);
			this.settingsTabPage.Controls.Add(this.authorTextBox);
			this.settingsTabPage.Controls.Add(this.descriptionLabel);
			this.settingsTabPage.Controls.Add(this.authorLabel);
			this.settingsTabPage.Location = new System.Drawing.Point(4, 22);
			this.settingsTabPage.Name = "settingsTabPage";
			this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.settingsTabPage.Size = new System.Drawing.Size(443, 570);
			this.settingsTabPage.TabIndex = 0;
			this.settingsTabPage.Text = "##Settings";
			this.settingsTabPage.UseVisualStyleBackColor = true;
			// 
			// nameTextBox
			// 
			this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.nameTextBox.Location = new System.Drawing.Point(6, 56);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(431, 20);
			this.nameTextBox.TabIndex = 4;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(6, 40);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(49, 13);
			this.nameLabel.TabIndex = 3;
			this.nameLabel.Text = "##Name";
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTextBox.Location = new System.Drawing.Point(6, 134);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descriptionTextBox.Size = new System.Drawing.Size(429, 125);
			this.descriptionTextBox.TabIndex = 2;
			// 
			// authorTextBox
			// 
			this.authorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.authorTextBox.Location = new System.Drawing.Point(6, 95);
			this.authorTextBox.Name = "authorTextBox";
			this.authorTextBox.Size = new System.Drawing.Size(431, 20);
			this.authorTextBox.TabIndex = 1;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AutoSize = true;
			this.descriptionLabel.Location = new System.Drawing.Point(6, 118);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(74, 13);
			this.descriptionLabel.TabIndex = 0;
			this.descriptionLabel.Text = "##Description";
			// 
			// authorLabel
			// 
			this.authorLabel.AutoSize = true;
			this.authorLabel.Location = new System.Drawing.Point(6, 79);
			this.authorLabel.Name = "authorLabel";
			this.authorLabel.Size = new System.Drawing.Size(52, 13);
			this.authorLabel.TabIndex = 0;
			this.authorLabel.Text = "##Author";
			// 
			// filesTabPage
			// 
			this.filesTabPage.Controls.Add(this.splitContainer2);
			this.filesTabPage.Location = new System.Drawing.Point(4, 22);
			this.filesTabPage.Name = "filesTabPage";
			this.filesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.filesTabPage.Size = new System.Drawing.Size(443, 570);
			this.filesTabPage.TabIndex = 1;
			this.filesTabPage.Text = "##Files";
			this.filesTabPage.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(3, 28);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.filesListBox);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.previewGroupBox);
			this.splitContainer2.Size = new System.Drawing.Size(437, 539);
			this.splitContainer2.SplitterDistance = 249;
			this.splitContainer2.TabIndex = 4;
			// 
			// filesListBox
			// 
			this.filesListBox.AllowDrop = true;
			this.filesListBox.AllowItemMoving = false;
			this.filesListBox.AutoHideScrollbar = false;
			this.filesListBox.BackColor = Color.White;
			this.filesListBox.BorderStyle = BorderStyle.FixedSingle;
			this.filesListBox.CheckOnClick = false;
			this.filesListBox.Dock = DockStyle.Fill;
			this.filesListBox.BasicGroupHeaderHeight = 18;
			this.filesListBox.BasicItemHeight = 40;
			this.filesListBox.ListBoxType = null;
			this.filesListBox.Location = new System.Drawing.Point(0, 0);
			this.filesListBox.Name = "filesListBox";
			this.filesListBox.ScrollY = 0;
			this.filesListBox.SelectedIndex = -1;
			this.filesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.None;
			this.filesListBox.ShowCheckBoxes = false;
			this.filesListBox.Size = new System.Drawing.Size(437, 249);
			this.filesListBox.TabIndex = 6;
			this.filesListBox.ItemSelected += new EventHandler(this.FilesListBox_ItemSelected);
			// 
			// previewGroupBox
			// 
			this.previewGroupBox.Controls.Add(this.previewTextBox);
			this.previewGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewGroupBox.Location = new System.Drawing.Point(0, 0);
			this.previewGroupBox.Name = "previewGroupBox";
			this.previewGroupBox.Size = new System.Drawing.Size(437, 286);
			this.previewGroupBox.TabIndex = 1;
			this.previewGroupBox.TabStop = false;
			this.previewGroupBox.Text = "##Preview";
			// 
			// previewTextBox
			// 
			this.previewTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.Bottom))));
			this.previewTextBox.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.previewTextBox.Location = new System.Drawing.Point(3, 19);
			this.previewTextBox.Multiline = true;
			this.previewTextBox.Name = "previewTextBox";
			this.previewTextBox.ReadOnly = true;
			this.previewTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.previewTextBox.Size = new System.Drawing.Size(431, 261);
			this.previewTextBox.TabIndex = 0;
			// 
			// TemplateManagementForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.splitContainer1);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TemplateManagementForm";
			this.Size = new System.Drawing.Size(721, 621);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.TemplateManagementForm_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.templatesGroupBox.ResumeLayout(false);
			this.templatesGroupBox.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.templateTabControl.ResumeLayout(false);
			this.settingsTabPage.ResumeLayout(false);
			this.settingsTabPage.PerformLayout();
			this.filesTabPage.ResumeLayout(false);
			this.filesTabPage.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.previewGroupBox.ResumeLayout(false);
			this.previewGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Builds four toolbars that share one localizer. The language toolbar is docked on the
		/// form itself, the templates toolbar inside the templates group box, and the save and file
		/// toolbars on their tab pages. Button captions are localization keys such as "AddLanguage"
		/// and "DeleteFile".
		/// </summary>
		private void InitializeToolbar()
		{
			var localizer = Localizer.Instance.GetLocalizer(this);

			this.mainToolbar = new BetterToolbar();
			this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			this.mainToolbar.Localizer = localizer;
			this.mainToolbar.AutoHeight = true;
            this.mainToolbar.Dock = DockStyle.Top;
			this.mainToolbar.Visible = true;
			this.Controls.Add(this.mainToolbar);

			this.languageLabel = this.mainToolbar.AddLabel("Language");
			// A drop-down list 120 units wide whose selection change rebinds the templates list.
			this.languageComboBox = this.mainToolbar.AddComboBox(GarreTix.Controls.BetterToolbars.Model.ComboBoxStyle.DropDownList,
				this.LanguageComboBox_SelectedIndexChanged, null, 120);
			this.addButton = this.mainToolbar.AddButton("AddLanguage", SvgIcon.FromBytes(Resources.Add1), this.AddButton_Click, true);
			this.editButton = this.mainToolbar.AddButton("EditLanguage", SvgIcon.FromBytes(Resources.Edit1), this.EditButton_Click, true);
			this.deleteButton = this.mainToolbar.AddButton("DeleteLanguage", SvgIcon.FromBytes(Resources.Delete1), this.DeleteButton_Click, true);

			this.templatesToolbar = new BetterToolbar();
			this.templatesToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			this.templatesToolbar.Localizer = localizer;
			this.templatesToolbar.AutoHeight = true;
            this.templatesToolbar.Dock = DockStyle.Top;
            this.templatesToolbar.Visible = true;
			this.templatesGroupBox.Controls.Add(this.templatesToolbar);

			this.addTemplateButton = this.templatesToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Add1), this.AddTemplateButton_Click, true);
			this.deleteTemplateButton = this.templatesToolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Delete1), this.DeleteTemplateButton_Click, true);

			// Duplicate, Import and Export are grouped under a single "More" drop-down rather than
			// getting separate buttons.
			Item dropDownButton = this.templatesToolbar.AddDropDownButton("More", true);
			this.duplicateMenuItem = dropDownButton.AddItem("Duplicate", SvgIcon.FromBytes(Resources.Duplicate), this.DuplicateTemplateButton_Click);
			this.importMenuItem = dropDownButton.AddItem("Import", this.ImportMenuItem_Click);
			this.exportMenuItem = dropDownButton.AddItem("Export", SvgIcon.FromBytes(Resources.Export1), this.ExportMenuItem_Click);

			this.settingsToolbar = new BetterToolbar();
			this.settingsToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			this.settingsToolbar.Localizer = localizer;
			this.settingsToolbar.AutoHeight = true;
            this.settingsToolbar.Dock = DockStyle.Top;
            this.settingsToolbar.Visible = true;
			this.settingsTabPage.Controls.Add(this.settingsToolbar);

			this.saveButton = this.settingsToolbar.AddButton("Save", SvgIcon.FromBytes(Resources.Save1), this.SaveButton_Click, true);
			
			this.filesToolbar = new BetterToolbar();
			this.filesToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			this.filesToolbar.Localizer = localizer;
			this.filesToolbar.AutoHeight = true;
            this.filesToolbar.Dock = DockStyle.Top;
            this.filesToolbar.Visible = true;
            this.filesTabPage.Controls.Add(this.filesToolbar);

			this.addFileButton = this.filesToolbar.AddButton("AddFile", SvgIcon.FromBytes(Resources.Add1), this.AddFileButton_Click, true);
			this.editFileButton = this.filesToolbar.AddButton("EditFile", SvgIcon.FromBytes(Resources.Edit1), this.EditFileButton_Click, true);
			this.renameFileButton = this.filesToolbar.AddButton("RenameFile", SvgIcon.FromBytes(Resources.Edit1), this.RenameFileButton_Click, true);
			this.deleteFileButton = this.filesToolbar.AddButton("DeleteFile", SvgIcon.FromBytes(Resources.Delete1), this.DeleteFileButton_Click, true);
		}

		/// <summary>
		/// A null selection, for example after the list is cleared, leaves the templates list as it
		/// is.
		/// </summary>
		private void LanguageComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			CodeLanguage item = this.languageComboBox.SelectedItem as CodeLanguage;
			if (item != null)
			{
				this.BindTemplates(item.Id);
			}
		}

		/// <summary>
		/// If the CustomizeTemplates feature is unavailable, the form is disabled at once. Closing
		/// is posted through BeginInvoke so it runs after the activation handling has finished, not
		/// during it.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CustomizeTemplates))
			{
				this.Enabled = false;
				this.BeginInvoke(new MethodInvoker(this.CloseIt));
			}
		}

		public override string LocalizedFormName
		{
			get
			{
				return "SourceCodeTemplateManagement";
			}
		}

		/// <summary>
		/// Renames a template file. The entry's name is changed and the template saved before the
		/// file on disk is moved from the old name to the new one in the same folder. A null input
		/// means the user cancelled, and nothing changes.
		/// </summary>
		private void RenameFileButton_Click(object sender, EventArgs e)
		{
			FileListBoxItem fileItem = this.filesListBox.SelectedListItem as FileListBoxItem;
			if (fileItem != null)
			{
				string fileName = InputForm.ShowLocalizedInputBox(this, "RenameTemplateFile", "TemplateFileName", fileItem.Item.Name);
				if (fileName != null)
				{
					var templateFolder = GarreTixPath.GetDirectory(fileItem.Item.Template.FileName);
					GarreTixPath oldFile = GarreTixPath.Combine(templateFolder, fileItem.Item.Name);
					GarreTixPath newFile = GarreTixPath.Combine(templateFolder, fileName);

					fileItem.Item.Name = fileName;

					this.selectedTemplate.Save();

					ApplicationProfile.Default.Move(oldFile, newFile);
				}
			}
		}

		/// <summary>
		/// Copies the three text fields into the selected template and saves it. An IOException is
		/// reported to the user with its message; other exceptions are not caught here.
		/// </summary>
		private void SaveButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (selectedTemplate != null)
				{
					selectedTemplate.Name = this.nameTextBox.Text;
					selectedTemplate.Author = this.authorTextBox.Text;
					selectedTemplate.Description = this.descriptionTextBox.Text;
					selectedTemplate.Save();
				}
			}
			catch (IOException ex)
			{
				Localizer.Instance.ShowLocalizedMessageBox("SavingError", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Linear search by Id that selects the first matching list item and stops. If no item
		/// matches, the selection is left unchanged.
		/// </summary>
		private void SelectTemplate(string templateId)
		{
			for (int i = 0; i < this.templatesListBox.Items.Count; i++)
			{
				var item = this.templatesListBox.Items[i] as CodeTemplateListBoxItem;
				var template = item.Item;
				if (template.Id == templateId)
				{
					this.templatesListBox.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// The icon is read again from the form's resources and the language list is bound;
		/// templates appear only once a language is chosen.
		/// </summary>
		private void TemplateManagementForm_Load(object sender, EventArgs e)
		{
			this.Icon = new ComponentResourceManager(GetType()).GetObject("$this.Icon") as Icon;

			this.BindData();
		}

		private void TemplatesListBox_ItemSelected(object sender, EventArgs e)
		{
			// The panel is made visible before binding so the detail area shows even when
			// BindTemplateFiles returns early.
			panel1.Visible = true;
			templateTabControl.Visible = true;
			this.BindTemplateFiles();
		}

		/// <summary>
		/// Rebinding the combo box fills it with the refreshed catalog's language objects. The
		/// edited language is therefore found again by matching Id rather than by reference.
		/// </summary>
		private void UpdateLanguages(CodeLanguage language)
		{
			SourceCodeTemplates.Update();
			this.BindLanguages();

			this.languageComboBox.SelectedItem = languageComboBox.ComboBoxItems.OfType<CodeLanguage>().FirstOrDefault(x => x.Id == language.Id);
		}

		/// <summary>
		/// Reads the selected file's text from the template's folder into the preview box. With no
		/// file selected, the previous preview text is left in place.
		/// </summary>
		private void UpdatePreview()
		{
			FileListBoxItem fileItem = this.filesListBox.SelectedListItem as FileListBoxItem;
			if (fileItem != null)
			{
				var templateFolder = GarreTixPath.GetDirectory(fileItem.Item.Template.FileName);
				var templateItemFileName = GarreTixPath.Combine(templateFolder, fileItem.Item.Name);
				var text = ApplicationProfile.Default.LoadTextFile(templateItemFileName, true);
				this.previewTextBox.Text = text;
			}
		}

        #endregion Private Methods 

        #region Fields (3) 

        /// <summary>
        /// Stays null unless components are registered with it; Dispose checks for null before
        /// disposing it.
        /// </summary>
        private IContainer components = null;
		private Panel panel1;
		private SplitContainer splitContainer1;

		#endregion Fields 
		private SplitContainer splitContainer2;
		private GroupBox templatesGroupBox;
		private GarreTix.Controls.EnhancedList.EnhancedListBox templatesListBox;
		private GroupBox previewGroupBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox previewTextBox;
		private TabControl templateTabControl;
		private TabPage settingsTabPage;
		private GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox authorTextBox;
		private Label descriptionLabel;
		private Label authorLabel;
		private TabPage filesTabPage;
		private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
		private Label nameLabel;
		private GarreTix.Controls.EnhancedList.EnhancedListBox filesListBox;
	}
}
