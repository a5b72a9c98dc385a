/*
 * Supplies the RTF save step for the shared DOM documentation generator.
 */
using System;

using MigraDoc.DocumentObjectModel;
using MigraDoc.RtfRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Documentation
{
    public class RtfDocumentationGenerator : DomDocumentationGenerator
    {
        public RtfDocumentationGenerator(Project project, String tempPath) : base(project, tempPath) { }
        protected override void SaveDocument(Document document)
        {
            RtfDocumentRenderer renderer = new RtfDocumentRenderer();
            // Renders the document to the inherited output path, with the temp path as the
            // renderer's working directory.
            renderer.Render(document, OutputPath, TempPath);
        }
    }
}
