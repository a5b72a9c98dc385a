/*
 * Shows one SimDocument in a docked DocumentEditorControl as a child window of the main form, and
 * keeps the document and the editor in step. The three-argument constructor binds the document
 * through LoadCurrentDocument, which subscribes to its NameChanged event, loads it into the editor
 * and restores the saved selection and scroll position. Each time the form is activated it
 * refreshes the dynamic parts of the text against the project; when the text box has marked parts,
 * it also runs a documentation update as an editor command. On deactivate and on close,
 * SaveCurrentDocument writes the editor content, selection and scroll position back into the
 * document, so switching windows does not lose state. Printing, zoom, undo and redo are passed
 * straight to the editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Localization;

using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using ElleRen.Controls.TabSwitch;

using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.TextRendering;
using ElleRen.ProjectDocumenting;
using ElleRen.Forms;
using ElleRen.Core.TextRendering;
using ComponentResourceManager = System.ComponentModel.ComponentResourceManager;
using DesignerSerializationVisibility = System.ComponentModel.DesignerSerializationVisibility;
using DesignerSerializationVisibilityAttribute = System.ComponentModel.DesignerSerializationVisibilityAttribute;
using DockStyle = System.Windows.Forms.DockStyle;
using EventArgs = System.EventArgs;
using Icon = System.Drawing.Icon;
using IContainer = System.ComponentModel.IContainer;

namespace ElleRen.Forms.ProjectDocumenting
{
    public class DocumentForm : MainFormChild, ILocalizable, IThumbnailForm, IPrintableForm, IZoomableForm
    {

        /// <summary>
        /// The project is handed to the editor and to both updaters that run in OnActivated.
        /// </summary>
        private Project project;
        private SimDocument currentDocument = null;
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public SimDocument CurrentDocument
        {
            get { return currentDocument; }
            private set { currentDocument = value; }
        }
        private DocumentEditorControl documentationEditorControl;

        private IContainer components = null;

        /// <summary>
        /// On its own this constructor leaves currentDocument null and the editor hidden, because
        /// InitializeComponent sets Visible to false; SaveCurrentDocument then returns at once.
        /// </summary>
        public DocumentForm(MainForm mainForm, Project project)
            : base(mainForm)
        {
            this.InitializeComponent();
            this.project = project;
        }
        public DocumentForm(MainForm mainForm, Project project, SimDocument document)
            : this(mainForm, project)
        {
            this.LoadCurrentDocument(document);
            // InitializeComponent leaves ApplicationProcessor null, so it is taken from the main
            // form here.
            this.documentationEditorControl.ApplicationProcessor = mainForm.ApplicationProcessor;
            this.documentationEditorControl.Visible = true;
            this.documentationEditorControl.Project = project;
            this.Text = document.Name;
        }
        private void LoadCurrentDocument(SimDocument document)
        {
            this.documentationEditorControl.IsTemplate = false;

            // The handler is removed from the previous document before the field is replaced. This
            // stops the old document from still renaming this window, and stops it from keeping a
            // reference to the form.
            if (currentDocument != null)
                currentDocument.NameChanged -= this.CurrentDocument_NameChanged;
            this.currentDocument = document;
            if (currentDocument != null)
                currentDocument.NameChanged += this.CurrentDocument_NameChanged;

            this.documentationEditorControl.Project = this.project;
            this.documentationEditorControl.SetDocument(this.currentDocument);

            // These values were stored by SaveCurrentDocument on the last deactivate or close, so
            // reopening the document brings back the caret and the view.
            this.documentationEditorControl.formattedTextBox.SelectionFrom = document.SavedSelectionFrom;
            this.documentationEditorControl.formattedTextBox.SelectionTo = document.SavedSelectionTo;
            this.documentationEditorControl.formattedTextBox.SetScrollPosition(document.ScrollPosition);
            SetVariables(this.documentationEditorControl.formattedTextBox.Variables);

        }
        /// <summary>
        /// The caption falls back to an empty string if no document is bound. The main form's
        /// window tab switch is refreshed so it shows the new name.
        /// </summary>
        private void CurrentDocument_NameChanged(object sender, EventArgs e)
        {
            this.Text = currentDocument?.Name ?? "";
            this.MainForm?.UpdateWindowsTabSwitch();
        }
        private void SetVariables(Dictionary<string, string> variables)
        {
            // The dictionary indexer adds or overwrites these keys, so calling this again never
            // throws on duplicates.
            variables["Document.CreationDate"] = currentDocument.Meta.CreationDate.ToString();
            variables["Document.ChangeDate"] = currentDocument.Meta.LastChangeDate.ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // GetType() is used so the icon is looked up in the resources of the runtime type.
            this.Icon = (Icon)new ComponentResourceManager(this.GetType()).GetObject(@"$this.Icon");
        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // The text box gets focus before the refresh, so the update commands run against the
            // control the user is typing in.
            this.documentationEditorControl.TextBox.Focus();

            var updater = new FormattedTextUpdater(this.project, this.currentDocument.Text);
            updater.UpdateDynamicParts();
            // The documentation update runs only when marked parts exist. Its result is a command
            // that goes through the editor's ExecuteCommand rather than changing the text
            // directly.
            if (this.documentationEditorControl.TextBox.HasMarkedParts())
            {
                DocumentationUpdater docUp = new DocumentationUpdater(this.currentDocument.Text, this.project, false);
                var cmd = docUp.Update(false);
                this.documentationEditorControl.ExecuteCommand(cmd);
            }
        }
        public Image GetThumbnail()
        {
            // A new thumbnail image is built from the embedded SVG resource on each call.
            return Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Documentation1).GetLargeIcon(this);
        }
        public bool MaintainAspectRatio()
        {
            return true;
        }
        public void ShowPrintPreviewDialog()
        {
            this.documentationEditorControl.ShowPrintPreviewDialog();
        }
        public void PrintDialog()
        {
            this.documentationEditorControl.PrintDialog();
        }

        public override void ActivateDefaultControl()
        {
            this.documentationEditorControl.Focus();
        }

        /// <summary>
        /// Saving on close as well as on deactivate keeps the last edits when the window is closed
        /// while still active.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            this.SaveCurrentDocument();
        }
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.SaveCurrentDocument();
        }

        private void SaveCurrentDocument()
        {
            if (currentDocument == null) return;
            // An empty FormattedText stands in for null content, so the document's Text is never
            // left null after a save.
            var text = this.documentationEditorControl.Content;
            if (text == null)
                text = new FormattedText();
            currentDocument.Text = null;
            currentDocument.Text = text;
            // Selection and scroll are stored with the text so that LoadCurrentDocument can
            // restore them later.
            currentDocument.SavedSelectionFrom = this.documentationEditorControl.formattedTextBox.SelectionFrom;
            currentDocument.SavedSelectionTo = this.documentationEditorControl.formattedTextBox.SelectionTo;
            currentDocument.ScrollPosition = this.documentationEditorControl.formattedTextBox.GetScrollPosition();
        }
        public void ApplyZoom(float zoom)
        {
            this.documentationEditorControl.Zoom(zoom);
        }
        public void Undo()
        {
            this.documentationEditorControl.Undo();
        }
        public void Redo()
        {
            this.documentationEditorControl.Redo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentForm));
            this.documentationEditorControl = new ElleRen.ProjectDocumenting.DocumentEditorControl();
            this.SuspendLayout();

            this.documentationEditorControl.AllowDrop = true;
            this.documentationEditorControl.ApplicationProcessor = null;
            this.documentationEditorControl.AutoCompleteForm = null;
            this.documentationEditorControl.AutoCompleteStartIndex = 0;
            this.documentationEditorControl.Dock = DockStyle.Fill;
            this.documentationEditorControl.IsTemplate = false;
            this.documentationEditorControl.LinkAutoComplete = true;
            this.documentationEditorControl.Location = new System.Drawing.Point(0, 0);
            this.documentationEditorControl.Name = "documentationEditorControl";
            this.documentationEditorControl.Size = new System.Drawing.Size(565, 460);
            this.documentationEditorControl.TabIndex = 0;
            this.documentationEditorControl.Visible = false;
            this.documentationEditorControl.WasChanged = false;

            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(565, 460);
            this.Controls.Add(this.documentationEditorControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DocumentForm";
            this.Text = "DocumentForm";
            this.ResumeLayout(false);

        }
    }
}
