/*
 * Lets a user manage source code templates grouped by code language. Choosing a language in the
 * combo box fills the templates list. Selecting a template reloads it from disk into
 * selectedTemplate, and the settings and file actions read and write that object. Languages are
 * folders under the code templates path, and new or duplicated templates are saved as Main.simt in
 * a subfolder named after the template id. After templates are created, duplicated, imported or
 * deleted, SourceCodeTemplates.Update runs before the list is rebuilt. Template files are edited
 * in separate MDI child editor windows, and their save event writes the file entry back into the
 * owning template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Generation.SourceCode;
using GarreTix.Localization;
using System.IO;
using ElleRen.Core.Generation.Templates;
using ElleRen.Core;
using GarreTix.Common.Utils;
using ElleRen.Core.Generation.Exporting;
using ElleRen.Core.Generation.Importing;
using GarreTix.Controls;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Forms.Templates.SourceCode
{
	/// <summary>
	/// Dialog for managing source code templates.
	/// </summary>
	public class TemplateManagementForm
		: GarreTix.Controls.Base.EnhancedForm,
		  ILocalizable
	{
	    /// <summary>
	    /// Template chosen in the templates list, reloaded from its file. It stays null until a
	    /// template is selected, and the save, add-file, delete-file, rename and export actions
	    /// work on it.
	    /// </summary>
	    private Template selectedTemplate;

	    private IContainer components;
	    private ToolStrip mainToolStrip;
	    private ToolStripLabel languageToolStripLabel;
	    private ToolStripComboBox languageToolStripComboBox;
	    private ToolStripButton addToolStripButton;
	    private SplitContainer splitContainer1;
	    private Panel panel1;
	    private ToolStripButton editToolStripButton;
	    private ToolStripButton deleteToolStripButton;
	    private GroupBox previewGroupBox;
	    private TextBox previewTextBox;
	    private ToolStrip filesToolStrip;
	    private ToolStripButton addFileToolStripButton;
	    private ToolStripButton editFileToolStripButton;
	    private ToolStripButton deleteFileToolStripButton;
	    private GroupBox templatesGroupBox;
	    private ToolStrip templatesToolStrip;
	    private ToolStripButton addTemplateToolStripButton;
	    private ToolStripButton deleteTemplateToolStripButton;
	    private SplitContainer splitContainer2;
	    private TabControl templateTabControl;
	    private TabPage settingsTabPage;
	    private TextBox descriptionTextBox;
	    private TextBox authorTextBox;
	    private Label descriptionLabel;
	    private Label authorLabel;
	    private TabPage filesTabPage;
	    private TextBox nameTextBox;
	    private Label nameLabel;
	    private ToolStrip settingsToolStrip;
	    private ToolStripButton saveToolStripButton;
	    private EnhancedListBox templatesListBox;
	    private EnhancedListBox filesListBox;
	    private ToolStripButton renameFileToolStripButton;
	    private ToolStripDropDownButton toolStripButton1;
	    private ToolStripMenuItem importToolStripMenuItem;
	    private ToolStripMenuItem exportToolStripMenuItem;
	    private ToolStripMenuItem duplicateToolStripMenuItem;

		/// <summary>
		/// Initializes a new instance of the TemplateManagementForm class.
		/// </summary>
		public TemplateManagementForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only languages are bound at load; templates appear once a language is picked in the
		/// combo box.
		/// </summary>
		private void TemplateManagementForm_Load(object sender, EventArgs e)
		{
            Icon = (System.Drawing.Icon)new ComponentResourceManager(GetType()).GetObject("$this.Icon");
		    InitializeToolstrips();
            BindData();
		}

	    /// <summary>
	    /// Not activatable if features are not available.
	    /// </summary>
	    protected override void OnActivated(EventArgs e)
	    {
	        base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.CodeTemplateManagement))
	        {
	            Enabled = false;
	            // The close is posted with BeginInvoke so it runs after the Activated event has
	            // returned rather than inside it. Disabling the form first blocks input until
	            // then.
	            BeginInvoke(new MethodInvoker(CloseIt));
	        }
	    }

	    private void CloseIt()
	    {
	        Close();
	    }

	    /// <summary>
	    /// Gives all four tool strips the application's shared renderer.
	    /// </summary>
	    private void InitializeToolstrips()
	    {
	        ToolStripRenderer ts = ApplicationDefaults.DefaultToolStripRenderer;
	        mainToolStrip.Renderer = ts;
	        templatesToolStrip.Renderer = ts;
	        settingsToolStrip.Renderer = ts;
	        filesToolStrip.Renderer = ts;
	    }

	    private void BindData()
	    {
	        BindLanguages();
	    }

	    private void BindLanguages()
	    {
	        // The combo box holds the CodeLanguage objects themselves, and the handlers cast
	        // SelectedItem back to CodeLanguage.
	        languageToolStripComboBox.Items.AddRange(SourceCodeTemplates.Languages.ToArray());
	    }

	    /// <summary>
	    /// Rebuilds the templates list for one language id. Each registered entry is loaded from
	    /// its path, tagged with the registry's system flag, and then the editing panes are
	    /// refreshed for whatever is selected.
	    /// </summary>
	    private void BindTemplates(string id)
	    {
	        templatesListBox.Clear();
           
            foreach (SourceCodeTemplate sct in SourceCodeTemplates.Templates[id])
	        {
	            Template template = Template.Load(sct.Path);
	            // The system flag comes from the registry entry, not the template file.
	            // Delete-template checks it on the list item's object.
	            template.IsSystemTemplate = sct.IsSystem;
                templatesListBox.AddItem(new CodeTemplateListBoxItem(template));
	        }

	        // If the rebuilt list has no selection, this call returns at once and the panes keep
	        // their previous content.
	        BindTemplateFiles();
            
	    }

	    /// <summary>
	    /// Fills the settings and files panes from the selected list item. The template is read
	    /// again from disk so the panes show what is saved, not the list's copy.
	    /// </summary>
	    private void BindTemplateFiles()
	    {
	        if (templatesListBox.SelectedItem == null)
	            return;

            selectedTemplate = ((CodeTemplateListBoxItem)templatesListBox.SelectedItem).Item;

	        // This replaces the list item's instance with a fresh load, so selectedTemplate and
	        // the list item hold different objects for the same file.
	        selectedTemplate = Template.Load(selectedTemplate.FileName);
	        if (selectedTemplate != null)
	        {
	            nameTextBox.Text = selectedTemplate.Name;
	            authorTextBox.Text = selectedTemplate.Author;
	            descriptionTextBox.Text = selectedTemplate.Description;

	            filesListBox.Clear();
	            foreach (TemplateFileItem i in selectedTemplate.Files)
	            {
	                filesListBox.AddItem(new FileListBoxItem(i));
	            }

	        }

	        // The tab control starts hidden in the designer and is shown from the first time a
	        // template is bound onward.
	        templateTabControl.Visible = true;
	    }

	    /// <summary>
	    /// Opens an editor for the selected file, whose path is the template's folder joined with
	    /// the item name. If an MDI child already edits that path, it is activated instead of
	    /// opening a second one. The cast requires this form's MdiParent to be a MainForm.
	    /// </summary>
	    private void editFileToolStripButton_Click(object sender, EventArgs e)
	    {
	        FileListBoxItem li = (FileListBoxItem)filesListBox.SelectedItem;
	        if( li != null)
	        {
	            string dir = Path.GetDirectoryName(li.Item.Template.FileName);
	            string templateItemFileName = Path.Combine(dir, li.Item.Name);
				
	            if(!((MainForm)MdiParent).FindAndActivateMdiChild(x => (x is TemplateEditorForm) && ((TemplateEditorForm)x).TemplateItemFileName == templateItemFileName ))
                {
                    TemplateEditorForm frm = new TemplateEditorForm(selectedTemplate.FileName, templateItemFileName, li.Item);
                    frm.MdiParent = MdiParent;
                    frm.TemplateSaved += new TemplateEditorForm.SavedEventHandler(templateForm_TemplateSaved);
                    frm.Show();
                }
	            
	        }
	    }

	    /// <summary>
	    /// Writes an editor's saved file entry back into its template. The in-memory
	    /// selectedTemplate is reused when it is the same file, so its state stays in step.
	    /// Otherwise the template is loaded from disk, updated and saved.
	    /// </summary>
	    private void templateForm_TemplateSaved(object sender, EventArgs e)
	    {
	        TemplateEditorForm frm = sender as TemplateEditorForm;
	        if ( frm != null)
	        {
                Template template = null;
                if (selectedTemplate.FileName == frm.TemplateFileName)
                {
                    template = selectedTemplate;
                }

                else
                {
                    template = Template.Load(frm.TemplateFileName);
                }

	            template.SetFile(frm.TemplateFileItem.Name, frm.TemplateFileItem);
	            template.Save();
	            // The preview shows whichever file is selected in the files list, which need not
	            // be the one just saved.
	            UpdatePreview();
	        }
	    }

	    private void languageToolStripComboBox_Click(object sender, EventArgs e)
	    {
	        
	    }

	    private void languageToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        // A null or non-language selection is ignored, so the templates list is left as it
	        // was.
	        CodeLanguage language = languageToolStripComboBox.SelectedItem as CodeLanguage;
            if (language != null)
	        {
	            BindTemplates(language.Id);
	        }

	    }

	    /// <summary>
	    /// Creates a template for the selected language. With no language chosen, the combo box is
	    /// focused and dropped down instead. On OK the template is typed "SourceCode" and saved.
	    /// For example, language id "csharp" and template id "Entity" give
	    /// CodeTemplatesPath\csharp\Entity\Main.simt. The list is then rebuilt and the new entry
	    /// selected.
	    /// </summary>
	    private void addTemplateToolStripButton_Click(object sender, EventArgs e)
	    {
	        CodeLanguage cl = (CodeLanguage) languageToolStripComboBox.SelectedItem;
	        if (cl == null)
	        {
	            languageToolStripComboBox.Focus();
	            languageToolStripComboBox.DroppedDown = true;
	            return;
	        }

            TemplateForm frm = new TemplateForm(cl.Id);
	        frm.ShowDialog();
	        if (frm.DialogResult == DialogResult.OK)
	        {
	            Template t = frm.Template;
	            t.Type = "SourceCode";
				string dir2 = Path.Combine(Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, cl.Id), t.Id);
                
				string fileName = Path.Combine(dir2, "Main.simt");
				Directory.CreateDirectory(dir2);
				t.Save(fileName);

                // The list is rebuilt from SourceCodeTemplates.Templates, so the registry is
                // refreshed before BindTemplates runs.
                SourceCodeTemplates.Update();
				BindTemplates(cl.Id);
                SelectTemplate(t.Id);
	                
	            }
	        

	    }

        /// <summary>
        /// Selects the first list entry whose template Id matches. If none matches, the current
        /// selection is left unchanged.
        /// </summary>
        private void SelectTemplate(string templateId)
        {
            for (int i = 0; i < templatesListBox.Items.Count; i++)
            {
                if (((CodeTemplateListBoxItem)templatesListBox.Items[i]).Item.Id == templateId)
                {
                    templatesListBox.SelectedIndex = i;
                    return;
                }
            }
        }

	    /// <summary>
	    /// Copies the selected template's metadata and file entries into a new Template. Its id
	    /// gets the suffix "Duplicated", so "Entity" becomes "EntityDuplicated". The dialog runs in
	    /// duplication mode to let the user change the id and details. On OK the edited values are
	    /// copied back, the source folder is copied, and the new Main.simt is written.
	    /// </summary>
	    private void duplicateTemplateToolStripButton_Click(object sender, EventArgs e)
	    {
	        Template source = selectedTemplate;
            if (source == null)
                return;

            CodeLanguage cl = (CodeLanguage)languageToolStripComboBox.SelectedItem;

            Template t = new Template(source.Language)
            {
                Author = source.Author, 
                Description = source.Description,
                Name = source.Name,
                Type = source.Type,
            };
            // The new template's Files list receives the same item objects held by the source
            // template.
            t.Files.AddRange(source.Files);

	        t.Id = source.Id + "Duplicated";

            TemplateForm frm = new TemplateForm(cl.Id);
	        frm.IsDuplication = true;
            frm.Template = t;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
				t.Author = frm.Template.Author;
				t.Name = frm.Template.Name;
				t.Description = frm.Template.Description;
				t.Type = frm.Template.Type;
                t.Id = frm.Template.Id;
				string dir2 = Path.Combine(Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, cl.Id), t.Id);
                
				string fileName = Path.Combine(dir2, "Main.simt");
				Directory.CreateDirectory(dir2);

                // The folder copy comes before the save so the duplicate's template file is
                // written after the copied files rather than before them.
                IOUtils.CopyDirectoryRecursively(Path.GetDirectoryName(source.FileName), dir2);
				t.Save(fileName);

                SourceCodeTemplates.Update();
                BindTemplates(cl.Id);
                SelectTemplate(t.Id);

            }
           
	    }

	    /// <summary>
	    /// System templates are refused with a message. Other templates are removed only after the
	    /// user confirms.
	    /// </summary>
	    private void deleteTemplateToolStripButton_Click(object sender, EventArgs e)
	    {
	        if (templatesListBox.SelectedItem == null)
	            return;

	        Template t = ((CodeTemplateListBoxItem) templatesListBox.SelectedItem).Item;
	        if (t != null)
	        {
                if (t.IsSystemTemplate)
                {
                    Localizer.Instance.ShowLocalizedMessageBox("SystemTemplateCannotBeDeleted", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    return;
                }
	            if (Localizer.Instance.ShowLocalizedMessageBox("DeleteTemplate", t.Name,MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
	            {
					// The whole folder containing the template file is removed recursively,
					// including every file the template uses.
					Directory.Delete(Path.GetDirectoryName(t.FileName), true);
					templatesListBox.RemoveSelected();

                    SourceCodeTemplates.Update();
	            }

	        }

	    }

	    /// <summary>
	    /// On OK the new language's folder is created, named by its id, and Language.xml is written
	    /// into it.
	    /// </summary>
	    private void addToolStripButton_Click(object sender, EventArgs e)
	    {
	        LanguageForm frm = new LanguageForm();
	        frm.ShowDialog();

	        if (frm.DialogResult == DialogResult.OK)
	        {
	            CodeLanguage l = frm.Language;
	            string dir = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, l.Id);
	            Directory.CreateDirectory(dir);

	            l.Save(Path.Combine (dir, "Language.xml"));
	        }
	    }

	    /// <summary>
	    /// The folder comes from the id returned by the dialog, so a changed id writes Language.xml
	    /// into a different folder.
	    /// </summary>
	    private void editToolStripButton_Click(object sender, EventArgs e)
	    {
	        LanguageForm frm = new LanguageForm();
	        frm.Language = languageToolStripComboBox.SelectedItem as CodeLanguage;

	        frm.ShowDialog();

	        if (frm.DialogResult == DialogResult.OK)
	        {
	            CodeLanguage l = frm.Language;
	            string dir = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, l.Id);
	            Directory.CreateDirectory(dir);

	            l.Save(Path.Combine(dir, "Language.xml"));
	        }

        }

	    /// <summary>
	    /// Deleting a non-system language removes its folder recursively, which also removes every
	    /// template stored under it.
	    /// </summary>
	    private void deleteToolStripButton_Click(object sender, EventArgs e)
	    {
	        CodeLanguage cl = languageToolStripComboBox.SelectedItem as CodeLanguage;
	        if (cl == null)
	            return;

	        if (cl.IsSystemLanguage)
	        {
	            Localizer.Instance.ShowLocalizedMessageBox("SystemLanguageCannotBeDeleted", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
	            return;
	        }

	        if (Localizer.Instance.ShowLocalizedMessageBox("DeleteCodeLanguage", cl.Name,MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
            {
	            string dir = Path.Combine(ApplicationPaths.Instance.CodeTemplatesPath, cl.Id);
	            Directory.Delete(dir, true );
            }

	    }

	    /// <summary>
	    /// Adds an empty file to a non-system template. A null input means the box was cancelled.
	    /// The file is created in the template's folder, registered as a Generated item with its
	    /// name used for both name arguments, and the template is saved.
	    /// </summary>
	    private void addFileToolStripButton_Click(object sender, EventArgs e)
	    {
            if (selectedTemplate != null && selectedTemplate.IsSystemTemplate)
            {
                Localizer.Instance.ShowLocalizedMessageBox("SystemTemplateCannotBeEdited", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                return;
            }

            string s = GarreTix.Controls.CommonDialogs.InputForm.ShowLocalizedInputBox(this, "NewTemplateFile", "TemplateFileName");
	        if (s != null)
	        {
                string fileName = Path.Combine(Path.GetDirectoryName(selectedTemplate.FileName), s);
				// Writing an empty string creates the file, or truncates it if a file of that name
				// already exists.
				File.WriteAllText(fileName, "");

                TemplateFileItem item = new TemplateFileItem(selectedTemplate, s, s, Core.Generation.Templates.Settings.TemplateFileType.Generated);
                selectedTemplate.Files.Add(item);
                selectedTemplate.Save();

                filesListBox.AddItem(new FileListBoxItem(item));
	        }

	    }

	    /// <summary>
	    /// Copies the three text boxes into selectedTemplate and saves it. Only IOException is
	    /// caught and turned into a message; other exceptions propagate.
	    /// </summary>
	    private void saveToolStripButton_Click(object sender, EventArgs e)
	    {
	        try
	        {
	            if (selectedTemplate != null)
	            {
	                selectedTemplate.Name = nameTextBox.Text;
	                selectedTemplate.Author = authorTextBox.Text;
	                selectedTemplate.Description = descriptionTextBox.Text;

	                selectedTemplate.Save();
	            }

	        }
            catch (IOException)
	        {
                Localizer.Instance.ShowLocalizedMessageBox("SavingError", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

	        }
	    }

	    /// <summary>
	    /// The entry is removed from the template and the template is saved before the file itself
	    /// is deleted from disk.
	    /// </summary>
	    private void deleteFileToolStripButton_Click(object sender, EventArgs e)
	    {
            if (selectedTemplate != null && selectedTemplate.IsSystemTemplate)
            {
                Localizer.Instance.ShowLocalizedMessageBox("SystemTemplateCannotBeEdited", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                return;
            }

	        FileListBoxItem li = (FileListBoxItem)filesListBox.SelectedItem;

	        if(li != null)
	        {
                string fileName = Path.Combine(Path.GetDirectoryName(li.Item.Template.FileName),li.Item.Name);
	            if(Localizer.Instance.ShowLocalizedMessageBox("DeleteTemplateFile", fileName,MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
	            {
	                selectedTemplate.Files.Remove(li.Item);
                    selectedTemplate.Save();
					File.Delete(fileName);
                    filesListBox.RemoveSelected();
	            }
	        }
	    }

	    private void templatesListBox_ItemSelected(object sender, EventArgs e)
	    {
	        // Each selection in the templates list reloads the template from disk and replaces the
	        // panes' content.
	        BindTemplateFiles();
	    }

	    private void filesListBox_ItemSelected(object sender, EventArgs e)
	    {
            // Each selection in the files list reads that file from disk for the preview.
            UpdatePreview();
	    }

        /// <summary>
        /// Updates the preview of the selected item.
        /// </summary>
        private void UpdatePreview()
        {
            
            // The file is read from the template's folder joined with the item name. With no
            // selection, the previous preview text stays.
            FileListBoxItem li = (FileListBoxItem)filesListBox.SelectedItem;

            if (li != null)
            {
                string dir = Path.GetDirectoryName(li.Item.Template.FileName);
                string text = File.ReadAllText(Path.Combine(dir, li.Item.Name));
                previewTextBox.Text = text;
            }
        }
	    /// <summary>
	    /// Fixed key this form reports as its localized form name.
	    /// </summary>
	    public override string LocalizedFormName
	    {
            get { return "SourceCodeTemplateManagement"; }
	    }

	    /// <summary>
	    /// Renames the selected file. The item's name is changed and the template saved before the
	    /// file is moved on disk from the old path to the new one in the same folder.
	    /// </summary>
	    private void renameFileToolStripButton_Click(object sender, EventArgs e)
	    {
	        FileListBoxItem li = (FileListBoxItem)filesListBox.SelectedItem;

            if (li != null)
            {
                string s = GarreTix.Controls.CommonDialogs.InputForm.ShowLocalizedInputBox(this, "RenameTemplateFile", "TemplateFileName", li.Item.Name);
                if (s != null)
                {
                    string dir = Path.GetDirectoryName(li.Item.Template.FileName);
                    string oldName = Path.Combine(dir, li.Item.Name);
                    string newName = Path.Combine(dir, s);

                    li.Item.Name = s;
                    selectedTemplate.Save();

                    File.Move(oldName, newName);
                   
                }
            }
	     
	    }

        /// <summary>
        /// Imports a .simtx file and refreshes the registry. It then selects the imported
        /// template's language in the combo box by matching its Language against each CodeLanguage
        /// Id, which gives null if none matches. The list is rebuilt for that language and the new
        /// template selected.
        /// </summary>
        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "ElleRen Template|*.simtx";
            ofd.DefaultExt = "simtx";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                TemplateImporter importer = new TemplateImporter();
                Template template = importer.Import(ofd.FileName);
                SourceCodeTemplates.Update();
                languageToolStripComboBox.SelectedItem = languageToolStripComboBox.Items.Cast<CodeLanguage>().FirstOrDefault(x => x.Id == template.Language);
                BindTemplates(template.Language);
                SelectTemplate(template.Id);
            }
        }

        /// <summary>
        /// Nothing happens without a selected template. Otherwise the exporter writes it to the
        /// chosen path, and AddExtension appends .simtx when the user typed no extension.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (selectedTemplate == null)
                return;
            SaveFileDialog ofd = new SaveFileDialog();
            ofd.Filter = "ElleRen Template|*.simtx";
            ofd.DefaultExt = "simtx";
            ofd.AddExtension = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                TemplateExporter exporter = new TemplateExporter(selectedTemplate);
                exporter.Export(ofd.FileName);
            }

        }

		/// <summary>
		/// Clean the resources of the form. 
		/// </summary>
		/// <param name="disposing">If this parameter is true then the managed resources will be cleaned.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose(); // Cleaning of managed resources.
			}
			base.Dispose(disposing);
		}

	    /// <summary>
	    /// Creates and lays out every control and wires each event handler, with layout suspended
	    /// until all properties are set. The language combo box uses DropDownList, so only listed
	    /// languages can be chosen.
	    /// </summary>
	    private void InitializeComponent()
	    {
	        ComponentResourceManager resources = new ComponentResourceManager(typeof(TemplateManagementForm));
	        mainToolStrip = new ToolStrip();
	        languageToolStripLabel = new ToolStripLabel();
	        languageToolStripComboBox = new ToolStripComboBox();
	        addToolStripButton = new ToolStripButton();
	        editToolStripButton = new ToolStripButton();
	        deleteToolStripButton = new ToolStripButton();
	        splitContainer1 = new SplitContainer();
	        templatesGroupBox = new GroupBox();
	        templatesListBox = new EnhancedListBox();
	        templatesToolStrip = new ToolStrip();
	        addTemplateToolStripButton = new ToolStripButton();
	        deleteTemplateToolStripButton = new ToolStripButton();
	        toolStripButton1 = new ToolStripDropDownButton();
	        duplicateToolStripMenuItem = new ToolStripMenuItem();
	        importToolStripMenuItem = new ToolStripMenuItem();
	        exportToolStripMenuItem = new ToolStripMenuItem();
	        panel1 = new Panel();
	        templateTabControl = new TabControl();
	        settingsTabPage = new TabPage();
	        settingsToolStrip = new ToolStrip();
	        saveToolStripButton = new ToolStripButton();
	        nameTextBox = new TextBox();
	        nameLabel = new Label();
	        descriptionTextBox = new TextBox();
	        authorTextBox = new TextBox();
	        descriptionLabel = new Label();
	        authorLabel = new Label();
	        filesTabPage = new TabPage();
	        splitContainer2 = new SplitContainer();
	        filesListBox = new EnhancedListBox();
	        previewGroupBox = new GroupBox();
	        previewTextBox = new TextBox();
	        filesToolStrip = new ToolStrip();
	        addFileToolStripButton = new ToolStripButton();
	        editFileToolStripButton = new ToolStripButton();
	        renameFileToolStripButton = new ToolStripButton();
	        deleteFileToolStripButton = new ToolStripButton();
	        mainToolStrip.SuspendLayout();
	        ((ISupportInitialize)splitContainer1).BeginInit();
	        splitContainer1.Panel1.SuspendLayout();
	        splitContainer1.Panel2.SuspendLayout();
	        splitContainer1.SuspendLayout();
	        templatesGroupBox.SuspendLayout();
	        templatesToolStrip.SuspendLayout();
	        panel1.SuspendLayout();
	        templateTabControl.SuspendLayout();
	        settingsTabPage.SuspendLayout();
	        settingsToolStrip.SuspendLayout();
	        filesTabPage.SuspendLayout();
	        ((ISupportInitialize)splitContainer2).BeginInit();
	        splitContainer2.Panel1.SuspendLayout();
	        splitContainer2.Panel2.SuspendLayout();
	        splitContainer2.SuspendLayout();
	        previewGroupBox.SuspendLayout();
	        filesToolStrip.SuspendLayout();
	        SuspendLayout();
	        // 
	        // mainToolStrip
	        // 
	        mainToolStrip.Items.AddRange(new ToolStripItem[] { languageToolStripLabel, languageToolStripComboBox, addToolStripButton, editToolStripButton, deleteToolStripButton });
	        mainToolStrip.Location = new Point(0, 0);
	        mainToolStrip.Name = "mainToolStrip";
	        mainToolStrip.Size = new Size(721, 25);
	        mainToolStrip.TabIndex = 2;
	        mainToolStrip.Text = "toolStrip1";
	        // 
	        // languageToolStripLabel
	        // 
	        languageToolStripLabel.Name = "languageToolStripLabel";
	        languageToolStripLabel.Size = new Size(73, 22);
	        languageToolStripLabel.Text = "##Language";
	        // 
	        // languageToolStripComboBox
	        // 
	        languageToolStripComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
	        languageToolStripComboBox.Name = "languageToolStripComboBox";
	        languageToolStripComboBox.Size = new Size(121, 25);
	        languageToolStripComboBox.SelectedIndexChanged += new EventHandler(languageToolStripComboBox_SelectedIndexChanged);
	        languageToolStripComboBox.Click += new EventHandler(languageToolStripComboBox_Click);
	        // 
	        // addToolStripButton
	        // 
	        addToolStripButton.Image = Properties.Resources.add;
	        addToolStripButton.ImageTransparentColor = Color.Magenta;
	        addToolStripButton.Name = "addToolStripButton";
	        addToolStripButton.Size = new Size(115, 22);
	        addToolStripButton.Text = "##AddLanguage";
	        addToolStripButton.Click += new EventHandler(addToolStripButton_Click);
	        // 
	        // editToolStripButton
	        // 
	        editToolStripButton.Image = Properties.Resources.Edit;
	        editToolStripButton.ImageTransparentColor = Color.Magenta;
	        editToolStripButton.Name = "editToolStripButton";
	        editToolStripButton.Size = new Size(113, 22);
	        editToolStripButton.Text = "##EditLanguage";
	        editToolStripButton.Click += new EventHandler(editToolStripButton_Click);
	        // 
	        // deleteToolStripButton
	        // 
	        deleteToolStripButton.Image = Properties.Resources.Delete;
	        deleteToolStripButton.ImageTransparentColor = Color.Magenta;
	        deleteToolStripButton.Name = "deleteToolStripButton";
	        deleteToolStripButton.Size = new Size(126, 22);
	        deleteToolStripButton.Text = "##DeleteLanguage";
	        deleteToolStripButton.Click += new EventHandler(deleteToolStripButton_Click);
	        // 
	        // splitContainer1
	        // 
	        splitContainer1.Dock = DockStyle.Fill;
	        splitContainer1.Location = new Point(0, 25);
	        splitContainer1.Name = "splitContainer1";
	        splitContainer1.Panel1.Controls.Add(templatesGroupBox);
	        splitContainer1.Panel2.Controls.Add(panel1);
	        splitContainer1.Size = new Size(721, 596);
	        splitContainer1.SplitterDistance = 266;
	        splitContainer1.TabIndex = 3;
	        // 
	        // templatesGroupBox
	        // 
	        templatesGroupBox.Controls.Add(templatesListBox);
	        templatesGroupBox.Controls.Add(templatesToolStrip);
	        templatesGroupBox.Dock = DockStyle.Fill;
	        templatesGroupBox.Location = new Point(0, 0);
	        templatesGroupBox.Name = "templatesGroupBox";
	        templatesGroupBox.Size = new Size(266, 596);
	        templatesGroupBox.TabIndex = 1;
	        templatesGroupBox.TabStop = false;
	        templatesGroupBox.Text = "##Templates";
	        // 
	        // templatesListBox
	        // 
	        templatesListBox.BackColor = Color.White;
	        templatesListBox.BorderStyle = BorderStyle.FixedSingle;
	        templatesListBox.CheckOnClick = false;
	        templatesListBox.Dock = DockStyle.Fill;
	        templatesListBox.ItemHeight = 40;
	        templatesListBox.Location = new Point(3, 41);
	        templatesListBox.Name = "templatesListBox";
	        templatesListBox.SelectedIndex = -1;
	        templatesListBox.ShowCheckBoxes = false;
	        templatesListBox.Size = new Size(260, 552);
	        templatesListBox.TabIndex = 5;
	        templatesListBox.ItemSelected += new EventHandler(templatesListBox_ItemSelected);
	        // 
	        // templatesToolStrip
	        // 
	        templatesToolStrip.Items.AddRange(new ToolStripItem[] { addTemplateToolStripButton, deleteTemplateToolStripButton, toolStripButton1 });
	        templatesToolStrip.Location = new Point(3, 16);
	        templatesToolStrip.Name = "templatesToolStrip";
	        templatesToolStrip.Size = new Size(260, 25);
	        templatesToolStrip.TabIndex = 3;
	        templatesToolStrip.Text = "toolStrip3";
	        // 
	        // addTemplateToolStripButton
	        // 
	        addTemplateToolStripButton.Image = Properties.Resources.add;
	        addTemplateToolStripButton.ImageTransparentColor = Color.Magenta;
	        addTemplateToolStripButton.Name = "addTemplateToolStripButton";
	        addTemplateToolStripButton.Size = new Size(63, 22);
	        addTemplateToolStripButton.Text = "##Add";
	        addTemplateToolStripButton.Click += new EventHandler(addTemplateToolStripButton_Click);
	        // 
	        // deleteTemplateToolStripButton
	        // 
	        deleteTemplateToolStripButton.Image = Properties.Resources.Delete;
	        deleteTemplateToolStripButton.ImageTransparentColor = Color.Magenta;
	        deleteTemplateToolStripButton.Name = "deleteTemplateToolStripButton";
	        deleteTemplateToolStripButton.Size = new Size(74, 22);
	        deleteTemplateToolStripButton.Text = "##Delete";
	        deleteTemplateToolStripButton.Click += new EventHandler(deleteTemplateToolStripButton_Click);
	        // 
	        // toolStripButton1
	        // 
	        toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
	        toolStripButton1.DropDownItems.AddRange(new ToolStripItem[] { duplicateToolStripMenuItem, importToolStripMenuItem, exportToolStripMenuItem });
	        toolStripButton1.Image = (Image)resources.GetObject("toolStripButton1.Image");
	        toolStripButton1.ImageTransparentColor = Color.Magenta;
	        toolStripButton1.Name = "toolStripButton1";
	        toolStripButton1.Size = new Size(62, 22);
	        toolStripButton1.Text = "##More";
	        // 
	        // duplicateToolStripMenuItem
	        // 
	        duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
	        duplicateToolStripMenuItem.Size = new Size(138, 22);
	        duplicateToolStripMenuItem.Text = "##Duplicate";
	        duplicateToolStripMenuItem.Click += new EventHandler(duplicateTemplateToolStripButton_Click);
	        // 
	        // importToolStripMenuItem
	        // 
	        importToolStripMenuItem.Name = "importToolStripMenuItem";
	        importToolStripMenuItem.Size = new Size(138, 22);
	        importToolStripMenuItem.Text = "##Import";
	        importToolStripMenuItem.Click += new EventHandler(importToolStripMenuItem_Click);
	        // 
	        // exportToolStripMenuItem
	        // 
	        exportToolStripMenuItem.Name = "exportToolStripMenuItem";
	        exportToolStripMenuItem.Size = new Size(138, 22);
	        exportToolStripMenuItem.Text = "##Export";
	        exportToolStripMenuItem.Click += new EventHandler(exportToolStripMenuItem_Click);
	        // 
	        // panel1
	        // 
	        panel1.Controls.Add(templateTabControl);
	        panel1.Dock = DockStyle.Fill;
	        panel1.Location = new Point(0, 0);
	        panel1.Name = "panel1";
	        panel1.Size = new Size(451, 596);
	        panel1.TabIndex = 0;
	        // 
	        // templateTabControl
	        // 
	        templateTabControl.Controls.Add(settingsTabPage);
	        templateTabControl.Controls.Add(filesTabPage);
	        templateTabControl.Dock = DockStyle.Fill;
	        templateTabControl.Location = new Point(0, 0);
	        templateTabControl.Name = "templateTabControl";
	        templateTabControl.SelectedIndex = 0;
	        templateTabControl.Size = new Size(451, 596);
	        templateTabControl.TabIndex = 5;
	        templateTabControl.Visible = false;
	        // 
	        // settingsTabPage
	        // 
	        settingsTabPage.Controls.Add(settingsToolStrip);
	        settingsTabPage.Controls.Add(nameTextBox);
	        settingsTabPage.Controls.Add(nameLabel);
	        settingsTabPage.Controls.Add(descriptionTextBox);
	        settingsTabPage.Controls.Add(authorTextBox);
	        settingsTabPage.Controls.Add(descriptionLabel);
	        settingsTabPage.Controls.Add(authorLabel);
	        settingsTabPage.Location = new Point(4, 22);
	        settingsTabPage.Name = "settingsTabPage";
	        settingsTabPage.Padding = new Padding(3);
	        settingsTabPage.Size = new Size(443, 570);
	        settingsTabPage.TabIndex = 0;
	        settingsTabPage.Text = "##Settings";
	        settingsTabPage.UseVisualStyleBackColor = true;
	        // 
	        // settingsToolStrip
	        // 
	        settingsToolStrip.Items.AddRange(new ToolStripItem[] { saveToolStripButton });
	        settingsToolStrip.Location = new Point(3, 3);
	        settingsToolStrip.Margin = new Padding(0, 0, 0, 4);
	        settingsToolStrip.Name = "settingsToolStrip";
	        settingsToolStrip.Size = new Size(437, 25);
	        settingsToolStrip.TabIndex = 5;
	        settingsToolStrip.Text = "toolStrip1";
	        // 
	        // saveToolStripButton
	        // 
	        saveToolStripButton.Image = Properties.Resources.Save;
	        saveToolStripButton.ImageTransparentColor = Color.Magenta;
	        saveToolStripButton.Name = "saveToolStripButton";
	        saveToolStripButton.Size = new Size(65, 22);
	        saveToolStripButton.Text = "##Save";
	        saveToolStripButton.Click += new EventHandler(saveToolStripButton_Click);
	        // 
	        // nameTextBox
	        // 
	        nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
	        nameTextBox.Location = new Point(6, 48);
	        nameTextBox.Name = "nameTextBox";
	        nameTextBox.Size = new Size(431, 20);
	        nameTextBox.TabIndex = 4;
	        // 
	        // nameLabel
	        // 
	        nameLabel.AutoSize = true;
	        nameLabel.Location = new Point(6, 32);
	        nameLabel.Name = "nameLabel";
	        nameLabel.Size = new Size(49, 13);
	        nameLabel.TabIndex = 3;
	        nameLabel.Text = "##Name";
	        // 
	        // descriptionTextBox
	        // 
	        descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
	        descriptionTextBox.Location = new Point(6, 126);
	        descriptionTextBox.Multiline = true;
	        descriptionTextBox.Name = "descriptionTextBox";
	        descriptionTextBox.ScrollBars = ScrollBars.Both;
	        descriptionTextBox.Size = new Size(429, 125);
	        descriptionTextBox.TabIndex = 2;
	        // 
	        // authorTextBox
	        // 
	        authorTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
	        authorTextBox.Location = new Point(6, 87);
	        authorTextBox.Name = "authorTextBox";
	        authorTextBox.Size = new Size(431, 20);
	        authorTextBox.TabIndex = 1;
	        // 
	        // descriptionLabel
	        // 
	        descriptionLabel.AutoSize = true;
	        descriptionLabel.Location = new Point(6, 110);
	        descriptionLabel.Name = "descriptionLabel";
	        descriptionLabel.Size = new Size(74, 13);
	        descriptionLabel.TabIndex = 0;
	        descriptionLabel.Text = "##Description";
	        // 
	        // authorLabel
	        // 
	        authorLabel.AutoSize = true;
	        authorLabel.Location = new Point(6, 71);
	        authorLabel.Name = "authorLabel";
	        authorLabel.Size = new Size(52, 13);
	        authorLabel.TabIndex = 0;
	        authorLabel.Text = "##Author";
	        // 
	        // filesTabPage
	        // 
	        filesTabPage.Controls.Add(splitContainer2);
	        filesTabPage.Controls.Add(filesToolStrip);
	        filesTabPage.Location = new Point(4, 22);
	        filesTabPage.Name = "filesTabPage";
	        filesTabPage.Padding = new Padding(3);
	        filesTabPage.Size = new Size(443, 570);
	        filesTabPage.TabIndex = 1;
	        filesTabPage.Text = "##Files";
	        filesTabPage.UseVisualStyleBackColor = true;
	        // 
	        // splitContainer2
	        // 
	        splitContainer2.Dock = DockStyle.Fill;
	        splitContainer2.Location = new Point(3, 28);
	        splitContainer2.Name = "splitContainer2";
	        splitContainer2.Orientation = Orientation.Horizontal;
	        splitContainer2.Panel1.Controls.Add(filesListBox);
	        splitContainer2.Panel2.Controls.Add(previewGroupBox);
	        splitContainer2.Size = new Size(437, 539);
	        splitContainer2.SplitterDistance = 249;
	        splitContainer2.TabIndex = 4;
	        // 
	        // filesListBox
	        // 
	        filesListBox.BackColor = Color.White;
	        filesListBox.BorderStyle = BorderStyle.FixedSingle;
	        filesListBox.CheckOnClick = false;
	        filesListBox.Dock = DockStyle.Fill;
	        filesListBox.ItemHeight = 40;
	        filesListBox.Location = new Point(0, 0);
	        filesListBox.Name = "filesListBox";
	        filesListBox.SelectedIndex = -1;
	        filesListBox.ShowCheckBoxes = false;
	        filesListBox.Size = new Size(437, 249);
	        filesListBox.TabIndex = 6;
	        filesListBox.ItemSelected += new EventHandler(filesListBox_ItemSelected);
	        // 
	        // previewGroupBox
	        // 
	        previewGroupBox.Controls.Add(previewTextBox);
	        previewGroupBox.Dock = DockStyle.Fill;
	        previewGroupBox.Location = new Point(0, 0);
	        previewGroupBox.Name = "previewGroupBox";
	        previewGroupBox.Size = new Size(437, 286);
	        previewGroupBox.TabIndex = 1;
	        previewGroupBox.TabStop = false;
	        previewGroupBox.Text = "##Preview";
	        // 
	        // previewTextBox
	        // 
	        previewTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
	        previewTextBox.Location = new Point(3, 19);
	        previewTextBox.Multiline = true;
	        previewTextBox.Name = "previewTextBox";
	        previewTextBox.ReadOnly = true;
	        previewTextBox.Size = new Size(431, 261);
	        previewTextBox.TabIndex = 0;
	        // 
	        // filesToolStrip
	        // 
	        filesToolStrip.Items.AddRange(new ToolStripItem[] { addFileToolStripButton, editFileToolStripButton, renameFileToolStripButton, deleteFileToolStripButton });
	        filesToolStrip.Location = new Point(3, 3);
	        filesToolStrip.Name = "filesToolStrip";
	        filesToolStrip.Size = new Size(437, 25);
	        filesToolStrip.TabIndex = 2;
	        filesToolStrip.Text = "toolStrip2";
	        // 
	        // addFileToolStripButton
	        // 
	        addFileToolStripButton.Image = Properties.Resources.add;
	        addFileToolStripButton.ImageTransparentColor = Color.Magenta;
	        addFileToolStripButton.Name = "addFileToolStripButton";
	        addFileToolStripButton.Size = new Size(81, 22);
	        addFileToolStripButton.Text = "##AddFile";
	        addFileToolStripButton.Click += new EventHandler(addFileToolStripButton_Click);
	        // 
	        // editFileToolStripButton
	        // 
	        editFileToolStripButton.Image = Properties.Resources.Edit;
	        editFileToolStripButton.ImageTransparentColor = Color.Magenta;
	        editFileToolStripButton.Name = "editFileToolStripButton";
	        editFileToolStripButton.Size = new Size(79, 22);
	        editFileToolStripButton.Text = "##EditFile";
	        editFileToolStripButton.Click += new EventHandler(editFileToolStripButton_Click);
	        // 
	        // renameFileToolStripButton
	        // 
	        renameFileToolStripButton.Image = Properties.Resources.Edit;
	        renameFileToolStripButton.ImageTransparentColor = Color.Magenta;
	        renameFileToolStripButton.Name = "renameFileToolStripButton";
	        renameFileToolStripButton.Size = new Size(102, 22);
	        renameFileToolStripButton.Text = "##RenameFile";
	        renameFileToolStripButton.Click += new EventHandler(renameFileToolStripButton_Click);
	        // 
	        // deleteFileToolStripButton
	        // 
	        deleteFileToolStripButton.Image = Properties.Resources.Delete;
	        deleteFileToolStripButton.ImageTransparentColor = Color.Magenta;
	        deleteFileToolStripButton.Name = "deleteFileToolStripButton";
	        deleteFileToolStripButton.Size = new Size(92, 22);
	        deleteFileToolStripButton.Text = "##DeleteFile";
	        deleteFileToolStripButton.Click += new EventHandler(deleteFileToolStripButton_Click);
	        // 
	        // TemplateManagementForm
	        // 
	        AutoScaleMode = AutoScaleMode.None;
	        ClientSize = new Size(721, 621);
	        Controls.Add(splitContainer1);
	        Controls.Add(mainToolStrip);
	        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
	        Location = new Point(0, 0);
	        Name = "TemplateManagementForm";
	        StartPosition = FormStartPosition.CenterScreen;
	        Text = "TemplateManagementForm";
	        Load += new EventHandler(TemplateManagementForm_Load);
	        mainToolStrip.ResumeLayout(false);
	        mainToolStrip.PerformLayout();
	        splitContainer1.Panel1.ResumeLayout(false);
	        splitContainer1.Panel2.ResumeLayout(false);
	        ((ISupportInitialize)splitContainer1).EndInit();
	        splitContainer1.ResumeLayout(false);
	        templatesGroupBox.ResumeLayout(false);
	        templatesGroupBox.PerformLayout();
	        templatesToolStrip.ResumeLayout(false);
	        templatesToolStrip.PerformLayout();
	        panel1.ResumeLayout(false);
	        templateTabControl.ResumeLayout(false);
	        settingsTabPage.ResumeLayout(false);
	        settingsTabPage.PerformLayout();
	        settingsToolStrip.ResumeLayout(false);
	        settingsToolStrip.PerformLayout();
	        filesTabPage.ResumeLayout(false);
	        filesTabPage.PerformLayout();
	        splitContainer2.Panel1.ResumeLayout(false);
	        splitContainer2.Panel2.ResumeLayout(false);
	        ((ISupportInitialize)splitContainer2).EndInit();
	        splitContainer2.ResumeLayout(false);
	        previewGroupBox.ResumeLayout(false);
	        previewGroupBox.PerformLayout();
	        filesToolStrip.ResumeLayout(false);
	        filesToolStrip.PerformLayout();
	        ResumeLayout(false);
	        PerformLayout();
	    }
	}
}
