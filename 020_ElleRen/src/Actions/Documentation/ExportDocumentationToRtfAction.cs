/*
 * Exports the editor's documentation as RTF by giving the shared export in
 * ExportDocumentationAction its save filter and an RtfWriter.
 */
using ElleRen.Core.CommandProcessing;
using DocumentLibrary;
using DocumentLibrary.Rtf;
using GarreTix.Localization;
using DocumentLibrary.Document;

namespace ElleRen.Actions.Documentation
{
    public class ExportDocumentationToRtfAction : ExportDocumentationAction
    {
        public ExportDocumentationToRtfAction(CommandContext context) : base(context)
        {
        }

        protected override string GetSaveDialogFilter()
        {
            // The filter is a SaveFileDialog description|pattern list, passed through the
            // localizer. The .rtf entry comes first, so it is the default, followed by all files.
            return Localizer.Instance.Localize("<RichTextFormat> (*.rtf)|*.rtf|<AllFiles> (*.*)|*.*");
        }

        protected override DocumentWriter GetDocumentationExporter(UniversalDocument document)
        {
            return new RtfWriter(document);
        }
    }
}
