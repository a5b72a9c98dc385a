using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.TextRendering;
using GarreTix.Controls;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Documenting;
using ElleRen.Core.Documenting.Builder;
using ElleRen.Core.Documenting.Document;
using Sim.DocumentLibrary.Odt;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.DocumentationScripting;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Actions;
using SvgIcon = ElleRen.Svg.SvgIcon;
using Image = System.Drawing.Image;
using ElleRen.Forms.ProjectDocumenting;
using ElleRen.Core.Exporting.Documentation;
using Sim.DocumentLibrary.Odt;
using ApplicationRenderer = GarreTix.Common.Gui.Rendering.ApplicationRenderer;

namespace ElleRen.ProjectDocumenting
{
    public partial class DocumentationForm : MainFormChild, ILocalizable, IThumbnailForm, IPrintableForm, IZoomableForm
    {
        #region Fields        
        /// <summary>
        /// The instance of the Documentation Toolbar
        /// </summary>
        private BetterToolbar mainToolbar;

        /// <summary>
        /// The Add Document Button
        /// </summary>
        private Item addDocumentButton;

        /// <summary>
        /// The Delete Documentation Button
        /// </summary>
        private Item deleteDocumentButton;

        /// <summary>
        /// The Auto Generate Edit Button
        /// </summary>
        private Item autoGenerateButton;

        /// <summary>
        /// The Add New Template Menu Item
        /// </summary>
        private Item addNewTemplateMenuItem;

        /// <summary>
        /// The Templates After Separator Menuitem
        /// </summary>
        private Item templatesAfterSeparatorMenuItem;

        /// <summary>
        /// The Update Split Button
        /// </summary>
        private Item updateSplitButton;

        /// <summary>
        /// The Export Toolbar Button
        /// </summary>
        private Item exportButton;

        /// <summary>
        /// The Export To PDF Menu Item
        /// </summary>
        private Item exportToPDFMenuItem;

        /// <summary>
        /// The Export To Docx Menu Item
        /// </summary>
        private Item exportToDocxMenuItem;

        /// <summary>
        /// The Export RTF Menu Item
        /// </summary>
        private Item exportToRTFMenuItem;

        /// <summary>
        /// The Export To HTML Menu Item
        /// </summary>
        private Item exportToHTMLMenuItem;

        /// <summary>
        /// The Export To Text Menu Item
        /// </summary>
        private Item exportToTXTMenuItem;

        /// <summary>
        /// The Export To ODT Menu Item
        /// </summary>
        private Item exportToOdtMenuItem;

        /// <summary>
        /// The Project Documentation
        /// </summary>
        private Project project;

        /// <summary>
        /// The current Document
        /// </summary>
        private SimDocument currentDocument;

        /// <summary>
        /// Icon of the Documentation Form
        /// </summary>
        private static Image myIcon;
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimDocument CurrentDocument
        {
            get { return this.currentDocument; }
            set { this.currentDocument = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationForm "/> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="project">The project.</param>
        public DocumentationForm(MainForm mainForm, Project project) : base(mainForm)
        {
            InitializeComponent();
            InitializeToolbar();
            // The project and the application processor must be set before BindDocuments, because
            // an empty project makes BindDocuments run the add command at once.
            this.project = project;
            documentationEditorControl.Project = project;
            documentationEditorControl.ApplicationProcessor = mainForm.ApplicationProcessor;
            BindDocuments();

            // Set the GUI Colors
            this.titleLabel.BackColor = ApplicationRenderer.BasicStyle.NavigationBarBackgroundColor;
            this.titleLabel.ForeColor = ApplicationRenderer.BasicStyle.NavigationBarForeColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationForm"/> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="project">The project.</param>
        /// <param name="document">The document.</param>
        public DocumentationForm(MainForm mainForm, Project project, SimDocument document) : this(mainForm, project)
        {
            // The chained constructor has already bound the list, so the items to search exist
            // here. Items are matched by reference, not by name.
            foreach (object obj in this.documentsListBox.Items)
            {
                DocumentListBoxItem item = obj as DocumentListBoxItem;

                if (item != null && item.Document == document)
                {
                    this.documentsListBox.SelectedIndex = documentsListBox.Items.IndexOf(item);
                    break;
                }
            }

            // This loads the document even when no list item matched, so the editor can show a
            // document that has no selected row.
            this.LoadCurrentDocument(document);
            this.documentationEditorControl.Visible = true;
        }        
        #endregion
        #region Methods
        #region Initializing
        /// <summary>
        /// Initializes the toolbar.
        /// </summary>
        private void InitializeToolbar()
        {
            // Get the Localizer
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            // Create the Toolbar
            this.mainToolbar = new BetterToolbar();
            this.mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
            this.mainToolbar.Localizer = localizer;
            this.mainToolbar.AutoHeight = true;
            this.mainToolbar.Dock = DockStyle.Top;
            this.mainToolbar.Visible = true;

            // Add it to the Form
            this.splitContainer.Panel1.Controls.Add(this.mainToolbar);

            // Add (Document) Button
            this.addDocumentButton = this.mainToolbar.AddButton("Add", SvgIcon.FromBytes(Resources.Properties.Resources.Add1), new ItemEventHandler(AddDocumentButton_Click), true);

            // Delete Document Button
            this.deleteDocumentButton = this.mainToolbar.AddButton("Delete", SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), new ItemEventHandler(DeleteDocumentButton_Click), true);

            // Separator
            this.mainToolbar.AddSeparator();

            // Auto Generate Button
            this.autoGenerateButton = this.mainToolbar.AddDropDownButton("Generate", true);
            this.autoGenerateButton.GroupOpening += new ItemEventHandler(AutoGenerateButton_DropDownOpening);
            this.autoGenerateButton.SubItemClick += new ItemEventHandler(AutoGenerateButton_DropDownItemClicked);
            this.addNewTemplateMenuItem = this.autoGenerateButton.AddItem("AddNewTemplate", new ItemEventHandler(AddNewTemplateMenuItem_Click));
            this.templatesAfterSeparatorMenuItem = this.autoGenerateButton.AddSeparator();

            // Update Split Button
            this.updateSplitButton = this.mainToolbar.AddButton("Update", new ItemEventHandler(UpdateSplitButton_Click));

            // Export Button
            this.exportButton = this.mainToolbar.AddDropDownButton("Export", true);
            this.exportToPDFMenuItem = this.exportButton.AddItem("ExportToPdf", new ItemEventHandler(ExportToPDFMenuItem_Click));
            this.exportToDocxMenuItem = this.exportButton.AddItem("ExportToDocx", new ItemEventHandler(ExportToDocxMenuItem_Click));
            this.exportToRTFMenuItem = this.exportButton.AddItem("ExportToRtf", new ItemEventHandler(ExportToRTFMenuItem_Click));
            this.exportToHTMLMenuItem = this.exportButton.AddItem("ExportToHtml", new ItemEventHandler(ExportToHTMLMenuItem_Click));
            this.exportToTXTMenuItem = this.exportButton.AddItem("ExportToTxt", new ItemEventHandler(ExportToTXTMenuItem_Click));
            this.exportToOdtMenuItem = this.exportButton.AddItem("ExportToOdt", new ItemEventHandler(ExportToOdtMenuItem_Click));
        }        
        #endregion

        #region Form Events
        /// <summary>
        /// Handles the Load event of the DocumentationForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DocumentationForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Activated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        #endregion

        #region Document Handling
        /// <summary>
        /// Binds the documents.
        /// </summary>
        private void BindDocuments()
        {
            // Clear the List
            this.documentsListBox.Clear();

            // Check to see if any documents exist
            if (this.project.Documents.Count == 0)
            {
                // With no documents the add command runs first; its callback rebinds and loads the
                // new document. This call then rebinds again, and it calls itself again if the
                // project is still empty.
                this.MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddProjectDocument, this.OnDocumentCreated, null, new CommandArgument[0]);
                this.BindDocuments();
            }
            else
            {
                // Loop through the documents in the project
                foreach (SimDocument document in this.project.Documents)
                {
                    // Add the document
                    this.documentsListBox.AddItem(new DocumentListBoxItem(document.Name, document), false);
                }
            }
        }

        /// <summary>
        /// Loads the current document.
        /// </summary>
        private void LoadCurrentDocument(SimDocument document)
        {
            // Flush the Template Flag
            this.documentationEditorControl.IsTemplate = false;

            // Select the Document
            this.currentDocument = document;
            // SetDocument replaces the editor content, so the saved selection and scroll position
            // can only be restored after it.
            this.UpdateDocument();

            // Set the SelectionFrom and SelectionTo properties
            this.documentationEditorControl.formattedTextBox.SelectionFrom = document.SavedSelectionFrom;
            this.documentationEditorControl.formattedTextBox.SelectionTo = document.SavedSelectionTo;
            this.documentationEditorControl.formattedTextBox.SetScrollPosition(document.ScrollPosition);

            this.documentationEditorControl.Visible = true;
        }

        /// <summary>
        /// Updates the document.
        /// </summary>
        private void UpdateDocument()
        {
            this.documentationEditorControl.SetDocument(this.currentDocument);
            // The title shows the name of the document now in the editor.
            this.titleLabel.Text = this.currentDocument.Name;
        }

        /// <summary>
        /// Saves the current document.
        /// </summary>
        private void SaveCurrentDocument()
        {
            // This is null until a document is loaded, for example when the form closes before any
            // row was chosen.
            if (this.currentDocument == null)
                return;

            // Get the Current Text
            FormattedText text = this.documentationEditorControl.Content;

            // Null Check
            if (text == null)
                text = new FormattedText();

            // Zero It Out
            this.currentDocument.Text = null;

            // Save it
            this.currentDocument.Text = text;

            // Save the SelectionFrom and SelectionTo properties
            this.currentDocument.SavedSelectionFrom = this.documentationEditorControl.formattedTextBox.SelectionFrom;
            this.currentDocument.SavedSelectionTo = this.documentationEditorControl.formattedTextBox.SelectionTo;
            this.currentDocument.ScrollPosition = this.documentationEditorControl.formattedTextBox.GetScrollPosition();
        }

        #region ToolbarEventHandlers
        /// <summary>
        /// Handles the Click event of the AddDocumentButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AddDocumentButton_Click(object sender, EventArgs e)
        {
            this.CreateNewDocument();
        }

        /// <summary>
        /// Creates a new document
        /// </summary>
        private bool CreateNewDocument()
        {
            // Null means the user cancelled the input box. An empty name is still passed on to the
            // command.
            string name = InputForm.ShowLocalizedInputBox(this, "AddDocument.Title", "AddDocument.Text");

            // Null Check
            if (name != null)
            {
                // The callback selects and loads the new document. The rebind afterwards lists it
                // again either way.
                this.MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddProjectDocument, this.OnDocumentCreated, null, new CommandArgument(name));
                this.BindDocuments();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles the Click event of the DeleteDocumentButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DeleteDocumentButton_Click(object sender, EventArgs e)
        {
            DocumentListBoxItem listBoxItem;
            if (this.documentsListBox.SelectedIndex >= 0 && (listBoxItem = this.documentsListBox.SelectedListItem as DocumentListBoxItem) != null)
            {
                // Get the document
                SimDocument document = listBoxItem.Document;

                // Ask if the User is sure
                if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDocument", document.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // Remove it from the ListBox
                    this.documentsListBox.RemoveAt(this.documentsListBox.SelectedIndex);

                    // Remove it from the Project
                    this.project.Documents.Remove(document);

                    // The Document Image might Change because it is a Template
                    this.MainForm.RefreshProjectTree();

                    // Hide the Editor
                    this.documentationEditorControl.Visible = false;
                }
            }

        }

        /// <summary>
        /// Handles the FormClosed event of the DocumentationForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs"/> instance containing the event data.</param>
        private void DocumentationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Save the Closing Document
            this.SaveCurrentDocument();
        }

        /// <summary>
        /// Handles the ButtonClick event of the ExportButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportButton_ButtonClick(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToDocx);
        }

        /// <summary>
        /// Gets the rendering.
        /// </summary>
        /// <returns></returns>
        private RenderedTextCache GetRendering()
        {
            return this.documentationEditorControl.formattedTextBox.Renderer.Rendering;
        }

        /// <summary>
        /// Handles the Click event of the ExportToRTFMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportToRTFMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToRtf);
        }

        /// <summary>
        /// Handles the Click event of the ExportToPDFMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportToPDFMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToPdf);
        }

        /// <summary>
        /// Handles the Click event of the ExportToHTMLMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportToHTMLMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToHtml);
        }

        /// <summary>
        /// Handles the Click event of the ExportToTXTMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportToTXTMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToTxt);
        }
        #endregion

        #region AutoGeneration
        /// <summary>
        /// Handles the DropDownOpening event of the AutoGenerateButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AutoGenerateButton_DropDownOpening(object sender, EventArgs e)
        {
            // Clear the List Items after the Separator
            this.autoGenerateButton.ClearItemsAfter(this.templatesAfterSeparatorMenuItem);

            // Loop through the templates
            foreach (IDocumentationTemplate template in this.project.Templates)
            {
                Item item = this.autoGenerateButton.AddItem(template.Name);
                item.Tag = template;
            }

            // This separates the project templates above from the file templates in the folder
            // below.
            this.autoGenerateButton.AddSeparator();

            // Make a list of all the Templates available
            string path = ApplicationPaths.Instance.DocumentationTemplatesPath;

            // Add any Documents in the Documents Folder
            if (Directory.Exists(path))
            {
                // Only *.simdt files directly in the folder are listed; subfolders are not
                // searched. The item text is the file name without its extension.
                string[] dir = Directory.GetFiles(path, "*.simdt");

                foreach (string s in dir)
                {
                    string fileName = Path.GetFileNameWithoutExtension(s);

                    Item item = this.autoGenerateButton.AddItem(fileName);
                    item.Tag = s;
                }
            }
        }

        /// <summary>
        /// Handles the DropDownItemClicked event of the AutoGenerateButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemEventArgs"/> instance containing the event data.</param>
        private void AutoGenerateButton_DropDownItemClicked(object sender, ItemEventArgs e)
        {
            // The edits must be saved first, because the creation callback loads the new document
            // into the editor and would replace the unsaved content.
            this.SaveCurrentDocument();

            // Get the Generator
            var template = e.Item.Tag;

            // Project templates are tagged with the template object and folder templates with
            // their file path. The separator and AddNewTemplate items carry neither tag, so
            // clicking them does nothing here.
            if (template is IDocumentationTemplate || template is string)
            {
                // The callback rebinds the list, selects the generated document and loads it.
                this.MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddDocumentByTemplate, this.OnDocumentCreated, null, new CommandArgument(template), new CommandArgument(true));
                return;
            }           
        }

        /// <summary>
        /// Called when [document created].
        /// </summary>
        /// <param name="callbackTag">The callback tag.</param>
        /// <param name="result">The result.</param>
        private void OnDocumentCreated(object callbackTag, object result)
        {
            SimDocument doc;
            // The cast to object gives a reference null check that no overloaded operator can
            // change.
            if ((object)(doc = (result as SimDocument)) != null)
            {
                BindDocuments();
                // Items are compared by reference. FirstOrDefault yields null when no item holds
                // the new document.
                documentsListBox.SelectedListItem = documentsListBox.Items.FirstOrDefault(x => x is DocumentListBoxItem item && (object)item.Document == doc);
                LoadCurrentDocument(doc);            
            }
        }

        /// <summary>
        /// Gets the template.
        /// </summary>
        /// <param name="templateTag">The template tag.</param>
        /// <returns></returns>
        private SimDocument GetTemplate(object templateTag)
        {
            // Test the Document
            SimDocument document = templateTag as SimDocument;

            if (document != null)
            {
                return document;
            }
            else
            {
                // Check it for Strings
                string fileName = templateTag as string;

                // Null Check
                if (fileName != null)
                {
                    // Load the Template
                    return SimDocument.Load(fileName);
                }
                else
                {
                    return null;
                }
            }
        }

        #region Import Export
        /// <summary>
        /// Handles the Click event of the ExportToODTMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportToOdtMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToOdt);
        }

        /// <summary>
        /// Exports the document to odt.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="rendering">The rendering.</param>
        /// <param name="filename">The filename.</param>
        private void ExportDocumentOdt(FormattedText text, RenderedTextCache rendering, string filename)
        {
            // Build the Document
            DocumentBuilder builder = new DocumentBuilder(text, rendering);
            // The document is built from the formatted text together with its rendering, which the
            // ODT writer then saves.
            UniversalDocument document = builder.Build();

            OdtWriter writer = new OdtWriter(document);
            writer.Save(filename);
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the AddNewTemplateMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AddNewTemplateMenuItem_Click(object sender, EventArgs e)
        {
            DocumentationTemplatesForm form = new DocumentationTemplatesForm(this.MainForm, this.project);
            // The templates window shares this form's MDI parent, so it opens as a sibling window
            // rather than as a child of this form.
            form.MdiParent = this.MdiParent;
            form.Show();
        }

        /// <summary>
        /// Handles the Click event of the UpdateSplitButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UpdateSplitButton_Click(object sender, EventArgs e)
        {
            // Check if the currentDoc was automatically generated from a template
            if (this.currentDocument != null && !string.IsNullOrEmpty(this.currentDocument.GeneratedByTemplateName))
            {
                // Get the template
                IDocumentationTemplate resource = this.GetTemplateByName(this.currentDocument.GeneratedByTemplateName, GarreTixPath.Parse(this.currentDocument.GeneratedByTemplateFile));

                // Check to see if it was a SimDocument
                SimDocument template = resource as SimDocument;

                // Only templates that are SimDocument instances can be regenerated; for any other
                // template type the button does nothing.
                if (template != null)
                {
                    // There's a filename as well as a template name. Generate the document again.
                    DocumentationGenerator generator = new DocumentationGenerator(template, this.project);
                    SimDocument documentFromTemplate = generator.GenerateDocument();
                    documentFromTemplate.GeneratedByTemplateName = template.Name;

                    // Replace the contents of the current document with the newly generated version
                    this.currentDocument.Text = documentFromTemplate.Text;

                    // Rebind and display the current document
                    this.LoadCurrentDocument(this.currentDocument);
                }
            }
        }

        /// <summary>
        /// Gets the template by its name.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="templateFile">The template file.</param>
        /// <returns></returns>
        private IDocumentationTemplate GetTemplateByName(string templateName, GarreTixPath templateFile)
        {
            // First look through the Templates we already have loaded in the project
            foreach (IDocumentationTemplate resource in this.project.Templates)
            {
                // The name match is exact and case-sensitive. A project template therefore takes
                // precedence over a file template with the same name.
                if (resource.Name == templateName)
                    return resource;
            }

            // Look for a file based template
            if (templateFile.Kind == PathKind.FilePath)
            {
                // Load it from the file
                SimDocument template = SimDocument.Load(templateFile);

                return template;
            }
            else
            {
                // Find the File in the Documentation Templates Folder
                string path = ApplicationPaths.Instance.DocumentationTemplatesPath;
                path = Path.Combine(path, templateFile.Name);

                if (File.Exists(path))
                {
                    SimDocument template = SimDocument.Load(path);
                    return template;
                }
            }


            // Null means the template was not found, and the caller then leaves the document
            // unchanged.
            return null;
        }
        #endregion
        #region Controller Methods
        /// <summary>
        /// Handles the ItemSelected event of the DocumentsListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DocumentsListBox_ItemSelected(object sender, EventArgs e)
        {
            DocumentListBoxItem listBoxItem;
            // SelectedIndex is -1 when nothing is selected, so it is checked before indexing
            // Items.
            if (this.documentsListBox.SelectedIndex >= 0 && (listBoxItem = this.documentsListBox.Items[this.documentsListBox.SelectedIndex] as DocumentListBoxItem) != null)
            {
                // Save the Document
                this.SaveCurrentDocument();

                // Update the Document
                DocumentationUpdater updater = new DocumentationUpdater(listBoxItem.Document.Text, this.project, false);
                // The selected document's text is updated against the current project before it is
                // shown in the editor.
                updater.Update(true);

                // Load it
                SimDocument document = listBoxItem.Document;
                this.LoadCurrentDocument(document);
                listBoxItem.Document = document;
                this.documentationEditorControl.Visible = true;
                this.documentationEditorControl.Focus();
            }
        }

        
        #endregion
        #endregion
        #endregion
        #region ILocalizable
        /// <summary>
        /// Gets the name of the localized form.
        /// </summary>
        /// <value>The name of the localized form.</value>
        public override string LocalizedFormName
        {
            // This value is the key for the form's localized texts.
            get { return "Documentation"; }
        }
        #endregion

        #region IPrintableForm Members
        /// <summary>
        /// Displays the dialog.
        /// </summary>
        public void ShowPrintPreviewDialog()
        {
            this.documentationEditorControl.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Prints the specified document.
        /// </summary>
        public void PrintDialog()
        {
            this.documentationEditorControl.PrintDialog();
        }
        #endregion

        #region IThumbnailForm Members
        /// <summary>
        /// Gets the thumbnail.
        /// </summary>
        /// <returns></returns>
        public Image GetThumbnail()
        {
            // The icon is static, so it is created once by the first form and then shared by every
            // instance.
            if (myIcon == null)
                myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Documentation1).GetLargeIcon(this);

            return myIcon;
        }

        /// <summary>
        /// Returns a value indicating whether or not the thumbnail tab preview should 
        /// be rendered to with the aspect ratoio. If it cannot, the background fill 
        /// color will be used for unsupported parts of the preview.
        /// </summary>
        /// <returns></returns>
        public bool MaintainAspectRatio()
        {
            // Always true, so the thumbnail preview keeps its aspect ratio.
            return true;
        }
        #endregion
        #region WordStyle Menus

        #region Import Export
        /// <summary>
        /// Handles the Click event of the ExportToDocxMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ExportToDocxMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToDocx);
        }
        #endregion
        #endregion
        #region IZoomableForm Implementation
        /// <summary>
        /// Applies the zoom.
        /// </summary>
        /// <param name="zoom"></param>
        public void ApplyZoom(float zoom)
        {
            // The zoom factor is passed to the editor unchanged.
            documentationEditorControl.Zoom(zoom);
        }

        public void Undo()
        {
            documentationEditorControl.Undo();
        }

        public void Redo()
        {
            documentationEditorControl.Redo();
        }
        #endregion
    }
}
