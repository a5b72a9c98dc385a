/*
 * Exports the editor's documentation as an .odt file by plugging an OdtWriter into the shared
 * export flow, with final rendering turned off.
 */
using ElleRen.Core.Documenting;
using ElleRen.Core.CommandProcessing;
using GarreTix.Localization;
using ElleRen.Core.Documenting.Document;
using DocumentLibrary;
using Sim.DocumentLibrary.Odt;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToOdtAction : ExportDocumentationAction
    {
        #region Constructors
        public ExportDocumentationToOdtAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Protected Methods
        protected override string GetSaveDialogFilter()
        {
            // The dialog lists .odt files first and all files second, and the filter string passes
            // through Localize before use.
            return Localizer.Instance.Localize("<OdtFormat> (*.odt)|*.odt|<AllFiles> (*.*)|*.*");
        }
        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new OdtWriter(document);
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
