/*
 * Exports the editor's documentation as DOCX by giving the shared export in
 * ExportDocumentationAction its save filter and a DocxWriter.
 */
using ElleRen.Core.CommandProcessing;
using DocumentLibrary;
using GarreTix.Localization;
using DocumentLibrary.Document;
using Sim.DocumentLibrary.Docx;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToDocxAction : ExportDocumentationAction
    {
        public ExportDocumentationToDocxAction(CommandContext context) : base(context)
        {
        }

        protected override string GetSaveDialogFilter()
        {
            // The filter is a SaveFileDialog description|pattern list, passed through the
            // localizer. The .docx entry comes first, so it is the default, followed by all files.
            return Localizer.Instance.Localize("<DocxFormat> (*.docx)|*.docx|<AllFiles> (*.*)|*.*");
        }

        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new DocxWriter(document);
        }
    }
}
