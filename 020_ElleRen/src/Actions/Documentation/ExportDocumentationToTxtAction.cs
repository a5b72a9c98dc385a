/*
 * Exports the editor's documentation as plain text by giving the shared export in
 * ExportDocumentationAction its save filter and a TxtWriter.
 */
using ElleRen.Core.CommandProcessing;
using DocumentLibrary;
using DocumentLibrary.Html;
using GarreTix.Localization;
using DocumentLibrary.Document;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToTxtAction : ExportDocumentationAction
    {
        public ExportDocumentationToTxtAction(CommandContext context) : base(context)
        {
        }

        protected override string GetSaveDialogFilter()
        {
            // The filter is a SaveFileDialog description|pattern list, passed through the
            // localizer. The .txt entry comes first, so it is the default, followed by all files.
            return Localizer.Instance.Localize("<TextFormat> (*.txt)|*.txt|<AllFiles> (*.*)|*.*");
        }

        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new TxtWriter(document);
        }
    }
}
