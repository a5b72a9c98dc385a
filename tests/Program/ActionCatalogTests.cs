/*
 * Checks the UI action catalog and the main window's ribbon from end to end. The catalog's public
 * static definitions must match its registry and produce ribbon items, and every action with a
 * command must appear on the ribbon or in the drop menu. Catalog commands run through the main
 * form's application processor must change the project, the selection or the ribbon's state as a
 * user would see it. The tests that build a MainForm first call
 * MainWindowTests.StartBehindTheChecks and set the Standard edition. Modal dialogs are handled by
 * a Windows Forms timer whose ticks arrive while the dialogs block Execute.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using GarreTix.Ribbon.RibbonControl;
using ElleRen;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Dialogs.Exporting;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    public class ActionCatalogTests
    {
        /// <summary>
        /// Reflection gathers every public static UIActionDefinition field of the catalog. Equal
        /// counts, together with a same-instance lookup by name for each field, show that the
        /// registry holds these definitions and nothing else.
        /// </summary>
        [Fact]
        public void TheCatalogMakesARibbonItemForEveryActionItLists()
        {
            // the drop menu's actions find the commands of the drag-and-drop catalog (named only, so that nothing here loads that catalog first)
            Assert.Equal("CopyStyleHere", UIActionCatalog.Default.Get("CopyStyleHere").Command?.Name);
            // GetValue(null) reads static fields, and the filter on the field type leaves out
            // every other public static field of the catalog.
            var fields = typeof(UIActionCatalog).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(x => x.FieldType == typeof(UIActionDefinition)).Select(x => (UIActionDefinition)x.GetValue(null)).ToList();
            // A bare group only serves as the parent that CreateRibbonItem takes; it is not placed
            // on any form.
            var group = new RibbonGroup("Test");

            // every listed action is registered under its own id, and each gives an item that carries its command
            Assert.Equal(fields.Count, UIActionCatalog.Default.AllDefinitions.Count());
            foreach (var definition in fields)
            {
                Assert.Same(definition, UIActionCatalog.Default.Get(definition.Name));
                // Same checks reference identity, so an item tagged with a copy of the command
                // would fail.
                Assert.Same(definition.Command, UIActionCatalog.CreateRibbonItem(group, definition).Tag);
            }
            // NewProject is tied to the dialog command catalog's command instance rather than to a
            // command of its own.
            Assert.Same(DialogCommandCatalog.NewProject, UIActionCatalog.NewProject.Command);
        }

        /// <summary>
        /// Flattens the ribbon's fixed tabs and the tabs of all contextual groups into item names,
        /// collects the drop menu's entries too, and reports any command-bearing action found in
        /// neither by name.
        /// </summary>
        [Fact]
        public void TheMainWindowsRibbonHoldsEveryActionWithACommandAndShowsTheElementTabsWhileAnElementIsSelected()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            // The contextual groups are captured once, and the same objects are read again at the
            // end, so their Visible flag shows the live state after each selection change.
            var contextGroups = mainForm.GetRibbon().Content.TabGroups.ToList();
            // The names are sorted before comparing, so the order in which the ribbon declares its
            // groups does not matter.
            Assert.Equal(new[] { "Documentation", "Drawing", "Element", "Field", "Table" }, contextGroups.Select(x => x.Name).OrderBy(x => x));

            // Items whose Tag is not a RibbonItemDefinition yield null, which matches no action
            // name.
            var placed = mainForm.GetRibbon().Content.Tabs.Concat(contextGroups.SelectMany(x => x.Tabs)).SelectMany(x => x.Groups).SelectMany(x => x.Items)
                .Select(x => (x.Tag as RibbonItemDefinition)?.Name).ToList();
            // the "...Here" entries act where an element was dropped: the code puts them in the drop menu
            var dropMenu = mainForm.ContextMenus.DropContextMenu.Menu.Items.Select(x => (x.Tag as ElleRen.ClassicMenu.StaticItem)?.Name).ToList();
            // Assert.Empty on the names makes a failure list exactly the actions that are missing.
            Assert.Empty(UIActionCatalog.Default.AllDefinitions.Where(x => x.Command != null && !dropMenu.Contains(x.Name) && !placed.Contains(x.Name)).Select(x => x.Name));

            // the Element group's tabs show while an element is selected
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            // The processor is read after NewProject, so the following calls use the one the form
            // holds once a project exists.
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var element = new ConcreteUmlClass(new UmlClass(mainForm.Project, "A")) { Bounds = new RectangleF(10, 10, 100, 60) };
            mainForm.Project.Execute(new CreateCommand(element, processor.ContextDiagram, ElementProjectVisibility.Project));
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { element }.Cast<IConcreteDiagramElement>().ToList());
            Assert.True(contextGroups.Single(x => x.Name == "Element").Visible);
            // An empty list clears the selection, which must hide the Element group again.
            processor.ContextDiagramEditor.Selection.SelectElements(new System.Collections.Generic.List<IConcreteDiagramElement>());
            Assert.False(contextGroups.Single(x => x.Name == "Element").Visible);
        }

        /// <summary>
        /// Adding the class diagram is one undoable step, so a single Undo empties the project's
        /// diagrams and Redo brings back exactly one.
        /// </summary>
        [Fact]
        public void NewProjectThenAddDiagramThenUndoAndRedoRunThroughTheMainWindow()
        {
            MainWindowTests.StartBehindTheChecks();
            // the edition the user picks at the first start
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var project = mainForm.Project;
            Assert.NotNull(project);

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            // Assert.Single also fails if NewProject had already created a diagram of its own.
            Assert.IsType<UmlClassDiagram>(Assert.Single(project.GetAllDiagrams()));

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.Empty(project.GetAllDiagrams());
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Redo.Command);
            Assert.Single(project.GetAllDiagrams());
        }

        [Fact]
        public void ExportToImageWritesTheDiagramToTheFileChosenInItsDialogs()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            // the folder last exported to is an empty one: Mono's file dialog deadlocks when it closes while making thumbnails of images
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            ElleRen.Properties.Settings.Default.ExportPath = folder;
            string file = Path.Combine(folder, "diagram.png");
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            // Kettle at (120, 80), 120 × 60, is the only element, so the exported image covers
            // just this class.
            mainForm.Project.Execute(new CreateCommand(new ConcreteUmlClass(new UmlClass(mainForm.Project, "Kettle")) { Bounds = new RectangleF(120, 80, 120, 60) }, diagram, ElementProjectVisibility.Project));

            // the user accepts the export settings, then names the file in the save dialog
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // Execute blocks inside the modal dialogs, so these ticks arrive through the dialogs'
            // own message loop on the UI thread and act for the user every 200 ms.
            timer.Tick += (s, e) =>
            {
                // The open forms are copied with ToList first, because clicking a button can close
                // a form and change Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The settings form is accepted with its defaults. The save dialog is
                    // recognised by the private owner field of the form that shows it, and its
                    // private file name box and save button, declared on FileDialog, are used to
                    // type the target path and confirm.
                    if (form is ImageExportSettingForm)
                        ((Button)form.AcceptButton).PerformClick();
                    else if (form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is SaveFileDialog dialog)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    }
                }
            };
            // The timer starts just before Execute, so ticks only come while the export runs, and
            // it stops once Execute returns after both dialogs have closed.
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ExportDiagramToImage.Command);
            timer.Stop();

            // the whole class at 100 % with the margin of 10 around it: its borders at 10 and 130 (it was enlarged and cut)
            using (var image = new Bitmap(file))
            {
                // 140 × 80 is the class's 120 × 60 plus a margin of 10 on every side: 120 + 2 × 10
                // and 60 + 2 × 10.
                Assert.Equal(new Size(140, 80), image.Size);
                // Row 40 lies at mid-height (margin 10 plus half of 60). The left border sits at x
                // = 10 and the right one at 10 + 120 = 130.
                Assert.Equal(new[] { Color.Black.ToArgb(), Color.Black.ToArgb() }, new[] { 10, 130 }.Select(x => image.GetPixel(x, 40).ToArgb()));
            }
            // The recursive delete also removes the written PNG; the using block has already
            // disposed the bitmap, so the file is no longer held open.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheRibbonsRowLayoutArrangesTheWholeDiagramWhenNothingIsSelected()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var project = mainForm.Project;
            var diagram = Assert.Single(project.GetAllDiagrams());
            // All three classes start on top of one another at (50, 50), 100 × 60, so the row
            // layout has overlaps to resolve.
            var classes = new[] { "A", "B", "C" }.Select(name => new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = new RectangleF(50, 50, 100, 60) }).ToList();
            classes.ForEach(x => project.Execute(new CreateCommand(x, diagram, ElementProjectVisibility.Project)));

            // nothing is selected: the layout takes every element of the diagram
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.RowLayout.Command);
            // Every ordered pair of distinct classes is checked, so any overlap left behind fails
            // the test.
            Assert.False(classes.Any(a => classes.Any(b => a != b && a.Bounds.IntersectsWith(b.Bounds))));
            // A single distinct Y shows that all three classes share one row.
            Assert.Single(classes.Select(x => x.Bounds.Y).Distinct());
        }

        [Fact]
        public void TheRibbonsAttributesSwitchFollowsTheFirstSelectedClassForAllAndUndoes()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var project = mainForm.Project;
            var classes = new[] { "Order", "Line" }.Select(name => new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = new RectangleF(10, 10, 120, 80) }).ToList();
            classes.ForEach(x => project.Execute(new CreateCommand(x, processor.ContextDiagram, ElementProjectVisibility.Project)));
            processor.ContextDiagramEditor.Selection.SelectElements(classes.Cast<IConcreteDiagramElement>().ToList());
            // New classes show their attributes, and the first selected class's state decides what
            // the switch does for every selected class.
            Assert.True(classes[0].AreAttributesDisplayed);

            // the first selected class shows its attributes: the switch hides them on both, undo shows them again
            processor.Execute(UIActionCatalog.ToggleAttributes.Command);
            Assert.All(classes, x => Assert.False(x.AreAttributesDisplayed));
            processor.Execute(UIActionCatalog.Undo.Command);
            // One Undo restores both classes, so the switch over the whole selection is a single
            // undo step.
            Assert.All(classes, x => Assert.True(x.AreAttributesDisplayed));
        }

        [Fact]
        public void TheRibbonsItemsFollowTheContextThatTheirCommandsNeed()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            // The ribbon bar is read from the form's private field, because the test needs its
            // click handler and its items' live states.
            var ribbon = (RibbonBar)typeof(MainForm).GetField("ribbonBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mainForm);
            var items = ribbon.Content.Tabs.Concat(ribbon.Content.TabGroups.SelectMany(g => g.Tabs)).SelectMany(t => t.Groups).SelectMany(g => g.Items).ToList();
            // Finds the first item on any fixed or contextual tab whose definition points at the
            // given action; First throws if there is none.
            RibbonItem Item(UIActionDefinition action) => items.First(x => (x.Tag as RibbonItemDefinition)?.Action == action);
            var processor = mainForm.ApplicationProcessor;
            processor.Execute(UIActionCatalog.NewProject.Command);
            // The processor is read again after NewProject, so the calls below use the one the
            // form holds once a project exists.
            processor = mainForm.ApplicationProcessor;
            // without a diagram, what acts on the diagram is off; the diagram switched to turns it on
            Assert.False(Item(UIActionCatalog.ToggleAttributesInDiagram).Enabled);
            processor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            Assert.True(Item(UIActionCatalog.ToggleAttributesInDiagram).Enabled);
            var order = new ConcreteUmlClass(new UmlClass(mainForm.Project, "Order")) { Bounds = new RectangleF(10, 10, 120, 80) };
            mainForm.Project.Execute(new CreateCommand(order, processor.ContextDiagram, ElementProjectVisibility.Project));

            // with nothing selected, aligning is off; selecting the class turns it on, and off again when it is let go
            Assert.False(Item(UIActionCatalog.AlignLeft).Enabled);
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order });
            Assert.True(Item(UIActionCatalog.AlignLeft).Enabled);
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement>());
            Assert.False(Item(UIActionCatalog.AlignLeft).Enabled);

            // the selected class shows its attributes: their switch is pressed and the X box shows its X;
            // clicked, the switch hides them and is let go
            var toggleAttributes = (RibbonButton)Item(UIActionCatalog.ToggleAttributes);
            processor.ContextDiagramEditor.Selection.SelectElements(new List<IConcreteDiagramElement> { order });
            Assert.True(toggleAttributes.IsChecked);
            // 10m matches the class's X of 10, which the numeric box holds as a decimal.
            Assert.Equal(10m, ((RibbonNumericUpDown)Item(UIActionCatalog.ElementX)).Value);
            // The click goes through the ribbon's own handler, as a user's click would, rather
            // than executing the command directly.
            ribbon.OnRibbonButtonClicked(new RibbonButtonEventArgs(toggleAttributes));
            Assert.False(order.AreAttributesDisplayed);
            Assert.False(toggleAttributes.IsChecked);
        }
    }
}
