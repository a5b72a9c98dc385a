/*
 * Exports the editor's documentation as ODT by giving the shared export in
 * ExportDocumentationAction its save filter and an OdtWriter.
 */
using ElleRen.Core.CommandProcessing;
using DocumentLibrary;
using GarreTix.Localization;
using DocumentLibrary.Document;
using Sim.DocumentLibrary.Odt;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToOdtAction : ExportDocumentationAction
    {
        public ExportDocumentationToOdtAction(CommandContext context) : base(context)
        {
        }

        protected override string GetSaveDialogFilter()
        {
            // The filter is a SaveFileDialog description|pattern list, passed through the
            // localizer. The .odt entry comes first, so it is the default, followed by all files.
            return Localizer.Instance.Localize("<OdtFormat> (*.odt)|*.odt|<AllFiles> (*.*)|*.*");
        }

        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new OdtWriter(document);
        }
    }
}
