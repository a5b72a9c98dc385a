/*
 * Shows the main window's sidebars through their ribbon actions, then finds each sidebar's
 * controls by walking the window's control tree and asserts on what they list, edit or generate.
 * Each window lives in a using block, and queued UI work is let run by Application.DoEvents or the
 * polling WaitFor before the checks. Tests that save a project write it to a temporary file with a
 * Guid in its name and delete it at the end. Handlers added to Application.ThreadException, and
 * the changed templates path, are undone in finally blocks, since both are shared by the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Actions.Sidebars;
using ElleRen.RibbonDefinition;
using ElleRen.Core;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectManagement;
using ElleRen.Sidebars.Persons;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Sidebars.DataSources;
using ElleRen.Sidebars.ModelHealth;
using Xunit;

namespace Tests.Program
{
    public class SidebarTests
    {
        /// <summary>
        /// Every descendant of the control, depth first, with each child yielded before its own
        /// children; the control itself is not included. The sequence is lazy, so each enumeration
        /// walks the tree as it stands at that moment.
        /// </summary>
        static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(child => All(child).Prepend(child));

        /// <summary>
        /// Pumps the message loop until the condition holds or 20 seconds pass. It returns quietly
        /// on a timeout, so the assertion that follows is what fails.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            // The condition is checked before each DoEvents, so a condition that already holds
            // returns without pumping.
            for (var end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end;)
                Application.DoEvents();
        }

        /// <summary>
        /// The model health sidebar, shown by its action, lists the project's two classes of one name.
        /// </summary>
        [Fact]
        public void ModelHealthSidebarShowsTheProjectsIssues()
        {
            using (var mainForm = RibbonCommandTest.NewClassDiagram())
            {
                mainForm.Show();
                // Two classes with the same name on one diagram are the case that the
                // duplicate-name rule checked at the end reports.
                RibbonCommandTest.AddClass(mainForm, "Customer", new RectangleF(10, 10, 120, 80));
                RibbonCommandTest.AddClass(mainForm, "Customer", new RectangleF(200, 10, 120, 80));

                mainForm.ApplicationProcessor.Execute(UIActionCatalog.ModelHealthSidebar.Command);

                Assert.True(mainForm.IsSideBarDisplayed(SidebarType.ModelHealth));
                var sidebar = All(mainForm).OfType<ModelHealthSidebar>().Single();
                // A function rather than a list, because the issues may not be listed yet when the
                // action returns. Each call walks the sidebar and its list items again.
                Func<IEnumerable<ModelHealthIssueListItem>> issues = () => All(sidebar).OfType<GarreTix.Controls.EnhancedList.EnhancedListBox>().SelectMany(x => x.Items).OfType<ModelHealthIssueListItem>();
                WaitFor(() => issues().Any());
                // Contains rather than an exact list, so other issues in the list don't fail the
                // test.
                Assert.Contains(issues(), x => x.Issue.RuleId == "SIM.MODEL.DUPLICATE_MODEL_ELEMENT_NAME");
            }
        }

        /// <summary>
        /// A sidebar's action run again hides it (its emptied container leaves the side), and a sidebar
        /// shown after that is laid out on the side.
        /// </summary>
        [Fact]
        public void SidebarActionRunAgainHidesItAndTheNextSidebarShows()
        {
            using (var mainForm = RibbonCommandTest.NewClassDiagram())
            {
                mainForm.Show();
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.LayersSidebar.Command);
                Assert.True(mainForm.IsSideBarDisplayed(SidebarType.Layers));
                // The same command a second time toggles the Layers sidebar off.
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.LayersSidebar.Command);
                Assert.False(mainForm.IsSideBarDisplayed(SidebarType.Layers));

                mainForm.ApplicationProcessor.Execute(UIActionCatalog.DataSourcesSidebar.Command);
                // Lets the layout run before the sidebar's size is read.
                Application.DoEvents();
                var sidebar = All(mainForm).OfType<DataSourceSidebar>().Single();
                // A visible sidebar with a nonzero width and height has been laid out on the side,
                // not left collapsed.
                Assert.True(sidebar.Visible && sidebar.Width > 0 && sidebar.Height > 0);
            }
        }

        /// <summary>
        /// A person added in the persons sidebar is listed there, and listed again in the project saved
        /// and opened in another window.
        /// </summary>
        [Fact]
        public void PersonAddedInThePersonsSidebarIsListedAndKeptByTheProject()
        {
            MainWindowTests.StartBehindTheChecks();
            // Edition and features are process-wide, and they are set before the window is built.
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.Cooperation });
            string file = Path.Combine(Path.GetTempPath(), "bee-farm-" + Guid.NewGuid() + ".simp");
            // The text of every item in every list of the window's persons sidebar.
            Func<MainForm, IEnumerable<string>> listed = form => All(All(form).OfType<PersonsSidebar>().Single()).OfType<GarreTix.Controls.EnhancedList.EnhancedListBox>()
                .SelectMany(x => x.Items).Select(x => x.Text);
            // The timer plays the user. Every 200 ms its tick, run by the UI thread's message
            // loop, fills in and confirms any open person editor, so that pressing the add button
            // can finish.
            using (var user = new System.Windows.Forms.Timer { Interval = 200 })
            using (var mainForm = new MainForm())
            {
                // the user names the new person and presses OK
                user.Tick += (s, e) => Application.OpenForms.OfType<PersonEditorForm>().ToList().ForEach(x =>
                {
                    // The first text box in control-tree order is taken as the name field.
                    All(x).OfType<TextBox>().First().Text = "Hanna Keel";
                    All(x).OfType<Button>().Single(b => b.Name == "OK").PerformClick();
                });
                // Started before the press, so the timer is already ticking when the editor opens.
                user.Start();
                mainForm.Show();
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.PersonsSidebar.Command);
                ElementGridTests.Press(All(mainForm).OfType<PersonsSidebar>().Single(), "addPersonButton");

                // Exactly one person, with the typed name.
                Assert.Equal(new[] { "Hanna Keel" }, listed(mainForm));
                new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(file);
            }
            using (var reopened = new MainForm())
            {
                reopened.Show();
                // A second window reading the saved file shows the person was written and read
                // back, not just kept in memory.
                reopened.SetProject(ProjectHelper.LoadProject(file, false, false, false));
                reopened.ApplicationProcessor.Execute(UIActionCatalog.PersonsSidebar.Command);
                Assert.Equal(new[] { "Hanna Keel" }, listed(reopened));
            }
            // Deleted after both windows are disposed.
            File.Delete(file);
        }

        /// <summary>
        /// The generation sidebar, shown by its action, shows with no templates installed; with a
        /// language's template in the templates folder it lists both, selected, and generates the
        /// diagram's class.
        /// </summary>
        [Fact]
        public void GenerationSidebarShowsItsTemplatesAndGeneratesTheDiagramsClass()
        {
            // The folder is unique and not yet created. The current templates path is kept so that
            // finally can restore it.
            string folder = Path.Combine(Path.GetTempPath(), "templates-" + Guid.NewGuid()), templatesPath = ApplicationPaths.Instance.CodeTemplatesPath;
            var errors = new List<Exception>();
            // Exceptions raised on the UI thread are collected and asserted empty, so an error
            // thrown inside an event handler fails the test.
            System.Threading.ThreadExceptionEventHandler caught = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += caught;
            try
            {
                ApplicationPaths.Instance.CodeTemplatesPath = folder;
                // Round 0 runs with no templates in the folder. The end of round 0 writes one
                // template, which round 1 then lists and uses.
                for (int templates = 0; templates < 2; templates++)
                {
                    // Rereads the templates from the current path. It has to run after the path is
                    // changed and after the template files are written.
                    ElleRen.Core.Generation.SourceCode.SourceCodeTemplates.Update();
                    using (var mainForm = EditingTests.ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.SourceCodeGeneration))
                    {
                        RibbonCommandTest.AddClass(mainForm, "Ferry", new RectangleF(100, 100, 120, 80));
                        mainForm.ApplicationProcessor.Execute(UIActionCatalog.GenerationSidebar.Command);
                        Application.DoEvents();
                        Assert.True(mainForm.IsSideBarDisplayed(SidebarType.Generation));
                        Assert.Empty(errors);
                        var sidebar = All(mainForm).OfType<ElleRen.Sidebars.Generation.GenerationSidebar>().Single();
                        // Lazy, so it is read at the assertion after Generate is clicked. Ordering
                        // by control name fixes the order: language, then template.
                        var lists = All(sidebar).OfType<GarreTix.Controls.ThemedControls.ThemedComboBox>().OrderBy(x => x.Name).Select(x => x.SelectedItem?.ToString());
                        All(sidebar).OfType<Button>().Single(x => x.Name == "generateButton").PerformClick();
                        // With no templates, neither list has a selection.
                        Assert.Equal(templates == 0 ? new string[] { null, null } : new[] { "CSharp", "Classes" }, lists);
                        // In round 1 the template's placeholder is replaced by the class name
                        // "Ferry". In round 0 nothing is generated and the editor stays empty.
                        Assert.Equal(templates == 0 ? "" : "public class Ferry { }\n", All(sidebar).OfType<GarreTix.Controls.CodeEditorControl.CodeEditor>().Single().Text);
                        mainForm.Project.IsChanged = false;
                    }
                    Directory.CreateDirectory(Path.Combine(folder, "CSharp", "classes"));
                    // The template's metadata gives its id, display name and language. Its one
                    // file of type Element maps Class.txt to the output Class.cs.
                    File.WriteAllText(Path.Combine(folder, "CSharp", "classes", "Main.simt"), "<sim-template><meta><id>classes</id><name>Classes</name><language>CSharp</language></meta>" +
                        "<files><file name=\"Class.txt\" outputName=\"Class.cs\" type=\"Element\" /></files></sim-template>");
                    File.WriteAllText(Path.Combine(folder, "CSharp", "classes", "Class.txt"), "public class <%==SIM:Name==%> { }\n");
                }
            }
            finally
            {
                Application.ThreadException -= caught;
                // Restored and reread, so that later tests see the original templates.
                ApplicationPaths.Instance.CodeTemplatesPath = templatesPath;
                ElleRen.Core.Generation.SourceCode.SourceCodeTemplates.Update();
                // Deleted with everything in it.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The symbols sidebar, shown by its action, lists the installed fonts with one chosen and no
        /// error (where WPF's font classes are missing, as under Mono, its glyph list stays empty).
        /// </summary>
        [Fact]
        public void SymbolsSidebarShowsTheFontsWithoutAnError()
        {
            var errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler caught = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += caught;
            try
            {
                using (var mainForm = EditingTests.ShownClassDiagram(ApplicationFeature.DropSymbolFromTextPath))
                {
                    mainForm.ApplicationProcessor.Execute(UIActionCatalog.SymbolsSidebar.Command);
                    Application.DoEvents();

                    Assert.True(mainForm.IsSideBarDisplayed(SidebarType.Symbols));
                    // The symbols sidebar has exactly one themed combo box, the font list.
                    var fonts = All(All(mainForm).OfType<ElleRen.Sidebars.Symbols.SymbolsSidebar>().Single()).OfType<GarreTix.Controls.ThemedControls.ThemedComboBox>().Single();
                    // At least one font is listed and one is selected.
                    Assert.True(fonts.ItemsCount > 0 && fonts.SelectedItem != null);
                    Assert.Empty(errors);
                }
            }
            finally
            {
                Application.ThreadException -= caught;
            }
        }

        /// <summary>
        /// The documentation sidebar, shown by its action, edits the two classes selected on the diagram: a
        /// text typed into its editor reaches both by one undoable command and is saved with the project;
        /// without a selection it is cleared; its menu binds the diagram.
        /// </summary>
        [Fact]
        public void DocumentationSidebarEditsTheSelectedClasses()
        {
            string file = Path.Combine(Path.GetTempPath(), "orchard-" + Guid.NewGuid() + ".simp");
            using (var mainForm = EditingTests.ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.Documentation))
            {
                var pressmill = RibbonCommandTest.AddClass(mainForm, "Pressmill", new RectangleF(10, 10, 120, 80));
                var cidercask = RibbonCommandTest.AddClass(mainForm, "Cidercask", new RectangleF(200, 10, 120, 80));
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.DocumentationSidebar.Command);
                var sidebar = All(mainForm).OfType<ElleRen.Sidebars.Documentation.DocumentationSidebar>().Single();
                // Read anew on each call, because the title changes with the selection.
                Func<string> title = () => All(sidebar).OfType<Label>().Single(x => x.Name == "documentationTitleLabel").Text;
                // a class's documentation wraps at the editor's width, which the editor gets after its text
                var beehive = RibbonCommandTest.AddClass(mainForm, "Beehive", new RectangleF(400, 10, 120, 80));
                // Forty copies of "Windfall" joined by spaces make 359 characters, long enough to
                // wrap. The text is set before the class is selected, so the editor gets its text
                // before its width.
                mainForm.Project.Execute(new ElleRen.Core.Commands.PropertiesCommands.SetDocumentationCommand(new[] { beehive }, "", true, new GarreTix.Common.TextRendering.FormattedText(string.Join(" ", Enumerable.Repeat("Windfall", 40)))));
                RibbonCommandTest.Select(mainForm, beehive);
                var shown = All(sidebar).OfType<GarreTix.Controls.FormattedTextBox.FormattedTextBox>().Single(x => x.Visible).Renderer;
                // Every rendered part must end within the editor's drawing bounds, with one pixel
                // of tolerance.
                Assert.All(shown.Rendering.CalculatedPages.SelectMany(x => x.SelectParts()), x => Assert.True(x.BoundsPx.Right <= shown.DrawBounds.Right + 1));
                RibbonCommandTest.Select(mainForm, pressmill);
                Application.DoEvents();
                RibbonCommandTest.Select(mainForm, pressmill, cidercask);
                // With two elements selected, the title joins them with " && ".
                Assert.Contains(" && ", title());
                // No elements selected clears the title.
                RibbonCommandTest.Select(mainForm);
                Assert.Equal("", title());
                RibbonCommandTest.Select(mainForm, pressmill, cidercask);

                var canvas = EditingTests.Canvas(mainForm);
                var box = All(sidebar).OfType<GarreTix.Controls.FormattedTextBox.FormattedTextBox>().Single(x => x.Visible);
                // Focus and pumping come before typing, so the keys reach the box.
                box.Focus();
                Application.DoEvents();
                DiagramCommandTests.Type(box, "Windfall");
                // Both selected classes receive the one typed text.
                Assert.All(new[] { pressmill, cidercask }, x => Assert.Equal("Windfall", x.Documentations.Single().Documentation.Text));
                // Saved before the undo, so the file keeps the text.
                new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(file);
                // undone from the diagram, the sidebar shows the text that the undo left
                canvas.Focus();
                Application.DoEvents();
                // The undo runs with the canvas focused. One undo empties both classes'
                // documentation, which shows the text reached both by a single command.
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.All(new[] { pressmill, cidercask }, x => Assert.Empty(x.Documentations));
                Assert.Equal("", All(sidebar).OfType<GarreTix.Controls.FormattedTextBox.FormattedTextBox>().Single(x => x.Visible).Text);

                // the ▼ menu shows the selection, its diagram and folder once each, one under another, and binds the one picked
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(All(sidebar).OfType<Label>().Single(x => x.Name == "optionsLabel"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                // The options label's mouse-down opens exactly one menu form. OnMouseDown is
                // protected, hence the reflection.
                var menu = Application.OpenForms.OfType<GarreTix.Controls.BetterToolbars.Menu.MenuForm>().Single();
                var items = menu.AssociatedGroup.Items;
                // Item tags in order: null for the selection, then the parent diagram, then its
                // folder.
                Assert.Equal(new object[] { null, pressmill.ParentDiagram, pressmill.ParentDiagram.Folder }, items.Select(x => x.Tag));
                // The last item fits inside the menu's client area.
                Assert.True(items.Last().Bounds.Bottom <= menu.ClientSize.Height);
                // ClickItem is private. Item 1 is the diagram.
                typeof(GarreTix.Controls.BetterToolbars.Menu.MenuForm).GetMethod("ClickItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(menu, new object[] { items[1] });
                // Picking an item closes and disposes the menu.
                Assert.True(menu.IsDisposed);
                // Once bound to the diagram, the sidebar's title is the diagram's name.
                Assert.Equal(pressmill.ParentDiagram.Name, title());
                mainForm.Project.IsChanged = false;
            }
            // Loaded from the file saved before the undo, so the text is still there.
            var reopened = ProjectHelper.LoadProject(file, false, false, false, addToHistory: false);
            Assert.Equal("Windfall", reopened.AllModelElements.Single(x => x.Name == "Cidercask").Documentations.Single().Documentation.Text);
            File.Delete(file);
        }

        /// <summary>
        /// The data sources sidebar, shown by its action, lists the project's data sources.
        /// </summary>
        [Fact]
        public void DataSourcesSidebarShowsTheProjectsDataSources()
        {
            using (var mainForm = RibbonCommandTest.NewClassDiagram())
            {
                mainForm.Show();
                // The data source is added straight to the project before the sidebar is shown.
                mainForm.Project.DataSources.Add(new CsvFileDataSource(mainForm.Project) { Name = "Orders" });

                mainForm.ApplicationProcessor.Execute(UIActionCatalog.DataSourcesSidebar.Command);
                Application.DoEvents();

                Assert.True(mainForm.IsSideBarDisplayed(SidebarType.DataSources));
                var tree = All(All(mainForm).OfType<DataSourceSidebar>().Single()).OfType<GarreTix.Controls.FastTree.FastTree>().Single();
                // Exactly one node, whose text begins with the data source's name.
                Assert.StartsWith("Orders", Assert.Single(tree.Nodes).Text);
            }
        }
    }
}
