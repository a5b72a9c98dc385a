/*
 * Exercises the main window's workspace: toolbox tools, a new project from an XMI file, and
 * inserting or creating design patterns. Non-public fields and handlers are reached through
 * reflection. Each command that opens modal dialogs runs while a WinForms timer answers those
 * dialogs from within the waiting Execute call. The static edition and feature flags in
 * ApplicationInfo are set in each test, and the current directory and the design pattern library
 * are restored or cleaned up afterwards.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Dialogs.DesignPatterns;
using ElleRen.Dialogs.Importing.Xmi;
using ElleRen.Patterns.DesignPatterns;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.ExpanderToolbar;
using Button = System.Windows.Forms.Button;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The main window's workspace: a new project made from a file, the toolbox and design patterns.
    /// </summary>
    public class WorkspaceTests
    {
        /// <summary>
        /// Returns null when the type has no such instance field, so callers can test the result
        /// with "is". Looking the field up on a given type lets a base class's field, such as
        /// FileDialog's, be read from a derived object.
        /// </summary>
        static object Field(object owner, System.Type type, string name) =>
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(owner);

        /// <summary>
        /// Simulates one primary-pen drag as down, move and up, so the tool sees a single move
        /// straight to the end point; (10,10) to (130,90) spans 120 by 80.
        /// </summary>
        private static void Drag(Tool tool, Point from, Point to)
        {
            var pen = new PenModifiers { Mode = PenMode.Primary };
            tool.PenDown(new PenEventArgs(pen, from));
            tool.PenMove(new PenEventArgs(pen, to));
            tool.PenUp(new PenEventArgs(pen, to));
        }

        /// <summary>
        /// The toolbox on a class diagram offers the class diagram's tools; the class tool picked there
        /// draws a class.
        /// </summary>
        [Fact]
        public void ToolboxOffersTheClassDiagramsToolsAndItsClassToolDrawsAClass()
        {
            MainWindowTests.StartBehindTheChecks();
            // The edition is set explicitly because it is static and other tests in this class
            // switch it to Custom.
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var toolbox = (ExpanderToolbar)Field(mainForm, typeof(MainForm), "mainToolbox");
            // Single fails unless exactly one visible group is named ClassDiagram.
            var group = Assert.Single(toolbox.Groups, x => x.Visible && x.Name == "ClassDiagram");
            var button = group.Buttons.Single(x => x.Tool == UmlToolCatalog.ClassTool);

            // The toolbox's click handler is invoked directly with the class tool's button, which
            // makes that tool the canvas's active tool for the drag below.
            typeof(MainForm).GetMethod("MainToolbox_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm, new object[] { toolbox, new ButtonEventArgs(button) });
            Drag(mainForm.ApplicationProcessor.Canvas.ActiveTool, new Point(10, 10), new Point(130, 90));

            Assert.Single(mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<ConcreteUmlClass>());
        }

        /// <summary>
        /// With a project open, a new project from an XMI file opens in a window of its own and the
        /// file's classes go into it; the open project stays as it was.
        /// </summary>
        [Fact]
        public void NewProjectFromXmiGoesIntoANewWindow()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            // The Custom edition with only XmiImport enabled makes the command available.
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.XmiImport });
            string oldName = mainForm.Project.Name;
            // the file dialog opens on an empty folder: Mono's deadlocks when it closes while making thumbnails of images
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string xmi = Path.Combine(folder, "Harbour.xmi");
            File.WriteAllText(xmi,
                "<xmi:XMI xmlns:xmi='http://schema.omg.org/spec/XMI/2.1' xmlns:uml='http://schema.omg.org/spec/UML/2.1'>" +
                "<uml:Model xmi:id='m' name='Harbour'><packagedElement xmi:type='uml:Class' xmi:id='a' name='Lighthouse'/></uml:Model></xmi:XMI>");
            // The process-wide current directory is saved here and restored in finally.
            string directory = System.Environment.CurrentDirectory;
            System.Environment.CurrentDirectory = folder;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first, since pressing OK can close a form and change
                // Application.OpenForms while it is being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The import result form is confirmed only once it is visible; any other form
                    // whose "owner" field holds an OpenFileDialog gets the file name typed in and
                    // Open pressed.
                    if (form is XmiImportResultForm result && result.Visible)
                        ((Button)Field(result, typeof(XmiImportResultForm), "okButton")).PerformClick();
                    else if (Field(form, form.GetType(), "owner") is OpenFileDialog dialog)
                    {
                        ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = xmi;
                        ((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                // Execute waits inside the file dialog and the import result, which only the
                // timer's ticks can answer.
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProjectFromXmi.Command);
            }
            finally
            {
                timer.Stop();
                System.Environment.CurrentDirectory = directory;
            }

            // The imported project opens in a second MainForm; Single fails unless exactly one
            // other main window is open, and using disposes it at the end.
            using var newForm = Application.OpenForms.OfType<MainForm>().Single(x => x != mainForm);
            Assert.Equal("Harbour", newForm.Project.Name);
            Assert.Contains(newForm.Project.GetAllModelElementsInProject(), x => x.Name == "Lighthouse");
            // The first window must keep its project's name and gain no class from the file.
            Assert.Equal(oldName, mainForm.Project.Name);
            Assert.DoesNotContain(mainForm.Project.GetAllModelElementsInProject(), x => x.Name == "Lighthouse");
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A design pattern of two classes is listed by its name, and inserted it puts its classes where
        /// the diagram is seen.
        /// </summary>
        [Fact]
        public void DesignPatternIsListedByNameAndInsertedWhereTheDiagramIsSeen()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.DesignPatterns });
            // A fixed window size gives the canvas a known visible area for the inserted classes
            // to fall into.
            mainForm.Size = new Size(1280, 900);
            mainForm.Show();
            var pattern = new DesignPattern { Name = "Beacon" };
            // Two roles of one class each, Keeper at x=20 and Lamp at x=220, both 120 by 80 at
            // y=20.
            foreach (var (name, x) in new[] { ("Keeper", 20), ("Lamp", 220) })
            {
                var role = new DesignPatternRole { Name = name, MinimalOccurance = 1, MaximalOccurance = 1 };
                role.Items.Add(RibbonCommandTest.AddClass(mainForm, name, new RectangleF(x, 20, 120, 80)));
                pattern.AddRole(name, role);
            }
            // The pattern is saved to a temporary file and added to the shared library; both are
            // undone in finally.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pattern");
            pattern.Save(file);
            DesignPatternLibrary.Instance.Patterns.Add(pattern);
            // The classes already on the diagram are recorded so that Except leaves only the
            // classes the insertion adds.
            var placed = mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<ConcreteUmlClass>().ToList();
            string listed = null;
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // each dialog is answered once: it stays open while its OK's handler runs
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && x.Tag == null);
                // The pattern is selected in the list, and the text the list shows for it is kept
                // for the name check.
                if (form is DesignPatternsForm)
                {
                    var list = (ListBox)Field(form, form.GetType(), "patternsListBox");
                    list.SelectedItem = pattern;
                    listed = list.GetItemText(pattern);
                }
                if (form != null && Field(form, form.GetType(), "okButton") is Button ok)
                {
                    // The tag makes later ticks pass this form by, and BeginInvoke posts the click
                    // so the tick handler returns before OK's handler runs.
                    form.Tag = "answered";
                    form.BeginInvoke(new System.Action(ok.PerformClick));
                }
            };
            timer.Start();
            try
            {
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.InsertDesignPattern.Command);
            }
            finally
            {
                timer.Stop();
                DesignPatternLibrary.Instance.Patterns.Remove(pattern);
                File.Delete(file);
            }

            Assert.Equal("Beacon", listed);
            // DisplayedBounds is the canvas area in view; every inserted class's bounds must lie
            // wholly inside it.
            RectangleF seen = mainForm.ApplicationProcessor.Canvas.DisplayedBounds;
            var inserted = mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<ConcreteUmlClass>().Except(placed).ToList();
            // Exactly two new classes are expected, one for each role.
            Assert.Equal(2, inserted.Count);
            Assert.All(inserted, x => Assert.True(seen.Contains(x.Bounds), x.Bounds + " outside " + seen));
        }

        /// <summary>
        /// A design pattern made from the selected classes takes each class as a role of its name (the
        /// role grid, under its header row) and reaches the library when its editor is confirmed.
        /// </summary>
        [Fact]
        public void DesignPatternIsMadeFromTheSelectedClassesWithARoleEach()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.DesignPatterns });
            RibbonCommandTest.Select(mainForm, RibbonCommandTest.AddClass(mainForm, "Subject", new RectangleF(10, 10, 100, 60)),
                RibbonCommandTest.AddClass(mainForm, "Observer", new RectangleF(200, 10, 100, 60)));
            // The library is copied first, so the pattern the command adds can be found with
            // Except.
            var before = DesignPatternLibrary.Instance.Patterns.ToList();
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && x.Tag == null);
                // Only the editor gets the pattern's name; both the role assignment and the editor
                // are then confirmed.
                if (form is DesignPatternEditorForm)
                    ((Control)Field(form, form.GetType(), "nameTextBox")).Text = "Watchers";
                if ((form is RoleAssignmentForm || form is DesignPatternEditorForm) && Field(form, form.GetType(), "okButton") is Button ok)
                    form.BeginInvoke(new System.Action(ok.PerformClick));
                // Any modal form found is tagged, even one that is not answered, so each form is
                // looked at in one tick only.
                if (form != null)
                    form.Tag = "answered";
            };
            timer.Start();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CreateDesignPattern.Command);
            timer.Stop();

            var made = Assert.Single(DesignPatternLibrary.Instance.Patterns.Except(before));
            // The new pattern is removed from the shared library before the assertions, so a
            // failing assertion does not leave it there.
            DesignPatternLibrary.Instance.Patterns.Remove(made);
            Assert.Equal("Watchers", made.Name);
            // The role keys are sorted before comparing, so the check does not depend on the order
            // the roles are stored in.
            Assert.Equal(new[] { "Observer", "Subject" }, made.Roles.Keys.OrderBy(x => x));
        }
    }
}
