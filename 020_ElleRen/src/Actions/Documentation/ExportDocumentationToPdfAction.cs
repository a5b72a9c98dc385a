/*
 * Exports the editor's documentation as PDF by giving the shared export in
 * ExportDocumentationAction its save filter and a PdfWriter.
 */
using ElleRen.Core.CommandProcessing;
using DocumentLibrary;
using DocumentLibrary.Pdf;
using GarreTix.Localization;
using DocumentLibrary.Document;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToPdfAction : ExportDocumentationAction
    {
        public ExportDocumentationToPdfAction(CommandContext context) : base(context)
        {
        }

        protected override string GetSaveDialogFilter()
        {
            // The filter is a SaveFileDialog description|pattern list, passed through the
            // localizer. The .pdf entry comes first, so it is the default, followed by all files.
            return Localizer.Instance.Localize("<PdfFormat> (*.pdf)|*.pdf|<AllFiles> (*.*)|*.*");
        }

        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new PdfWriter(document);
        }
    }
}
