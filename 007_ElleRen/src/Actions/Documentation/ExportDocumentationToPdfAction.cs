/*
 * Exports the editor's documentation as a .pdf file by plugging a PdfWriter into the shared export
 * flow, with final rendering turned on.
 */
using ElleRen.Core.Documenting;
using ElleRen.Core.Documenting.Docx;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using ElleRen.Core.Documenting.Pdf;
using ElleRen.Core.Documenting.Document;
using System.Windows.Forms;
using DocumentLibrary;
using DocumentLibrary.Pdf;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToPdfAction : ExportDocumentationAction
    {
        #region Constructors
        public ExportDocumentationToPdfAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Protected Methods
        protected override string GetSaveDialogFilter()
        {
            // The dialog lists .pdf files first and all files second, and the filter string passes
            // through Localize before use.
            return Localizer.Instance.Localize("<PdfFormat> (*.pdf)|*.pdf|<AllFiles> (*.*)|*.*");
        }
        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new PdfWriter(document);
        }
        /// <summary>
        /// True tells the DocumentBuilder to use final rendering, so the PDF writer receives a
        /// document built from the final rendering.
        /// </summary>
        protected override bool UseFinalRendering()
        {
            return true;
        }
        #endregion
    }
}
