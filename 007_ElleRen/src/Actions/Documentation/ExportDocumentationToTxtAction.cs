/*
 * Exports the editor's documentation as a .txt file by plugging a TxtWriter into the shared export
 * flow, with final rendering turned on.
 */
using ElleRen.Core.Documenting;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using ElleRen.Core.Documenting.Document;
using DocumentLibrary;
using DocumentLibrary.Html;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToTxtAction : ExportDocumentationAction
    {
        #region Constructors
        public ExportDocumentationToTxtAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Protected Methods
        protected override string GetSaveDialogFilter()
        {
            // The dialog lists .txt files first and all files second, and the filter string passes
            // through Localize before use.
            return Localizer.Instance.Localize("<TextFormat> (*.txt)|*.txt|<AllFiles> (*.*)|*.*");
        }
        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new TxtWriter(document);
        }
        /// <summary>
        /// True tells the DocumentBuilder to use final rendering for plain text output.
        /// </summary>
        protected override bool UseFinalRendering()
        {
            return true;
        }
        #endregion
    }
}
