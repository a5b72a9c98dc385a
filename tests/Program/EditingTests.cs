using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// Editing in the shown main window with the mouse on the diagram: copy and paste, find, notes,
    /// renaming in place and moving.
    /// </summary>
    public class EditingTests
    {
        /// <summary>The shown main window's diagram control.</summary>
        internal static SimDiagramControl Diagram(MainForm mainForm) => (SimDiagramControl)mainForm.ApplicationProcessor.ContextDiagramEditor;

        internal static Control Canvas(MainForm mainForm) =>
            (Control)typeof(SimDiagramControl).GetField("canvas", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Diagram(mainForm));

        /// <summary>
        /// A mouse event of the kind (Down, Move, Up, DoubleClick) at the diagram point, raised on
        /// the diagram's canvas as the mouse raises it.
        /// </summary>
        internal static void Mouse(MainForm mainForm, string kind, PointF diagramPoint, MouseButtons button = MouseButtons.Left)
        {
            var control = Diagram(mainForm);
            Point origin = control.GetRealLocation(0, 0), far = control.GetRealLocation(1000, 1000);
            float scale = 1000f / (far.X - origin.X);
            var args = new MouseEventArgs(button, kind == "DoubleClick" ? 2 : 1, (int)((diagramPoint.X - origin.X) * scale), (int)((diagramPoint.Y - origin.Y) * scale), 0);
            typeof(Control).GetMethod("OnMouse" + kind, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Canvas(mainForm), new object[] { args });
            Application.DoEvents();
        }

        /// <summary>
        /// The shown main window with a new class diagram, the pointer tool taken; with features, in
        /// the Custom edition carrying them, as such a licence leaves it.
        /// </summary>
        internal static MainForm ShownClassDiagram(params ApplicationFeature[] features)
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = features.Length > 0 ? ApplicationEdition.Custom : ApplicationEdition.Standard;
            ApplicationInfo.SetCustomFeatures(features);
            var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            mainForm.Show();
            Application.DoEvents();
            // the user takes the pointer of the toolbox
            mainForm.ApplicationProcessor.Execute(ElleRen.Actions.DialogCommandCatalog.Select);
            return mainForm;
        }

        /// <summary>
        /// A class selected by a click is copied; Paste and PasteAsIndependentCopy each add a copy of
        /// it (its own ids, beside the others) to the diagram and a class to the project, and undo
        /// takes the last one away.
        /// </summary>
        [Fact]
        public void TheCopiedClassIsPastedOnTheDiagramAndInTheProjectUndoably()
        {
            using (var mainForm = ShownClassDiagram())
            {
                var vessel = RibbonCommandTest.AddClass(mainForm, "Vessel", new RectangleF(100, 100, 120, 80));
                Mouse(mainForm, "Down", new PointF(150, 140));
                Mouse(mainForm, "Up", new PointF(150, 140));
                Assert.Same(vessel, Diagram(mainForm).Selection.Element);
                var diagram = mainForm.ApplicationProcessor.ContextDiagram;
                int Classes() => mainForm.Project.GetElements(true, true, true).OfType<UmlClass>().Count();

                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Copy.Command);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Paste.Command);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.PasteAsIndependentCopy.Command);

                Assert.Equal(3, diagram.AllElements.OfType<ConcreteUmlClass>().Count(x => x.Name == "Vessel"));
                Assert.Equal(3, Classes());
                // each copy is a new item with its own ids, and none covers another
                var copies = diagram.AllElements.OfType<ConcreteUmlClass>().ToList();
                Assert.Equal(3, copies.Select(x => x.Iid).Distinct().Count());
                Assert.Equal(3, copies.Select(x => x.ModelElement.Uid).Distinct().Count());
                Assert.Equal(3, copies.Select(x => x.ModelElement.CustomID).Distinct().Count());
                Assert.Equal(3, copies.Select(x => x.Bounds).Distinct().Count());
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal(2, diagram.AllElements.OfType<ConcreteUmlClass>().Count());
                Assert.Equal(2, Classes());
            }
        }

        /// <summary>
        /// Find next selects the found class in its diagram; with "open a window with all results"
        /// the results window opens in the main window and lists every match.
        /// </summary>
        [Fact]
        public void FindSelectsTheFoundClassAndItsResultWindowListsEveryMatch()
        {
            using (var mainForm = ShownClassDiagram())
            {
                RibbonCommandTest.AddClass(mainForm, "Boat", new RectangleF(20, 20, 100, 60));
                var vessel = RibbonCommandTest.AddClass(mainForm, "Vessel", new RectangleF(200, 20, 100, 60));
                RibbonCommandTest.AddClass(mainForm, "Large Vessel", new RectangleF(400, 20, 100, 60));
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Find.Command);
                var findForm = mainForm.CurrentFindForm;
                Control Named(string name) => findForm.Controls.Find(name, true).Single();

                Named("findWhatTextBox").Text = "Vessel";
                ((Button)Named("findNextButton")).PerformClick();
                Assert.Same(vessel, Diagram(mainForm).Selection.Element);

                ((CheckBox)Named("openResultWindowCheckBox")).Checked = true;
                ((Button)Named("findNextButton")).PerformClick();
                var results = Assert.Single(mainForm.GetMdiChildren().OfType<ElleRen.Forms.Find.FindResultForm>());
                Assert.Equal(new[] { "Large Vessel", "Vessel" }, results.Results.Select(x => x.FoundElement.Name).OrderBy(x => x));
            }
        }

        /// <summary>
        /// A note dragged with its tool appears where it was drawn; its text typed in place is kept by
        /// the project file.
        /// </summary>
        [Fact]
        public void ANoteDrawnWithItsToolKeepsItsTypedTextInTheProjectFile()
        {
            using (var mainForm = ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.FullEditing))
            {
                Assert.True(mainForm.ChooseToolByKeys(Keys.Shift | Keys.X));
                Mouse(mainForm, "Down", new PointF(100, 200));
                Mouse(mainForm, "Move", new PointF(180, 250));
                Mouse(mainForm, "Move", new PointF(260, 300));
                Mouse(mainForm, "Up", new PointF(260, 300));
                var note = Assert.Single(mainForm.ApplicationProcessor.ContextDiagram.AllElements.OfType<ConcreteUmlComment>());
                Assert.Equal(new RectangleF(100, 200, 160, 100), note.Bounds);

                // the note's text is typed in its editor, which is open; a click beside it ends the editing
                Assert.Equal("Comment", Diagram(mainForm).EditedField?.Name);
                mainForm.GetFocusedControl().Text = "Keep the hull dry";
                Mouse(mainForm, "Down", new PointF(500, 500));
                Mouse(mainForm, "Up", new PointF(500, 500));

                Assert.Equal("Keep the hull dry", ((UmlComment)RibbonCommandTest.Reopened<ConcreteUmlComment>(mainForm).ModelElement).CommentText);
            }
        }

        /// <summary>
        /// Behind FullEditing (a Custom licence carrying it): a second click on the selected class's
        /// name opens the in-place name editor; the typed name, confirmed with Enter, is its name, and
        /// one undo gives the former name back.
        /// </summary>
        [Fact]
        public void TheClassIsRenamedInPlaceWithFullEditing()
        {
            using (var mainForm = ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.FullEditing))
            {
                var vessel = RibbonCommandTest.AddClass(mainForm, "Vessel", new RectangleF(100, 100, 120, 80));
                Mouse(mainForm, "Move", new PointF(160, 150), MouseButtons.None);
                // the class is painted, which lays out its name
                Canvas(mainForm).Refresh();
                var name = Enumerable.Range(0, 80 * 120).Select(i => new PointF(100 + i % 120, 100 + i / 120)).First(p => vessel.GetFieldAt(Point.Round(p))?.IsNameField() == true);
                Mouse(mainForm, "Move", name, MouseButtons.None);
                foreach (var click in new[] { "Down", "Up", "Down", "Up" })
                    Mouse(mainForm, click, name);

                Assert.True(Diagram(mainForm).EditedField?.IsNameField());
                var editor = (TextBox)mainForm.GetFocusedControl();
                editor.Text = "Hull";
                // Enter pressed as a user presses it: its key-down, character and key-up
                DiagramCommandTests.Type(editor, "\r");

                Assert.Null(Diagram(mainForm).EditedField);
                Assert.Equal("Hull", vessel.ModelElement.Name);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal("Vessel", vessel.ModelElement.Name);
            }
        }

        /// <summary>
        /// Behind FullEditing: AddAttribute on the selected class opens the new attribute's editor; the
        /// typed name, confirmed with Enter, names the attribute and leaves the class's name.
        /// </summary>
        [Fact]
        public void AddAttributeOpensTheNewAttributesEditor()
        {
            using (var mainForm = ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.FullEditing))
            {
                var tree = RibbonCommandTest.AddClass(mainForm, "Tree", new RectangleF(100, 100, 120, 80));
                RibbonCommandTest.Select(mainForm, tree);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.AddAttribute.Command);

                var attribute = Assert.Single(tree.ModelElement.Attributes);
                Assert.Same(attribute, Diagram(mainForm).EditedField?.FieldObject);
                var editor = (TextBox)mainForm.GetFocusedControl();
                editor.Text = "variety";
                DiagramCommandTests.Type(editor, "\r");
                Assert.Equal("variety", attribute.Name);
                Assert.Equal("Tree", tree.ModelElement.Name);
            }
        }

        /// <summary>
        /// Behind FullEditing: a click on a class's attribute selects it, and F2 edits that attribute
        /// in place (not the class's name).
        /// </summary>
        [Fact]
        public void AClickedAttributeIsEditedByF2()
        {
            using (var mainForm = ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.FullEditing))
            {
                var ferry = RibbonCommandTest.AddClass(mainForm, "Ferry", new RectangleF(100, 100, 160, 100));
                RibbonCommandTest.Select(mainForm, ferry);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.AddAttribute.Command);
                DiagramCommandTests.Type(mainForm.GetFocusedControl(), "capacity\r");
                Mouse(mainForm, "Down", new PointF(400, 400));
                Mouse(mainForm, "Up", new PointF(400, 400));
                Canvas(mainForm).Refresh();
                var capacity = ferry.Fields.Single(x => x.Field == ferry.ModelElement.Attributes.Single()).Bounds;
                var at = new PointF(capacity.X + 10, capacity.Y + capacity.Height / 2);
                Mouse(mainForm, "Move", at, MouseButtons.None);
                Mouse(mainForm, "Down", at);
                Mouse(mainForm, "Up", at);
                Assert.Same(ferry.ModelElement.Attributes.Single(), Diagram(mainForm).Selection.ConcreteFields.Single().Field);

                // F2's key-down as the keyboard sends it to the canvas
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Canvas(mainForm), new object[] { Message.Create(Canvas(mainForm).Handle, 0x100, (IntPtr)Keys.F2, IntPtr.Zero) });
                Assert.Same(ferry.ModelElement.Attributes.Single(), Diagram(mainForm).EditedField?.FieldObject);
                var editor = mainForm.GetFocusedControl();
                editor.Text = "berths";
                DiagramCommandTests.Type(editor, "\r");
                Assert.Equal("berths", ferry.ModelElement.Attributes.Single().Name);
                Assert.Equal("Ferry", ferry.ModelElement.Name);
            }
        }

        /// <summary>
        /// Undo and Redo on the ribbon, while the text of a new document has the focus, undo and redo
        /// the typing in that text, and leave the project's commands (the document's adding) alone.
        /// </summary>
        [Fact]
        public void UndoWhileADocumentsTextIsEditedUndoesTheTyping()
        {
            using (var mainForm = ShownClassDiagram())
            {
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.AddDocument.Command);
                var box = MainWindowTests.All(mainForm).OfType<GarreTix.Controls.FormattedTextBox.FormattedTextBox>().Single(x => x.Visible);
                box.Focus();
                Application.DoEvents();
                DiagramCommandTests.Type(box, "hull");
                Assert.Equal("hull", box.Text);

                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal("hul", box.Text);
                Assert.Single(mainForm.Project.Documents);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Redo.Command);
                Assert.Equal("hull", box.Text);
            }
        }

        /// <summary>
        /// Behind FullEditing: the class dragged by mouse moves by the drag, and undo puts it back.
        /// </summary>
        [Fact]
        public void TheClassIsMovedByMouseWithFullEditing()
        {
            using (var mainForm = ShownClassDiagram(ApplicationFeature.UmlDiagrams, ApplicationFeature.FullEditing))
            {
                var vessel = RibbonCommandTest.AddClass(mainForm, "Vessel", new RectangleF(100, 100, 120, 80));
                Mouse(mainForm, "Move", new PointF(160, 150), MouseButtons.None);
                Mouse(mainForm, "Down", new PointF(160, 150));
                Mouse(mainForm, "Move", new PointF(200, 200));
                Mouse(mainForm, "Move", new PointF(260, 250));
                Mouse(mainForm, "Up", new PointF(260, 250));

                Assert.Equal(new RectangleF(200, 200, 120, 80), vessel.Bounds);
                mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
                Assert.Equal(new RectangleF(100, 100, 120, 80), vessel.Bounds);
            }
        }

        /// <summary>The key pressed in the diagram's canvas, as the message loop hands it on; true when something took it.</summary>
        static bool CommandKey(MainForm mainForm, Keys keys)
        {
            var msg = Message.Create(Canvas(mainForm).Handle, 0x100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
            return (bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Canvas(mainForm), new object[] { msg, keys });
        }

        /// <summary>
        /// Ctrl+Z and Ctrl+Y, given to Undo and Redo in the user's shortcut keys, pressed in the
        /// diagram take the new class away and bring it back (the ribbon ran its items' keys only
        /// while it had the focus itself).
        /// </summary>
        [Fact]
        public void UndoAndRedoKeysGivenByTheUserWorkInTheDiagram()
        {
            MainWindowTests.StartBehindTheChecks();
            ElleRen.Actions.ShortcutKeysManager.Default.Add(UIActionCatalog.Undo, Keys.Control | Keys.Z);
            ElleRen.Actions.ShortcutKeysManager.Default.Add(UIActionCatalog.Redo, Keys.Control | Keys.Y);
            try
            {
                using (var mainForm = ShownClassDiagram(ApplicationFeature.UmlDiagrams))
                {
                    var vessel = RibbonCommandTest.AddClass(mainForm, "Vessel", new RectangleF(100, 100, 120, 80));
                    Assert.True(CommandKey(mainForm, Keys.Control | Keys.Z));
                    Assert.DoesNotContain(vessel, Diagram(mainForm).Diagram.AllElements);
                    Assert.True(CommandKey(mainForm, Keys.Control | Keys.Y));
                    Assert.Contains(vessel, Diagram(mainForm).Diagram.AllElements);
                }
            }
            finally
            {
                ElleRen.Actions.ShortcutKeysManager.Default.ClearShortcutKeysFor(UIActionCatalog.Undo);
                ElleRen.Actions.ShortcutKeysManager.Default.ClearShortcutKeysFor(UIActionCatalog.Redo);
                ElleRen.Actions.ShortcutKeysManager.Default.Reload();
            }
        }
    }
}
