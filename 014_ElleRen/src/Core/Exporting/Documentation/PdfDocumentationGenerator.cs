using MigraDocCore.Rendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Exporting.Documentation
{

    /// <summary>
    /// PDF documentation generator.
    /// </summary>
    public class PdfDocumentationGenerator : DomDocumentationGenerator {

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfDocumentationGenerator"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="tempPath">The path of the generator's temporary files.</param>
        public PdfDocumentationGenerator(Project project, string tempPath) : base(project, tempPath) {
        }

        /// <summary>
        /// Saves the document.
        /// </summary>
        /// <param name="document">The document.</param>
        protected override void SaveDocument(MigraDocCore.DocumentObjectModel.Document document) {
            // Unicode output is on and fonts are embedded as needed, so non-Latin text renders in
            // the PDF.
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true, PdfSharpCore.Pdf.PdfFontEmbedding.Automatic);
            renderer.Document = document;
            renderer.RenderDocument();
            // OutputPath must be set before Generate. Nothing here supplies a default.
            renderer.Save(OutputPath);
        }
    }
}
