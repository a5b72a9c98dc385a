using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentLibrary;
using DocumentLibrary.Builder;
using Sim.DocumentLibrary.Odt;
using GarreTix.Common;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.TextRendering;
using GarreTix.Controls;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Forms.ProjectDocumenting;

namespace ElleRen.ProjectDocumenting
{
    /// <summary>
    /// Dialog for creating and editing Project Documents.
    /// </summary>
    public partial class DocumentationForm : MainFormChild, ILocalizable, Controls.TabSwitch.IThumbnailForm, IPrintableForm
    {
        /// <summary>
        /// Project for which documents will be made.
        /// </summary>
        private Project project;

        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        /// <value>
        /// The current document.
        /// </value>
        public SimDocument CurrentDocument
        {
            get { return currentDocument; }
            set { currentDocument = value; }
        }

        /// <summary>
        /// Current selected document - details are being displayed for it.
        /// </summary>
        private SimDocument currentDocument;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentationForm"/> class.
        /// </summary>
        /// <param name="project">Project for which documentation will be created</param>
        public DocumentationForm(MainForm mainForm, Project project)
            : base(mainForm)
        {
            InitializeComponent();

            this.project = project;
            this.documentationEditorControl.Project = project;

            documentToolStrip.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
            documentationEditorControl.ApplicationProcessor = mainForm.ApplicationProcessor;

            BindDocuments();
        }

        public DocumentationForm(MainForm mainForm, Project project, SimDocument document)
            : this(mainForm, project)
        {
            // Selects the list entry holding this exact document by reference; if none matches,
            // the list stays unselected but the document is still loaded and shown.
            for (int i = 0; i < documentsListBox.Items.Count; i++)
            {
                if (((DocumentListBoxItem)documentsListBox.Items[i]).Document == document)
                {
                    documentsListBox.SelectedIndex = i;
                    break;
                }
            }

            LoadCurrentDocument(document);
            documentationEditorControl.Visible = true;
        }


        #region ILocalizable Members

        /// <summary>
        /// Gets a unique key for the local this form takes part.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "Documentation"; }
        }

        #endregion

        /// <summary>
        /// Handles the Load event of the DocumentationForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DocumentationForm_Load(object sender, EventArgs e)
        {
            // Reloads the form icon from this form's resources, using the runtime type so a
            // derived form looks up its own resources.
            Icon = ((System.Drawing.Icon) (new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon")));

        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }
        /// <summary>
        /// Binds the list of documents to document list control.
        /// </summary>
        private void BindDocuments()
        {
            // Clears the list first so repeated calls after add, delete or template generation
            // never show duplicates.
            documentsListBox.Clear();

            // With no documents, an AddDocument command runs and the method calls itself to
            // rebind; if that command leaves the collection empty, the recursion never ends.
            if (project.Documents.Count == 0)
            {
                MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddDocument);

                BindDocuments();
                return;
            }

            foreach (SimDocument document in project.Documents)
            {
                documentsListBox.AddItem(new DocumentListBoxItem(document.Name, document));
            }
        }

        /// <summary>
        /// Loads the currently selected document.
        /// </summary>
        /// <param name="document">The document.</param>
        private void LoadCurrentDocument(SimDocument document)
        {
            // Sets non-template mode before the document is handed to the editor.
            documentationEditorControl.IsTemplate = false;
            currentDocument = document;

            // The document is set before selection and scroll are restored, since those apply to
            // the text just loaded.
            UpdateDocument();

            documentationEditorControl.formattedTextBox.SelectionFrom = document.SavedSelectionFrom;
            documentationEditorControl.formattedTextBox.SelectionTo = document.SavedSelectionTo;
            documentationEditorControl.formattedTextBox.SetScrollPosition(document.ScrollPosition);
        }

        private void UpdateDocument()
        {
            documentationEditorControl.SetDocument(currentDocument);
            titleLabel.Text = currentDocument.Name;
        }

        /// <summary>
        /// Saves the current document.
        /// </summary>
        private void SaveCurrentDocument()
        {
            // Nothing is saved when no document has been selected yet.
            if (currentDocument == null)
            {
                return;
            }

            FormattedText doc = documentationEditorControl.Content;
            // A null editor content is stored as an empty FormattedText so the document's Text is
            // never null.
            if (doc == null)
            {
                doc = new FormattedText();
            }
            currentDocument.Text = doc;

            currentDocument.SavedSelectionFrom = documentationEditorControl.formattedTextBox.SelectionFrom;
            currentDocument.SavedSelectionTo = documentationEditorControl.formattedTextBox.SelectionTo;
            currentDocument.ScrollPosition = documentationEditorControl.formattedTextBox.GetScrollPosition();
        }

        /// <summary>
        /// Handles the Click event of the addDocumentToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void addDocumentToolStripButton_Click(object sender, EventArgs e)
        {
            CreateNewDocument();
        }

        /// <summary>
        /// Creates the new document.
        /// </summary>
        private bool CreateNewDocument()
        {
            string documentName = InputForm.ShowLocalizedInputBox(this, "AddDocument.Title", "AddDocument.Text");
            // A cancelled input box returns null and adds nothing; the return value reports
            // whether a document was added.
            if (documentName != null)
            {
                MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddProjectDocument,
                                                      new CommandArgument(documentName));
                BindDocuments();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles the Click event of the deleteDocumentToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void deleteDocumentToolStripButton_Click(object sender, EventArgs e)
        {
            // Both the index and the item are checked before casting the selection to
            // DocumentListBoxItem.
            if (documentsListBox.SelectedIndex >= 0)
            {
                if(documentsListBox.SelectedItem != null)
                { 
                    SimDocument doc = ((DocumentListBoxItem) documentsListBox.SelectedItem).Document;
                    if (Localizer.Instance.ShowLocalizedMessageBox("DeleteDocument", doc.Name, MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The list entry is removed before the document leaves the project, and
                        // the project tree is refreshed after; currentDocument still refers to the
                        // removed document, so a later save writes only into that detached object.
                        documentsListBox.RemoveAt(documentsListBox.SelectedIndex);

                        project.Documents.Remove(doc);
                        project.RegistredForm.RefreshProjectTree();
                        documentationEditorControl.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the autoGenerateToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void autoGenerateToolStripButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the FormClosed event of the DocumentationForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void DocumentationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Editor changes are copied into the document on closing; without this the last edits
            // would be lost.
            SaveCurrentDocument();
        }

        /// <summary>
        /// Handles the Click event of the exportToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportToolStripButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the ButtonClick event of the exportToolStripButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportToolStripButton_ButtonClick(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToDocx);
        }

        private RenderedTextCache GetRendering()
        {
            return documentationEditorControl.formattedTextBox.Renderer.Rendering;
        }

        /// <summary>
        /// Handles the Click event of the exportToRTFToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportToRTFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToRtf);
        }

        /// <summary>
        /// Handles the Click event of the exportToPDFToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportToPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToPdf);
        }

        /// <summary>
        /// Handles the Click event of the exportToHTMLToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportToHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToHtml);
        }

        /// <summary>
        /// Handles the Click event of the exportToTXTToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportToTXTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToTxt);
        }

        private void autoGenerateToolStripButton_DropDownOpening(object sender, EventArgs e)
        {
            bool isTemplatesSection = false;
            // Every item after the separator tagged "TemplatesAfter" is removed on each opening,
            // so project templates and template files are rebuilt fresh rather than appended
            // again.
            for (int i = 0; i < autoGenerateToolStripButton.DropDownItems.Count; i++)
            {
                if (isTemplatesSection)
                {
                    // After RemoveAt the next item shifts into slot i, so the index is stepped
                    // back to avoid skipping it.
                    autoGenerateToolStripButton.DropDownItems.RemoveAt(i);
                    i--;
                }
                // The tag check reads the item now at slot i, which after a removal is the one
                // that shifted down; only the separator tag switches removal on, and items above
                // it are kept.
                if (autoGenerateToolStripButton.DropDownItems[i].Tag != null && autoGenerateToolStripButton.DropDownItems[i].Tag.ToString() == "TemplatesAfter")
                {
                    isTemplatesSection = true;
                }
            }

            // Project templates are tagged with the SimDocument itself; template files below the
            // extra separator are tagged with their full path, which the click handler tells apart
            // by type.
            foreach (SimDocument template in project.Templates)
            {
                ToolStripItem item = autoGenerateToolStripButton.DropDownItems.Add(template.Name);
                item.Tag = template;
            }

            autoGenerateToolStripButton.DropDownItems.Add(new ToolStripSeparator());

            string templatesPath = ApplicationPaths.Instance.DocumentationTemplatesPath;
            // A missing templates folder leaves only the project templates listed; the trailing
            // separator is still added.
            if (Directory.Exists(templatesPath))
            {
                foreach (string file in Directory.GetFiles(templatesPath, "*.simdt"))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    ToolStripItem item = autoGenerateToolStripButton.DropDownItems.Add(name);
                    item.Tag = file;
                }
            }
        }

        private void autoGenerateToolStripButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The edited text is stored in the current document before a new one is generated and
            // bound, so unsaved edits survive the rebind and reload that follow.
            SaveCurrentDocument();

            object Tag = e.ClickedItem.Tag;
            // Only items tagged with a template or file path start generation; "Add new template"
            // and separators carry no such tag and do nothing here.
            if (Tag is SimDocument || Tag is string)
            {
                // OnDocumentCreated runs as the callback with the command's result.
                MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddDocumentByTemplate, new ApplicationAction.ActionCallback(OnDocumentCreated), null, new CommandArgument(Tag), new CommandArgument(true));
            }
        }

        /// <summary>
        /// A result that is not a SimDocument leaves the list and the editor as they were.
        /// </summary>
        private void OnDocumentCreated(object callbackTag, object result)
        {
            SimDocument document = result as SimDocument;
            if (document != null)
            {
                BindDocuments();

                // The new document is found by reference in the rebuilt list; if it is missing,
                // the selection becomes null but the document is still loaded.
                documentsListBox.SelectedItem = (from EnhancedListItem x in documentsListBox.Items
                                                 where
                                                     x is DocumentListBoxItem &&
                                                     ((DocumentListBoxItem) x).Document == document
                                                 select x).FirstOrDefault();

                LoadCurrentDocument(document);
            }
        }

        /// <summary>
        /// Returns null for any tag that is neither a SimDocument nor a path string.
        /// </summary>
        private SimDocument GetTemplate(object templateTag)
        {
            if (templateTag is SimDocument)
            {
                return (SimDocument) templateTag;
            }
            if (templateTag is string)
            {
                return SimDocument.Load((string) templateTag);
            }
            return null;
        }

        private void autoGenerateToolStripButton_ButtonClick(object sender, EventArgs e)
        {

        }

        private void exportToOdtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToOdt);
        }

        /// <summary>
        /// Builds document elements from the text and its rendering and writes them as OpenDocument
        /// to the given file.
        /// </summary>
        private void ExportDocumentOdt(FormattedText text, RenderedTextCache rendering, string filename)
        {
            DocumentBuilder builder = new DocumentBuilder(text, rendering);
            DocumentElement[] elements = builder.Build();
            OdtWriter writer = new OdtWriter(elements);
            writer.Save(filename);
        }

        private void addNewTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentationTemplateForm child = new DocumentationTemplateForm(MainForm, project);
            child.MdiParent = MdiParent;
            child.Show();
        }

        private void updateToolStripSplitButton_Click(object sender, EventArgs e)
        {
            // Only documents that record the template they were generated from can be refreshed;
            // others are ignored.
            if (currentDocument != null && !string.IsNullOrEmpty(currentDocument.GeneratedByTemplateName))
            {
                SimDocument template = GetTemplateByName(currentDocument.GeneratedByTemplateName, currentDocument.GeneratedByTemplateFile);
                if (template != null)
                {
                    // Only the regenerated text is copied, so the current document keeps its name,
                    // identity and place in the project.
                    SimDocument doc = new DocumentationGenerator(template, project).GenerateDocument();
                    doc.GeneratedByTemplateName = template.Name;
                    currentDocument.Text = doc.Text;

                    // Reloading restores the saved selection and scroll position from the
                    // document, which may not fit the new text length.
                    LoadCurrentDocument(currentDocument);
                }
            }
        }

        /// <summary>
        /// A project template whose name matches wins over a file; otherwise the recorded file name
        /// is resolved inside the application templates folder. Returns null if neither is found.
        /// </summary>
        private SimDocument GetTemplateByName(string templateName, string templateFile)
        {
            //First try loading the document by name.
            foreach (SimDocument document in project.Templates)
            {
                if (document.Name == templateName)
                {
                    return document;
                }
            }

            //Try loading the template from the templates path in the application directory.
            string templatesPath = ApplicationPaths.Instance.DocumentationTemplatesPath;
            templatesPath = Path.Combine(templatesPath, templateFile);
            if (File.Exists(templatesPath))
            {
                return SimDocument.Load(templatesPath);
            }

            return null;
        }

        private void documentsListBox_ItemSelected(object sender, EventArgs e)
        {
            if (documentsListBox.SelectedIndex >= 0)
            {
                DocumentListBoxItem item = documentsListBox.Items[documentsListBox.SelectedIndex] as DocumentListBoxItem;
                if (item != null)
                {
                    // The outgoing document is saved before the new one replaces currentDocument;
                    // reversing the order would write the old editor text into the newly selected
                    // document.
                    SaveCurrentDocument();                    

                    // Refreshes the selected document's text against the current project before it
                    // is shown.
                    new DocumentationUpdater(item.Document.Text, project, false).Update();

                    SimDocument document = item.Document;
                    LoadCurrentDocument(document);

                    item.Document = document;

                    documentationEditorControl.Visible = true;
                    documentationEditorControl.Focus();
                }
            }
        }

        public void ShowPrintPreviewDialog()
        {
            this.documentationEditorControl.ShowPrintPreviewDialog();
        }

        public void PrintDialog()
        {
            this.documentationEditorControl.PrintDialog();
        }

        #region IThumbnailForm Members

        /// <summary>
        /// Gets the thumbnail image.
        /// </summary>
        /// <value>The thumbnail image.</value>
        public Image GetThumbnail()
        {
            return Properties.Resources.Documentation;
        }

        public bool MaintainAspectRatio()
        {
            return true;
        }
        #endregion

        private void exportToDocxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.ExportDocumentationToDocx);
        }
    }
}
