using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Print;
using ElleRen.Printing;
using ElleRen.Printing.Diagrams;
using Xunit;

namespace Tests.Program
{
    public class PrintLayoutTests
    {
        /// <summary>
        /// A wide diagram laid out on two columns of pages, empty pages left out: each of its two
        /// classes gets a page, and each page draws its own class.
        /// </summary>
        [Fact]
        public void DiagramIsTiledOnPagesAndEmptyOnesAreLeftOut()
        {
            var project = new Project("Print");
            var folder = new Folder(project) { Name = "Model" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Wide" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            project.Execute(new CreateCommand(new ConcreteUmlClass(new UmlClass(project, "Left")) { Bounds = new RectangleF(0, 0, 100, 100) }, diagram, ElementProjectVisibility.Project));
            project.Execute(new CreateCommand(new ConcreteUmlClass(new UmlClass(project, "Right")) { Bounds = new RectangleF(1900, 100, 100, 100) }, diagram, ElementProjectVisibility.Project));

            var renderer = new DiagramPrintRenderer();
            var settings = new DiagramPrintSettings { PagingMode = PrintPagingMode.CustomMultiplePages, SubPagesX = 2, SubPagesY = 1, IncludeEmptyPages = false };
            settings.SetPrintedDiagrams(new List<Diagram> { diagram });
            settings.PageBounds = renderer.PageSettings.Bounds;
            var margins = renderer.PageSettings.Margins;
            settings.MarginBounds = new Rectangle(margins.Left, margins.Top, settings.PageBounds.Width - margins.Left - margins.Right, settings.PageBounds.Height - margins.Top - margins.Bottom);
            renderer.DefaultSettings = settings;

            Assert.Equal(2, renderer.GetPageCount());
            var marginBounds = renderer.DefaultSettings.MarginBounds;
            Assert.True(Ink(renderer, 0, marginBounds) < 0, "the left page draws its class at its left edge");
            Assert.True(Ink(renderer, 1, marginBounds) > 0, "the right page draws its class at its right edge");
        }

        /// <summary>Where the page's ink leans: below zero on the left half, above on the right.</summary>
        static int Ink(DiagramPrintRenderer renderer, int page, Rectangle marginBounds)
        {
            renderer.SetPage(page);
            using (var bitmap = new Bitmap(renderer.CurrentPageSettings.PageBounds.Width, renderer.CurrentPageSettings.PageBounds.Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    renderer.PrintPage(g, true);
                }
                int lean = 0;
                for (int x = marginBounds.Left; x < marginBounds.Right; x += 2)
                    for (int y = marginBounds.Top; y < marginBounds.Bottom; y += 2)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.9f)
                            lean += x < marginBounds.Left + marginBounds.Width / 2 ? -1 : 1;
                return lean;
            }
        }
    }
}
