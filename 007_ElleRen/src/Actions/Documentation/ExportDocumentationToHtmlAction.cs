/*
 * Exports the editor's documentation as an .html file by plugging an HtmlWriter into the shared
 * export flow, with final rendering turned on.
 */
using ElleRen.Core.Documenting;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using ElleRen.Core.Documenting.Document;
using DocumentLibrary;
using DocumentLibrary.Html;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToHtmlAction : ExportDocumentationAction
    {
        #region Constructors
        public ExportDocumentationToHtmlAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Protected Methods
        protected override string GetSaveDialogFilter()
        {
            // The dialog lists .html files first and all files second, and the filter string
            // passes through Localize before use.
            return Localizer.Instance.Localize("<HtmlFormat> (*.html)|*.html|<AllFiles> (*.*)|*.*");
        }
        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new HtmlWriter(document);
        }
        /// <summary>
        /// True tells the DocumentBuilder to use final rendering for HTML output.
        /// </summary>
        protected override bool UseFinalRendering()
        {
            return true;
        }
        #endregion
    }
}
