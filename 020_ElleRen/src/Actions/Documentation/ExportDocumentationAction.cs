/*
 * Base class for exporting the text editor's formatted content to a file. PerformAction asks for a
 * file name using a filter supplied by the subclass. It builds a format-neutral document from the
 * content and its rendering cache, then gives it to the writer the subclass supplies, which saves
 * it. Subclasses supply only the filter and the writer; BuildDocument and ExportDocument stay
 * virtual. Without a text editor, or when the dialog is cancelled, nothing is exported.
 */
using System.Windows.Forms;
using GarreTix.Common.TextRendering;
using DocumentLibrary;
using DocumentLibrary.Builder;
using ElleRen.Core.CommandProcessing;
using DocumentLibrary.Document;

namespace ElleRen.Actions.Documentation
{
    public abstract class ExportDocumentationAction : ApplicationAction
    {
        public ExportDocumentationAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.TextEditor != null)
            {
                var dialog = new SaveFileDialog();
                dialog.Filter = this.GetSaveDialogFilter();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string filename = dialog.FileName;
                    FormattedText content = Context.TextEditor.Content;
                    ExportDocument(content, GetRendering(), filename);
                }
            }
        }

        /// <summary>
        /// Reads the rendering from the current text editor, so Context.TextEditor must be
        /// non-null, as PerformAction checks.
        /// </summary>
        protected RenderedTextCache GetRendering()
        {
            return Context.TextEditor.Renderer.Rendering;
        }

        protected virtual void ExportDocument(FormattedText text, RenderedTextCache rendering, string filename)
        {
            // The document is built first, then wrapped by the subclass's writer, which writes it
            // to the chosen file.
            DocumentWriter exporter = GetDocumentationExporter(BuildDocument(text, rendering));
            exporter.Save(filename);
        }

        protected virtual UniversalDocument BuildDocument(FormattedText text, RenderedTextCache rendering)
        {
            var builder = new DocumentBuilder(text, rendering);
            return builder.Build();
        }

        protected abstract string GetSaveDialogFilter();
        protected abstract DocumentWriter GetDocumentationExporter(UniversalDocument universalDocument);
    }
}
