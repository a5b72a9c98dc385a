/*
 * Exports the editor's documentation as HTML by giving the shared export in
 * ExportDocumentationAction its save filter and an HtmlWriter.
 */
using ElleRen.Core.CommandProcessing;
using DocumentLibrary;
using DocumentLibrary.Html;
using GarreTix.Localization;
using DocumentLibrary.Document;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToHtmlAction : ExportDocumentationAction
    {
        public ExportDocumentationToHtmlAction(CommandContext context) : base(context)
        {
        }

        protected override string GetSaveDialogFilter()
        {
            // The filter is a SaveFileDialog description|pattern list, passed through the
            // localizer. The .html entry comes first, so it is the default, followed by all files.
            return Localizer.Instance.Localize("<HtmlFormat> (*.html)|*.html|<AllFiles> (*.*)|*.*");
        }

        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new HtmlWriter(document);
        }
    }
}
