/*
 * Drives the main form through ribbon actions, toolbars and private members to check the windows
 * that cover the whole project, then reads back either those windows' controls or the project
 * model. Every test starts from RibbonCommandTest.NewClassDiagram and changes the project by
 * commands or through the window's own controls. A modal dialog blocks the action that opens it,
 * so a test that expects one starts a WinForms timer first. On each tick the timer looks for the
 * dialog among the open forms, stops, and fills or answers it, after which the blocked call
 * returns. Two tests save the project to a temporary file, load it again and delete the file, so
 * only what the file keeps is checked. Private fields and methods are reached by reflection by
 * name, so renaming any of them breaks these tests.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Renaming;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Forms;
using ElleRen.Forms.Brainstorming;
using ElleRen.Forms.FieldBrowser;
using ElleRen.Forms.Reports;
using ElleRen.Core.Projecting.Reports;
using GarreTix.Controls.EnhancedList;
using System.Reflection;
using ElleRen.RibbonDefinition;
using ElleRen.Controls.FormattedTextEditor;
using ElleRen.Controls.ReferencePicker;
using ElleRen.Dialogs.Pickers;
using GarreTix.Common.TextRendering;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.MultiChoiceBoxControl;
using ElleRen.Controls.SpecialComboBoxes;
using ElleRen.Core.MetaModel;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The windows that show the whole project: the field browser, tracked changes, brainstorming and reports.
    /// </summary>
    public class ProjectWindowTests
    {
        /// <summary>
        /// The field browser lists every attribute and operation of the project's classes.
        /// </summary>
        [Fact]
        public void FieldBrowserListsTheAttributesAndOperationsOfTheClasses()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            // AddClass returns the diagram item, and its ModelElement is the class itself. The
            // fields are added on that class before the browser opens.
            var keeper = RibbonCommandTest.AddClass(mainForm, "Keeper", new RectangleF(10, 10, 120, 80)).ModelElement;
            keeper.AddAttribute(new AttributeField("shift"));
            keeper.AddOperation(new OperationField("lightLamp"));

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.FieldBrowser.Command);

            var grid = DialogTests.All(mainForm.GetMdiChildren().OfType<FieldBrowserForm>().Single()).OfType<FieldBrowserGrid>().Single();
            // Every cell of every row and column is flattened into one list, so the checks don't
            // depend on which column holds the field names. A missing cell gives null through
            // ?.Value instead of throwing.
            var values = grid.Data.Rows.SelectMany(r => grid.Data.Columns.Select(c => grid.Data.GetCell(c.Name, r.Index)?.Value)).ToList();
            Assert.Contains("shift", values);
            Assert.Contains("lightLamp", values);
        }

        /// <summary>
        /// While changes are tracked, a renamed class shows its old and new name, and a class drawn since is
        /// added: rejecting it takes it out of the project.
        /// </summary>
        [Fact]
        public void TrackedChangesShowARenameAndRejectingAnAddedClassRemovesIt()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var keeper = RibbonCommandTest.AddClass(mainForm, "Keeper", new RectangleF(10, 10, 120, 80));
            // Tracking is switched on before the rename and before the second class is drawn. The
            // tracked state is compared against the project as it stood at this point.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.TrackChanges.Command);
            // The rename runs as a project command after tracking starts, so "Keeper" becomes the
            // previous state the change is reported against.
            mainForm.Project.Execute(new RenameCommand(keeper.ModelElement, "Warden"));
            var lens = RibbonCommandTest.AddClass(mainForm, "FresnelLens", new RectangleF(200, 10, 120, 80));
            // The lens is created only after tracking began, so it counts as Added rather than
            // Changed.
            Assert.Equal(ChangeTrackingState.Added, lens.ModelElement.ChangeTrackingState);

            // ShowChanges is run with the keeper selected. The test expects exactly one root: the
            // class under its new name with its state, with a child per differing property.
            RibbonCommandTest.Select(mainForm, keeper);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ShowChanges.Command);
            var tree = DialogTests.All(mainForm.GetMdiChildren().OfType<ChangesForm>().Single()).OfType<TreeView>().Single();
            var root = tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Warden (Changed)", root.Text);
            Assert.Contains(root.Nodes.Cast<TreeNode>(), x => x.Text == "Name: Keeper -> Warden (Different)");

            // RejectChanges works on the selection, here the lens. Rejecting an Added element has
            // to remove both the model class and its diagram item, so both are checked.
            RibbonCommandTest.Select(mainForm, lens);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.RejectChanges.Command);
            Assert.DoesNotContain(lens.ModelElement, mainForm.Project.AllModelElements);
            Assert.DoesNotContain(lens, mainForm.ApplicationProcessor.ContextDiagram.AllElements);
        }

        /// <summary>
        /// While changes are tracked, a renamed diagram and a renamed folder show their old and new name.
        /// </summary>
        [Fact]
        public void TrackedChangesShowARenamedDiagramAndFolder()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            var folder = mainForm.Project.Folders.First();
            // The default names given by NewClassDiagram are captured before the renames, because
            // the expected "old -> new" texts are built from them.
            string diagramName = diagram.Name, folderName = folder.Name;
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.TrackChanges.Command);
            mainForm.Project.Execute(new RenameProjectItemCommand(diagram, "Lamp room"));
            mainForm.Project.Execute(new RenameProjectItemCommand(folder, "Lighthouse"));

            // No selection is made, and the tree is expected to hold a single root, the renamed
            // diagram.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ShowChanges.Command);
            var tree = DialogTests.All(mainForm.GetMdiChildren().OfType<ChangesForm>().Single()).OfType<TreeView>().Single();
            var root = tree.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Lamp room (Changed)", root.Text);
            Assert.Equal("Name: " + diagramName + " -> Lamp room (Different)", root.Nodes.Cast<TreeNode>().Single().Text);
            // The folder is checked through its own comparer rather than the tree. Assert.Single
            // requires the name to be its only differing detail: OtherContent holds the old value
            // and Content the new one.
            var detail = Assert.Single(folder.GetComparerWithPreviousState().Compare().Details);
            Assert.Equal(folderName + " -> Lighthouse", detail.OtherContent + " -> " + detail.Content);
        }

        /// <summary>
        /// A thought marked in brainstorming's text is added, put on an existing diagram picked in its dialog and,
        /// confirmed, taken into the project as a class on that diagram.
        /// </summary>
        [Fact]
        public void BrainstormedThoughtIsPutOnADiagramAndTakenIntoTheProject()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var diagram = mainForm.ApplicationProcessor.ContextDiagram;
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Brainstorming.Command);
            var form = mainForm.GetMdiChildren().OfType<BrainstormingForm>().Single();
            var controls = DialogTests.All(form).ToList();
            // Finds the first toolbar that defines an item of that name and raises the item's
            // click the way the toolbar would, without mouse input.
            void Click(string name)
            {
                var toolbar = controls.OfType<BetterToolbar>().First(x => x.ToolbarDefinition.Items.Any(i => i.Name == name));
                toolbar.ItemClicked(toolbar.ToolbarDefinition.Items.First(i => i.Name == name));
            }

            var types = controls.OfType<ElementTypeComboBox>().Single();
            // The element type is chosen before AddElement, so the marked text becomes a UmlClass
            // thought.
            types.SelectedItem = types.Items.OfType<ElementType>().Single(x => x.Type == typeof(UmlClass));
            var editor = controls.OfType<FormattedTextEditor>().Single();
            // The whole word is marked, because AddElement takes the marked text as the new item's
            // name.
            editor.FormattedText = new FormattedText("Lighthouse");
            editor.SelectionStart = 0;
            editor.SelectionLength = "Lighthouse".Length;
            Click("AddElement");
            var thought = controls.OfType<MultiChoiceListBox>().Single();
            Assert.Equal("Lighthouse", Assert.Single(form.Session.Items).Name);

            // AddExistingDiagram opens the diagram picker modally, so the timer must be started
            // before the click. It picks the test's diagram in the picker's tree and presses OK.
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var picker = Application.OpenForms.OfType<DiagramPickerForm>().FirstOrDefault();
                if (picker == null) return;
                timer.Stop();
                DialogTests.All(picker).OfType<ProjectTreeControl>().Single().SelectedElement = diagram;
                DialogTests.All(picker).OfType<Button>().Single(x => x.Name == "okButton").PerformClick();
            };
            timer.Start();
            Click("AddExistingDiagram");
            var tree = controls.OfType<FastTree>().Single();
            // the diagram's row, clicked just below the tree's toolbar
            tree.SelectedNode = tree.GetNodeAt(new Point(10, tree.Controls.OfType<BetterToolbar>().Single().Bottom + 1));
            // Selecting over the list's whole client area marks every thought (here the single
            // one) for MoveToDiagram.
            thought.SelectItems(thought.ClientRectangle);
            Click("MoveToDiagram");
            Click("Confirm");

            var lighthouse = mainForm.Project.AllModelElements.Single(x => x.Name == "Lighthouse");
            // A non-empty size shows that the class was placed on the diagram with bounds, not
            // merely added to the model.
            Assert.False(diagram.AllElements.Single(x => x.ModelElement == lighthouse).Bounds.Size.IsEmpty);
        }

        /// <summary>
        /// A brainstorming session included in the project (its name typed in the prompt) is kept by the project
        /// file: the project opened again lists it in its tree, and opened from there it shows its text.
        /// </summary>
        [Fact]
        public void IncludedBrainstormingSessionIsKeptAndOpensAgainWithItsText()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Brainstorming.Command);
            var form = mainForm.GetMdiChildren().OfType<BrainstormingForm>().Single();
            DialogTests.All(form).OfType<FormattedTextEditor>().Single().FormattedText = new FormattedText("Ferries leave at dawn");
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // IncludeInProject prompts for the session's name in an input dialog. The tick types
            // "Ferry Line" there and presses the OK button.
            timer.Tick += (s, e) =>
            {
                var input = Application.OpenForms.OfType<GarreTix.Controls.CommonDialogs.InputForm>().FirstOrDefault();
                if (input == null) return;
                timer.Stop();
                DialogTests.All(input).OfType<TextBox>().Single().Text = "Ferry Line";
                DialogTests.All(input).OfType<Button>().Single(x => x.DialogResult == DialogResult.OK).PerformClick();
            };
            timer.Start();
            var toolbar = DialogTests.All(form).OfType<BetterToolbar>().First(x => x.ToolbarDefinition.Items.Any(i => i.Name == "IncludeInProject"));
            toolbar.ItemClicked(toolbar.ToolbarDefinition.Items.First(i => i.Name == "IncludeInProject"));
            // The form is closed before saving, so the project file is written without the session
            // window open.
            form.Close();
            // The GUID keeps the temporary path unique per run. The file is deleted right after
            // loading, so what follows can only come from the loaded project.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ferry-" + System.Guid.NewGuid() + ".simp");
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(path);
            mainForm.SetProject(ProjectHelper.LoadProject(path, false, false, false, addToHistory: false));
            System.IO.File.Delete(path);

            // The project tree is reached through the main form's private sidebar field and the
            // sidebar's private tree field.
            var sidebar = typeof(MainForm).GetField("projectTreeSidebar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mainForm);
            var tree = (FastTree)sidebar.GetType().GetField("projectTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sidebar);
            // Exactly one node may be tagged with a session, and its text must be the name typed
            // in the prompt.
            var node = Assert.Single(tree.GetAllNodes(), x => x.Tag is ElleRen.Core.Projecting.Brainstorming.BrainstormingSession);
            Assert.Equal("Ferry Line", node.Tag.ToString());
            // The sidebar's own navigation is invoked with the session, as a click in the tree
            // would, so the reopened window is the one it creates.
            sidebar.GetType().GetMethod("NavigateToItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sidebar, new object[] { node.Tag, true });
            var reopened = mainForm.GetMdiChildren().OfType<BrainstormingForm>().Single();
            Assert.Equal("Ferries leave at dawn", DialogTests.All(reopened).OfType<FormattedTextEditor>().Single().FormattedText.Text);
        }

        /// <summary>
        /// A version made in the version manager, its name and description typed in its grid, is kept by the
        /// project file: the project opened again lists it in the version manager.
        /// </summary>
        [Fact]
        public void VersionMadeInTheVersionManagerIsKeptByTheProjectFile()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ModelVersionManager.Command);
            var form = mainForm.GetMdiChildren().OfType<VersionManagerForm>().Single();
            var toolbar = DialogTests.All(form).OfType<BetterToolbar>().Single();
            // Add creates the new version's row in the manager's grid.
            toolbar.ItemClicked(toolbar.ToolbarDefinition.Items.First(i => i.Name == "Add"));
            var grid = DialogTests.All(form).OfType<FastGrid>().Single();
            // Column 0 takes the name and column 1 the description. Row 1 is used both when typing
            // here and when reading back after the reload.
            foreach (var (column, text) in new[] { (0, "Harbour"), (1, "The new pier") })
            {
                // Each cell is edited the way a user would do it: make it current, start editing,
                // set the text, and confirm with Enter.
                grid.SetCurrentCell(1, column, false);
                grid.BeginEditing(EditSource.Called);
                grid.EditedText = text;
                grid.ConfirmEditing(ConfirmEditingReason.Enter);
            }
            form.Close();
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "harbour-" + System.Guid.NewGuid() + ".simp");
            new ElleRen.Core.ProjectXml.SimXmlWriter(mainForm.Project, ElleRen.Core.ProjectXml.ImageSaveType.EmbedImage).Save(path);
            mainForm.SetProject(ProjectHelper.LoadProject(path, false, false, false, addToHistory: false));
            System.IO.File.Delete(path);

            // The manager is opened again on the loaded project, and its grid must show the typed
            // values in the same cells.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ModelVersionManager.Command);
            var reopened = DialogTests.All(mainForm.GetMdiChildren().OfType<VersionManagerForm>().Single()).OfType<FastGrid>().Single();
            Assert.Equal(new object[] { "Harbour", "The new pier" }, new[] { reopened.Data.GetCell(0, 1)?.Value, reopened.Data.GetCell(1, 1)?.Value });
        }

        /// <summary>
        /// A brainstorming session dragged in the project tree onto another folder moves into it; undo puts it back.
        /// </summary>
        [Fact]
        public void BrainstormingSessionDraggedOntoAnotherFolderMovesThere()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var project = mainForm.Project;
            var (harbour, archive) = (new ElleRen.Core.Projecting.Folder(project) { Name = "Harbour" }, new ElleRen.Core.Projecting.Folder(project) { Name = "Archive" });
            project.AddFolder(harbour);
            project.AddFolder(archive);
            var session = new ElleRen.Core.Projecting.Brainstorming.BrainstormingSession(project) { Name = "Ferry Line" };
            // The session starts in Harbour, added by command so that the later move has an
            // undoable history behind it.
            project.Execute(new ElleRen.Core.Commands.AddBrainstormingSessionCommand(harbour, session));
            var sidebar = typeof(MainForm).GetField("projectTreeSidebar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mainForm);
            // The sidebar's private move-or-copy method is called as a drop would call it: the
            // wrapped session (its flag false), the target folder, and the Inside position.
            sidebar.GetType().GetMethod("MoveOrCopyItemsInProjectTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(sidebar, new object[] {
                new List<ElleRen.Core.Projecting.ProjectItemWrapper> { new ElleRen.Core.Projecting.ProjectItemWrapper(session, false) }, archive, CursorNodePosition.Inside });
            Assert.Equal(new[] { session }, archive.BrainstormingSessions);
            Assert.Empty(harbour.BrainstormingSessions);
            Assert.Same(archive, session.GetParent());
            // A single Undo must reverse the whole move, returning the session to Harbour and
            // leaving Archive empty.
            project.Undo();
            Assert.Equal(new[] { session }, harbour.BrainstormingSessions);
            Assert.Empty(archive.BrainstormingSessions);
        }

        /// <summary>
        /// A mapping definition selected in the project tree and deleted by the Delete key, its prompt answered Yes,
        /// leaves its folder; Undo puts it back, and the tree lists it again.
        /// </summary>
        [Fact]
        public void MappingDefinitionDeletedInTheProjectTreeLeavesItsFolderUndoably()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            mainForm.Show();
            var project = mainForm.Project;
            var folder = mainForm.ApplicationProcessor.ContextDiagram.Folder;
            var mapping = new ElleRen.Core.Projecting.Mapping.MappingDefinition(project, "Ferry routes");
            project.Execute(new ElleRen.Core.Commands.AddMappingDefinitionCommand(folder, mapping));
            // The tree is refreshed so that a node for the newly added mapping exists to be
            // selected.
            mainForm.RefreshProjectTree();
            var sidebar = typeof(MainForm).GetField("projectTreeSidebar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mainForm);
            var tree = (FastTree)sidebar.GetType().GetField("projectTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sidebar);
            tree.SelectNode(tree.GetAllNodes().Single(x => x.Tag == mapping), false);
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // Each tick answers every modal form with Yes, which covers the delete confirmation.
            // The timer keeps running until it is disposed at the end of the test.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList().ForEach(x => x.DialogResult = DialogResult.Yes);
            timer.Start();
            // Delete as the message loop hands the key to the tree
            var key = Message.Create(tree.Handle, 0x100, (System.IntPtr)Keys.Delete, System.IntPtr.Zero);
            Assert.True(tree.PreProcessMessage(ref key));

            Assert.DoesNotContain(mapping, folder.MappingDefinitions);
            Assert.DoesNotContain(tree.GetAllNodes(), x => x.Tag == mapping);
            // Undo runs through the ribbon action. The tree must list the mapping again
            // afterwards, not only the folder.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.Undo.Command);
            Assert.Contains(mapping, folder.MappingDefinitions);
            Assert.Contains(tree.GetAllNodes(), x => x.Tag == mapping);
        }

        /// <summary>
        /// A duplicated project report and a duplicated global report are listed at once.
        /// </summary>
        [Fact]
        public void DuplicatedReportsAreListedAtOnce()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            mainForm.Project.Reports.Add(new Report("Lights") { Query = "Project.AllModelElements" });
            // The global report is saved under the name Keepers. The list is expected to show it
            // with a "(Global Report)" suffix beside the project report.
            GlobalReports.Save(new Report("Keepers") { Query = "Project.AllFields" }, "Keepers");
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ReportManager.Command);

            var form = mainForm.GetMdiChildren().OfType<ReportManagerForm>().Single();
            var list = DialogTests.All(form).OfType<EnhancedListBox>().Single();
            // The duplicate button's private click handler is called directly, with a null sender,
            // on each selected report in turn.
            var duplicate = typeof(ReportManagerForm).GetMethod("duplicateReportButton_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (string name in new[] { "Lights (Project Report)", "Keepers (Global Report)" })
            {
                list.SelectedListItem = list.Items.OfType<ReportListBoxItem>().Single(x => x.Name == name);
                duplicate.Invoke(form, new object[] { null, System.EventArgs.Empty });
            }
            // The project copy keeps the name "Lights", so the list shows that name twice, while
            // the global copy gets the "_Copy" suffix.
            Assert.Equal(2, mainForm.Project.Reports.Count);
            Assert.Contains(list.Items.OfType<ReportListBoxItem>(), x => x.Name == "Keepers_Copy (Global Report)");
            Assert.Equal(2, list.Items.OfType<ReportListBoxItem>().Count(x => x.Name == "Lights (Project Report)"));
        }
    }
}
