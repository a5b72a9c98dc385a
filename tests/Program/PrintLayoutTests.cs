using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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

        /// <summary>
        /// The page the printer gets holds the diagram's text, as the preview shows it: printed to a
        /// file, a class's page has more dark dots with its name than without.
        /// </summary>
        [Fact]
        public void PrintedPageHoldsTheText()
        {
            string lastPrinter = ElleRen.Properties.Settings.Default.LastUsedPrinter;
            try
            {
                Assert.True(PrintedDarkDots("MountainHut") > PrintedDarkDots("") + 20, "the class's name is printed");
            }
            finally
            {
                ElleRen.Properties.Settings.Default.LastUsedPrinter = lastPrinter;
            }
        }

        /// <summary>
        /// The dark dots of the printed page (drawn by Ghostscript) of a class with the name, its
        /// renderer set up as the print preview sets it.
        /// </summary>
        static int PrintedDarkDots(string className)
        {
            var project = new Project("Print");
            var folder = new Folder(project) { Name = "Model" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Hut" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            project.Execute(new CreateCommand(new ConcreteUmlClass(new UmlClass(project, className)) { Bounds = new RectangleF(0, 0, 160, 80) }, diagram, ElementProjectVisibility.Project));
            var renderer = new DiagramPrintRenderer();
            renderer.DefaultSettings.PrintedDiagrams.Add(diagram);
            Rectangle page = renderer.PageSettings.Bounds;
            var margins = renderer.PageSettings.Margins;
            renderer.DefaultSettings.PageBounds = page;
            renderer.DefaultSettings.MarginBounds = new Rectangle(page.X + margins.Left, page.Y + margins.Top, page.Width - margins.Left - margins.Right, page.Height - margins.Top - margins.Bottom);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hut" + className + ".ps");
            renderer.PrinterSettings.PrintToFile = true;
            renderer.PrinterSettings.PrintFileName = file;
            renderer.Print(false);
            string picture = file + ".png";
            using (var gs = System.Diagnostics.Process.Start("gs", "-q -o \"" + picture + "\" -sDEVICE=pnggray -r50 \"" + file + "\""))
                gs.WaitForExit();
            using var bitmap = new Bitmap(picture);
            int dark = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.4f) dark++;
            return dark;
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

        /// <summary>
        /// The print preview action shows the active class diagram (a new one: no page size of its own) on
        /// one page of the printer, the class drawn on it.
        /// </summary>
        [Fact]
        public void PrintPreviewShowsTheDiagramsPage()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            RibbonCommandTest.AddClass(mainForm, "SeedlingBed", new RectangleF(10, 10, 120, 80));
            string label = null;
            int ink = 0;
            System.Exception failure = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<PrintPreviewForm>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                try
                {
                    var page = (Bitmap)typeof(PrintPreviewForm).GetField("page", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    for (int x = 0; x < page.Width; x += 2)
                        for (int y = 0; y < page.Height; y += 2)
                            if (page.GetPixel(x, y).GetBrightness() < 0.9f) ink++;
                    label = form.Controls.OfType<System.Windows.Forms.FlowLayoutPanel>().Single().Controls.OfType<System.Windows.Forms.Label>().Single().Text;
                }
                catch (System.Exception ex)
                {
                    failure = ex;
                }
                form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(ElleRen.RibbonDefinition.UIActionCatalog.PrintPreview.Command);
            Assert.Null(failure);
            Assert.Equal("1 / 1", label);
            Assert.True(ink > 0, "the page draws the class");
        }
    }
}
