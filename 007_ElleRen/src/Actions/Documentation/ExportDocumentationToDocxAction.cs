/*
 * Exports the editor's documentation as a .docx file by plugging a DocxWriter into the shared
 * export flow, with final rendering turned off.
 */
using ElleRen.Core.Documenting;
using ElleRen.Core.Documenting.Docx;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using ElleRen.Core.Documenting.Document;
using DocumentLibrary;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToDocxAction : ExportDocumentationAction
    {
        #region Constructors
        public ExportDocumentationToDocxAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Protected Methods
        protected override string GetSaveDialogFilter()
        {
            // The dialog lists .docx files first and all files second, and the filter string
            // passes through Localize before use.
            return Localizer.Instance.Localize("<DocxFormat> (*.docx)|*.docx|<AllFiles> (*.*)|*.*");
        }
        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new DocxWriter(document);
        }
        /// <summary>
        /// False tells the DocumentBuilder not to use final rendering for this format.
        /// </summary>
        protected override bool UseFinalRendering()
        {
            return false;
        }
        #endregion
    }
}
