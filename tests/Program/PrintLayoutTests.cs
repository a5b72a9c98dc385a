using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.Uml;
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
            settings.PageBounds = PrintUtils.GetPaperBounds(renderer.PageSettings);
            var margins = renderer.PageSettings.Margins;
            settings.MarginBounds = new Rectangle(margins.Left, margins.Top, settings.PageBounds.Width - margins.Left - margins.Right, settings.PageBounds.Height - margins.Top - margins.Bottom);
            renderer.DefaultSettings = settings;

            Assert.Equal(2, renderer.GetPageCount());
            var marginBounds = renderer.DefaultSettings.MarginBounds;
            Assert.True(Ink(renderer, 0, marginBounds) < 0, "the left page draws its class at its left edge");
            Assert.True(Ink(renderer, 1, marginBounds) > 0, "the right page draws its class at its right edge");
        }

        /// <summary>
        /// A row of classes joined by associations along their top edges, printed in Auto mode at 1 cm
        /// margins (zoom about 0.5): the page draws the connectors between the classes, not the classes alone.
        /// </summary>
        [Fact]
        public void AutoPageDrawsTheConnectorsAtTheTopOfTheDiagram()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            var classes = new[] { "Pear", "Plum", "Quince" }.Select((name, i) => RibbonCommandTest.AddClass(mainForm, name, new RectangleF(20 + 680 * i, 100, 120, 80))).ToList();
            RibbonCommandTest.Place(mainForm, new ConcreteUmlRelation(new UmlAssociation(mainForm.Project, "grafts")) { FromItem = classes[0], ToItem = classes[1] });
            RibbonCommandTest.Place(mainForm, new ConcreteUmlRelation(new UmlAssociation(mainForm.Project, "pollinates")) { FromItem = classes[1], ToItem = classes[2] });
            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            // laid out, as the diagram's window leaves them
            foreach (var element in diagram.AllElements)
                element.RefreshLayoutIfNeeded();

            var renderer = new DiagramPrintRenderer();
            var settings = new DiagramPrintSettings { PagingMode = PrintPagingMode.Auto, SubPagesX = 1, SubPagesY = 1, PageBounds = PrintUtils.GetPaperBounds(renderer.PageSettings) };
            settings.MarginBounds = Rectangle.Inflate(settings.PageBounds, -39, -39);
            settings.SetPrintedDiagrams(new List<Diagram> { diagram });
            renderer.DefaultSettings = settings;
            Assert.Equal(1, renderer.GetPageCount());
            renderer.SetPage(0);
            using var page = new Bitmap(settings.PageBounds.Width, settings.PageBounds.Height);
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                renderer.PrintPage(g, true);
            }
            // the column halfway between Pear and Plum crosses the association "grafts"
            Rectangle used = diagram.GetUsedBounds(false, true);
            int x = settings.MarginBounds.Left + (int)((420 - used.Left) * settings.MarginBounds.Width / (float)used.Width);
            Assert.Contains(Enumerable.Range(0, page.Height), y => page.GetPixel(x, y).GetBrightness() < 0.5f);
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
            Rectangle page = PrintUtils.GetPaperBounds(renderer.PageSettings);
            var margins = renderer.PageSettings.Margins;
            renderer.DefaultSettings.PageBounds = page;
            renderer.DefaultSettings.MarginBounds = new Rectangle(page.X + margins.Left, page.Y + margins.Top, page.Width - margins.Left - margins.Right, page.Height - margins.Top - margins.Bottom);
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hut" + className + ".ps");
            renderer.PrinterSettings.PrintToFile = true;
            renderer.PrinterSettings.PrintFileName = file;
            renderer.Print(false);
            return DarkDots(file);
        }

        /// <summary>The dark dots of the printed file's page, drawn by Ghostscript.</summary>
        static int DarkDots(string file)
        {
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
        /// one page of the printer: the page is the whole paper, and the class stands inside its margins,
        /// fitted to their width.
        /// </summary>
        [Fact]
        public void PrintPreviewShowsTheDiagramsPage()
        {
            var (page, label) = ShownPage<PrintPreviewForm>(ElleRen.RibbonDefinition.UIActionCatalog.PrintPreview, "SeedlingBed", form => form, "page");
            Assert.Equal("1 / 1", label);
            var paperSettings = new System.Drawing.Printing.PrinterSettings().DefaultPageSettings;
            Assert.Equal(PrintUtils.GetPaperBounds(paperSettings).Size, page.Size);
            var (left, right) = InkColumns(page);
            var margins = paperSettings.Margins;
            Assert.InRange(left, margins.Left - 2, margins.Left + 10);
            Assert.InRange(right, page.Width - margins.Right - 30, page.Width - margins.Right);
        }

        /// <summary>
        /// The Print action opens its dialog on a new profile with the stored margins, and the dialog's
        /// preview shows the active diagram's page, the class drawn from those margins on.
        /// </summary>
        [Fact]
        public void PrintDialogOpensAndShowsThePage()
        {
            var (page, label) = ShownPage<PrintForm>(ElleRen.RibbonDefinition.UIActionCatalog.Print, "Lighthouse", form => MainWindowTests.All(form).OfType<ElleRen.Controls.PrintPreview.PrintPreviewControl>().Single(), "pageImage");
            Assert.Equal("1 / 1", label);
            Assert.InRange(InkColumns(page).Left, 35, 50);
        }

        /// <summary>
        /// The Print dialog shows its tab headers over the page: a click on the settings header reaches the
        /// tab strip and shows the settings page, its paging modes within the dialog.
        /// </summary>
        [Fact]
        public void PrintDialogsSettingsTabIsShownByAClickOnItsHeader()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            RibbonCommandTest.AddClass(mainForm, "Orchard", new RectangleF(10, 10, 120, 80));
            Control hit = null;
            bool autoShown = false;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<PrintForm>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                try
                {
                    var tabs = MainWindowTests.All(form).OfType<GarreTix.Controls.CustomTabControl.BetterTabControl>().First(x => x.TabPages.Count == 2 && x.TabPages[1].Controls.Count > 0);
                    Point header = Point.Round(new PointF(tabs.TabPages[1].TabBounds.X + tabs.TabPages[1].TabBounds.Width / 2f, tabs.TabPages[1].TabBounds.Height / 2f));
                    hit = tabs.GetChildAtPoint(header) ?? tabs;
                    typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(hit, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X, header.Y, 0) });
                    var auto = MainWindowTests.All(form).OfType<RadioButton>().Single(x => x.Name == "autoPagesRadioButton");
                    autoShown = auto.Visible && form.RectangleToScreen(form.ClientRectangle).Contains(auto.RectangleToScreen(auto.ClientRectangle));
                }
                finally
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(ElleRen.RibbonDefinition.UIActionCatalog.Print.Command);
            Assert.IsType<GarreTix.Controls.CustomTabControl.BetterTabControl>(hit);
            Assert.True(autoShown, "the settings page shows its paging modes");
        }

        /// <summary>
        /// "Single page" for a new diagram (no page size of its own) prints the diagram on one page of
        /// the printer's paper, and leaves that paper on the print document.
        /// </summary>
        [Fact]
        public void SinglePageOfANewDiagramIsThePrintersPaper()
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            RibbonCommandTest.AddClass(mainForm, "Dinghy", new RectangleF(0, 0, 120, 80));
            var renderer = new DiagramPrintRenderer();
            Rectangle paper = PrintUtils.GetPaperBounds(renderer.PageSettings);
            var margins = renderer.PageSettings.Margins;
            var settings = new DiagramPrintSettings { PagingMode = PrintPagingMode.SinglePage, SubPagesX = 1, SubPagesY = 1, PageBounds = paper };
            settings.MarginBounds = new Rectangle(margins.Left, margins.Top, paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom);
            settings.SetPrintedDiagrams(new List<Diagram> { mainForm.ApplicationProcessor.ContextDiagram });
            renderer.DefaultSettings = settings;

            Assert.Equal(1, renderer.GetPageCount());
            renderer.SetPage(0);
            Assert.Equal(paper, renderer.CurrentPageSettings.PageBounds);
            Assert.Equal(paper, PrintUtils.GetPaperBounds(renderer.PageSettings));
            using var page = new Bitmap(paper.Width, paper.Height);
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                renderer.PrintPage(g, true);
            }
            Assert.True(InkColumns(page).Right > 0, "the page draws the class");
        }

        /// <summary>
        /// The use cases grid's Print button opens the table print dialog: its page is the whole paper
        /// (under Mono PageSettings.Bounds has the margins off already), and the table is drawn from the
        /// paper's left margin on, in the dialog's preview as on the printer's page.
        /// </summary>
        [Fact]
        public void PrintedTableOfTheUseCasesGridStandsAtThePapersMargins()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.UseCases });
            using var mainForm = new ElleRen.MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(ElleRen.RibbonDefinition.UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(ElleRen.RibbonDefinition.UIActionCatalog.UmlUseCaseDiagram.Command);
            RibbonCommandTest.Place(mainForm, new ElleRen.Core.DiagramItems.Uml.ConcreteUmlUseCase(new UmlUseCase(mainForm.Project, "Moor the barge")) { Bounds = new RectangleF(50, 50, 120, 60) });
            mainForm.ApplicationProcessor.Execute(ElleRen.RibbonDefinition.UIActionCatalog.UseCases.Command);
            var grid = mainForm.GetMdiChildren().OfType<ElleRen.Forms.ElementGrids.UseCasesForm>().Single();
            grid.NotifyWindowSwitch();
            object renderer = null;
            (Bitmap Page, string Label) shown = (null, null);
            T Get<T>(string property) => (T)renderer.GetType().GetProperty(property).GetValue(renderer);
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<ElleRen.Printing.Tables.TablePrintForm>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                var control = MainWindowTests.All(form).OfType<TablePrintControl>().Single();
                renderer = typeof(TablePrintControl).GetField("printRenderer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control);
                var preview = MainWindowTests.All(form).OfType<ElleRen.Controls.PrintPreview.PrintPreviewControl>().Single();
                shown = ((Bitmap)((Bitmap)preview.GetType().GetField("pageImage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(preview))?.Clone(),
                    MainWindowTests.All(preview).OfType<System.Windows.Forms.Label>().Single().Text);
                form.Close();
            };
            timer.Start();
            ElementGridTests.Press(grid, "printButton");

            var pageSettings = Get<System.Drawing.Printing.PageSettings>("PageSettings");
            Rectangle paper = PrintUtils.GetPaperBounds(pageSettings);
            var margins = pageSettings.Margins;
            Assert.Equal(paper, Get<PrintSettings>("Settings").PageBounds);
            Assert.Equal(new Rectangle(margins.Left, margins.Top, paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom), Get<PrintSettings>("Settings").MarginBounds);
            using var page = new Bitmap(paper.Width, paper.Height);
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // the printer's page as the print document hands it over
                renderer.GetType().GetMethod("PrintDocument_PrintPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(renderer, new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(g, Get<PrintSettings>("Settings").MarginBounds, paper, pageSettings) });
            }
            Assert.InRange(InkColumns(page).Left, margins.Left - 2, margins.Left + 2);
            Assert.Equal("1 / 1", shown.Label);
            Assert.InRange(InkColumns(shown.Page).Left, margins.Left - 2, margins.Left + 2);
            // printed to a file, the page holds the table's texts: more dark dots than with white texts
            string lastPrinter = ElleRen.Properties.Settings.Default.LastUsedPrinter, file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "usecases.ps");
            Get<System.Drawing.Printing.PrinterSettings>("PrinterSettings").PrintToFile = true;
            Get<System.Drawing.Printing.PrinterSettings>("PrinterSettings").PrintFileName = file;
            int Printed()
            {
                renderer.GetType().GetMethod("Print").Invoke(renderer, new object[] { false });
                return DarkDots(file);
            }
            int withTexts = Printed();
            var table = Get<ElleRen.Printing.Tables.PrintDataTable>("Table");
            table.HeaderForeColor = table.ForeColor = table.EvenRowForeColor = Color.White;
            Assert.True(withTexts > Printed() + 20, "the table's texts are printed");
            ElleRen.Properties.Settings.Default.LastUsedPrinter = lastPrinter;
        }

        /// <summary>
        /// On a new class diagram with the class, the ribbon action is run; once its dialog shows, the page
        /// that the holder (the dialog or a control in it) keeps in the field and the holder's page label are
        /// taken, and the dialog is closed.
        /// </summary>
        static (Bitmap Page, string Label) ShownPage<T>(ElleRen.RibbonDefinition.UIActionDefinition action, string className, System.Func<T, System.Windows.Forms.Control> holder, string field) where T : System.Windows.Forms.Form
        {
            var mainForm = RibbonCommandTest.NewClassDiagram();
            RibbonCommandTest.AddClass(mainForm, className, new RectangleF(10, 10, 120, 80));
            (Bitmap, string) shown = (null, null);
            System.Exception failure = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                try
                {
                    var control = holder(form);
                    var page = (Bitmap)control.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control);
                    shown = ((Bitmap)page.Clone(), MainWindowTests.All(control).OfType<System.Windows.Forms.Label>().Single().Text);
                }
                catch (System.Exception ex)
                {
                    failure = ex;
                }
                form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(action.Command);
            Assert.Null(failure);
            return shown;
        }

        /// <summary>The leftmost and rightmost columns of the page with ink; int.MaxValue and 0 without.</summary>
        static (int Left, int Right) InkColumns(Bitmap page)
        {
            int left = int.MaxValue, right = 0;
            for (int x = 0; x < page.Width; x++)
                for (int y = 0; y < page.Height; y += 2)
                    if (page.GetPixel(x, y).GetBrightness() < 0.9f)
                    {
                        left = System.Math.Min(left, x);
                        right = System.Math.Max(right, x);
                    }
            return (left, right);
        }
    }
}
