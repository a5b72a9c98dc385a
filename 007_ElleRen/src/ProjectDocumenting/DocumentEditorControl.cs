using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.AdvancedAutoComplete;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Projecting;
using FormattedTextBox = GarreTix.Controls.FormattedTextBox.FormattedTextBox;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;

namespace ElleRen.ProjectDocumenting
{
    /// <summary>
    /// Edits a project document in pages (the formatted text box in print layout), and prints it
    /// or shows its print preview page by page.
    /// </summary>
    public class DocumentEditorControl : UserControl
    {
        public readonly FormattedTextBox formattedTextBox = new FormattedTextBox
        {
            Dock = DockStyle.Fill,
            AllowMultiplePages = true,
            ViewMode = GarreTix.Controls.FormattedTextBox.ViewMode.PrintLayout,
            FormatKeysEnabled = true
        };

        private ApplicationCommandProcessor applicationProcessor;

        public DocumentEditorControl()
        {
            Controls.Add(formattedTextBox);
        }

        public FormattedTextBox TextBox => formattedTextBox;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Project Project { get; set; }

        /// <summary>The processor that the text box's commands run in when it has the focus.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApplicationCommandProcessor ApplicationProcessor
        {
            get { return applicationProcessor; }
            set
            {
                applicationProcessor = value;
                formattedTextBox.AssociatedProcessor = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoCompleteForm AutoCompleteForm { get; set; }

        public int AutoCompleteStartIndex { get; set; }

        public bool LinkAutoComplete { get; set; }

        /// <summary>Whether the text is a documentation template (its template elements edited as such).</summary>
        public bool IsTemplate
        {
            get { return formattedTextBox.IsTemplateEditMode; }
            set { formattedTextBox.IsTemplateEditMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormattedText Content
        {
            get { return formattedTextBox.Content; }
            set { formattedTextBox.Content = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasChanged
        {
            get { return formattedTextBox.WasChanged; }
            set { formattedTextBox.WasChanged = value; }
        }

        /// <summary>Edits a copy of the document's text; the document takes the content back when saved.</summary>
        public void SetDocument(SimDocument document)
        {
            Content = document?.Text == null ? new FormattedText() : FormattedText.Copy(document.Text);
            WasChanged = false;
        }

        public void ExecuteCommand(Command command) => formattedTextBox.ExecuteCommand(command);

        public void Undo() => formattedTextBox.Undo();

        public void Redo() => formattedTextBox.Redo();

        public void Zoom(float zoom) => formattedTextBox.Zoom = zoom;

        public void PrintDialog()
        {
            using (var document = CreatePrintDocument())
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    document.Print();
            }
        }

        public void ShowPrintPreviewDialog()
        {
            using (var document = CreatePrintDocument())
            using (var dialog = new PrintPreviewDialog { Document = document })
                dialog.ShowDialog(FindForm());
        }

        /// <summary>
        /// The document's pages as the text renderer lays them out for print, one printed page
        /// each, drawn at 96 pixels to the inch.
        /// </summary>
        private PrintDocument CreatePrintDocument()
        {
            var renderer = new TextRenderer(FormattedText.Copy(Content), 96, 96f) { RenderMode = RenderMode.PrintLayout, RenderForPrint = true };
            renderer.DrawBounds = new RectangleF(0, 0, 1000, 1000);
            renderer.Calculate();
            var pages = renderer.Rendering.CalculatedPages.ToList();
            int pageIndex = 0;
            var printDocument = new PrintDocument { DocumentName = Project?.Name ?? "" };
            printDocument.BeginPrint += (s, e) => pageIndex = 0;
            printDocument.PrintPage += (s, e) =>
            {
                if (pageIndex >= pages.Count)
                {
                    e.HasMorePages = false;
                    return;
                }
                var page = pages[pageIndex];
                Matrix transform = e.Graphics.Transform;
                // The printer's units are hundredths of an inch; the layout's are pixels at 96 dpi.
                e.Graphics.ScaleTransform(100f / 96f, 100f / 96f);
                e.Graphics.TranslateTransform(-page.BoundsPx.X, -page.BoundsPx.Y);
                renderer.DrawPage(new GdiGraphics(e.Graphics), page, Rectangle.Ceiling(page.BoundsPx));
                e.Graphics.Transform = transform;
                pageIndex++;
                e.HasMorePages = pageIndex < pages.Count;
            };
            printDocument.EndPrint += (s, e) => renderer.Dispose();
            return printDocument;
        }
    }
}
