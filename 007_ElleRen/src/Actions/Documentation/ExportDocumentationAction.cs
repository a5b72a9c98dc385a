/*
 * Exports the text editor's formatted content to a file through a template method. PerformAction
 * asks for a target file using the subclass's dialog filter. ExportDocument then builds a
 * UniversalDocument from the text and its rendering cache and hands it to the subclass's writer.
 * Subclasses supply only the filter, the writer and whether the builder uses final rendering.
 * ExportDocument and BuildDocument are virtual for deeper changes.
 */
using ElleRen.Core.CommandProcessing;
using GarreTix.Common.TextRendering;
using System.Windows.Forms;
using ElleRen.Core.Documenting;
using GarreTix.Localization;
using System.IO;
using ElleRen.Core.Documenting.Builder;
using ElleRen.Core.Documenting.Document;
using DocumentLibrary;

namespace ElleRen.Actions.Documentation
{
    public abstract class ExportDocumentationAction : ApplicationAction
    {
        #region Protected Methods
        protected abstract string GetSaveDialogFilter();
        protected abstract bool UseFinalRendering();
        protected abstract DocumentWriter GetDocumentationExporter(UniversalDocument universalDocument);
        #endregion

        #region Constructors
        public ExportDocumentationAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods
        protected override void PerformAction()
        {
            // Without an open text editor there is nothing to export, so the action does nothing
            // and no dialog appears.
            if (Context.TextEditor != null)
            {
                SaveFileDialog entryDialog = new SaveFileDialog();
                entryDialog.Filter = GetSaveDialogFilter();
                if (entryDialog.ShowDialog() == DialogResult.OK)
                {
                    string filename = entryDialog.FileName;
                    FormattedText text = Context.TextEditor.Content;
                    // Only IOException is caught and shown as a localized SavingError message box
                    // with the exception text; other exceptions pass on to the caller.
                    try
                    {
                        ExportDocument(text, GetRendering(), filename);
                    }
                    catch (IOException ex)
                    {
                        Localizer.Instance.ShowLocalizedMessageBox(
                            "SavingError",
                            ex.Message,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region Protected Methods
        protected RenderedTextCache GetRendering()
        {
            return Context.TextEditor.Renderer.Rendering;
        }
        protected virtual void ExportDocument(FormattedText text, RenderedTextCache rendering, string filename)
        {
            DocumentWriter exporter = GetDocumentationExporter(BuildDocument(text, rendering));
            // The writer's OutputPath is the target's folder, for example "out/spec.html" gives
            // "out". It is set before Save so the writer already has it while writing.
            exporter.OutputPath = Path.GetDirectoryName(filename);
            exporter.Save(filename);
        }
        protected virtual UniversalDocument BuildDocument(FormattedText text, RenderedTextCache rendering)
        {
            DocumentBuilder builder = new DocumentBuilder(text, rendering);
            builder.UseFinalRendering = UseFinalRendering();
            UniversalDocument document = builder.Build();
            return document;
        }
        #endregion
    }
}
