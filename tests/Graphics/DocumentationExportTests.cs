/*
 * Builds a UniversalDocument with DocumentBuilder from a FormattedText and its TextRenderer
 * layout. The result is written with DocxWriter, PdfWriter and HtmlWriter, and the output is
 * checked for runs and styles, the PDF page count, and the table columns and cells. A separate
 * test checks that DocumentationUpdater fills template markers in the text through a command that
 * can be executed and undone.
 */
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentLibrary.Html;
using ElleRen.Core.Documenting.Builder;
using ElleRen.Core.Documenting.Docx;
using ElleRen.Core.Documenting.Pdf;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Generation.Documentation.TemplateElements;
using ElleRen.Core.Projecting;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using Xunit;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;
using TextStyle = GarreTix.Common.TextRendering.TextStyle;

namespace Tests.GraphicsTests
{
    /// <summary>
    /// A documentation text built into a document and written as a file, as the export actions
    /// and the documentation dialog do.
    /// </summary>
    public class DocumentationExportTests
    {
        /// <summary>
        /// The text has an "Overview" paragraph, then "Orders are paid" in Arial 11, blue and bold,
        /// to check run formatting.
        /// </summary>
        private static FormattedText Text()
        {
            var text = new FormattedText("Overview");
            text.AppendParagraphs("Orders are paid", new TextStyle("Arial", 11, Color.Blue, bold: true));
            return text;
        }

        /// <summary>
        /// Lays the text out in PrintLayout mode on a 1000 × 1000 area and returns the resulting
        /// cache, which DocumentBuilder takes together with the text.
        /// </summary>
        private static RenderedTextCache Render(FormattedText text)
        {
            var renderer = new TextRenderer(text, 96, 96f) { RenderMode = RenderMode.PrintLayout };
            renderer.DrawBounds = new RectangleF(0, 0, 1000, 1000);
            renderer.Calculate();
            return renderer.Rendering;
        }

        [Fact]
        public void DocxHoldsTheParagraphsWithTheirRuns()
        {
            FormattedText text = Text();
            var builder = new DocumentBuilder(text, Render(text)) { UseFinalRendering = false };
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".docx");

            new DocxWriter(builder.Build()).Save(file);

            using (ZipArchive zip = ZipFile.OpenRead(file))
            {
                Assert.NotNull(zip.GetEntry("[Content_Types].xml"));
                string body = new StreamReader(zip.GetEntry("word/document.xml").Open()).ReadToEnd();
                // In WordprocessingML, w:b marks bold, Color.Blue gives "0000FF", and w:sz counts
                // half-points, so 22 is 11 pt.
                Assert.Matches("<w:p>.*Overview</w:t></w:r></w:p><w:p>.*<w:b />.*<w:color w:val=\"0000FF\" /><w:sz w:val=\"22\" />.*Orders are paid</w:t>", body);
                Assert.Contains("<w:pgSz w:w=", body);
            }
            File.Delete(file);
        }

        [Fact]
        public void PdfHasAPageForEachRenderedPage()
        {
            FormattedText text = Text();
            RenderedTextCache rendering = Render(text);
            var builder = new DocumentBuilder(text, rendering) { UseFinalRendering = true };
            // The PDF goes to a MemoryStream, and ASCII decoding is enough to search it for the
            // page keywords.
            var stream = new MemoryStream();

            new PdfWriter(builder.Build()).Write(stream);

            string pdf = System.Text.Encoding.ASCII.GetString(stream.ToArray());
            Assert.StartsWith("%PDF", pdf);
            // The \b keeps "/Type /Pages" tree nodes out of the count, so only page objects are
            // compared with the rendered pages.
            Assert.Equal(rendering.CalculatedPages.Count, Regex.Matches(pdf, @"/Type\s*/Page\b").Count);
        }

        /// <summary>
        /// Column sizes are the columns' right edges; each cell's text lands in its own cell.
        /// </summary>
        [Fact]
        public void TableCellsReachTheHtmlWriterThroughTheBuilder()
        {
            var text = new FormattedText("Prices");
            var table = new TableObject(2, 1, new SizeF(100, 10));
            table.GetCell(0, 0).Text = new FormattedText("Apple");
            table.GetCell(1, 0).Text = new FormattedText("3");
            text.AppendObject(table);
            var builder = new DocumentBuilder(text, Render(text)) { UseFinalRendering = true };

            ElleRen.Core.Documenting.Document.UniversalDocument document = builder.Build();
            string html = new HtmlWriter(document).Write();

            // The built table is found by type among the elements of every page's paragraphs in
            // the first section.
            var built = document.Sections[0].Pages.SelectMany(x => x.Paragraphs).SelectMany(x => x.Elements)
                .OfType<ElleRen.Core.Documenting.Document.UniversalTable>().Single();
            Assert.Equal(50, built.Columns[1].GetMilimeters(), 3);
            Assert.Matches("<td[^>]*>.*Apple.*</td><td[^>]*>.*3.*</td>", html);
        }

        [Fact]
        public void DynamicTextIsRefreshedByAnUndoableCommand()
        {
            var project = new Project("Shop");
            var text = new FormattedText("Project ");
            // The marked text starts out as the literal "Project.Name", tied to a template element
            // that names the value to fill in.
            text.AppendMarkedText("Project.Name", new TemplateInlineElement(new TemplateElement("Project.Name")), text.DefaultStyle);

            // Update only builds the command; the text changes when Execute runs.
            Command command = new DocumentationUpdater(text, project, false).Update(false);
            Assert.Equal("Project Project.Name", text.Text);
            command.Execute();
            Assert.Equal("Project Shop", text.Text);
            // Texts that show what they give already make no replacement (no undo step of their own).
            Assert.Empty(((CombinedCommand)new DocumentationUpdater(text, project, false).Update(false)).Commands);
            // Undo restores the marker text, even after the second Update call.
            command.Undo();
            Assert.Equal("Project Project.Name", text.Text);
        }
    }
}
