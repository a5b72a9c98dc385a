/*
 * Exports the editor's documentation as an .rtf file by plugging an RtfWriter into the shared
 * export flow, with final rendering turned off.
 */
using ElleRen.Core.Documenting;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using ElleRen.Core.Documenting.Document;
using DocumentLibrary;
using DocumentLibrary.Rtf;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToRtfAction : ExportDocumentationAction
    {
        #region Constructors
        public ExportDocumentationToRtfAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Protected Methods
        protected override string GetSaveDialogFilter()
        {
            // The dialog lists .rtf files first and all files second, and the filter string passes
            // through Localize before use.
            return Localizer.Instance.Localize("<RichTextFormat> (*.rtf)|*.rtf|<AllFiles> (*.*)|*.*");
        }
        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new RtfWriter(document);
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
