/*
 * Tests that open the program's element windows (use cases, requirements, custom diagram creator,
 * FMEA, user stories, table editor, diagrams grid) and check their grids' cells and that edits
 * made there reach the model, often undoably. Most tests call StartBehindTheChecks, set the
 * edition to Custom with a single feature, and only then build the MainForm, create a project and
 * open the window under test. The helpers work the grid the way the user would: Grid finds it,
 * Type edits one cell through the grid's own editor, TypeKeys sends raw key messages to whatever
 * has the focus, and Press clicks a toolbar item held in a private field.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.CustomDiagramCreation;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.DiagramItems.Fmea;
using ElleRen.Core.DiagramItems.Stereotypes;
using ElleRen.Core.DiagramItems.UserStories;
using ElleRen.Dialogs.Properties;
using ElleRen.Forms;
using ElleRen.Forms.ElementGrids;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.RibbonDefinition;
using GarreTix.Controls.FastGrid;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The grids of the program's element windows: values under their headers, edits reaching the model.
    /// </summary>
    public class ElementGridTests
    {
        /// <summary>
        /// Takes the first FastGrid in the order MainWindowTests.All yields them; First throws when
        /// the window holds none.
        /// </summary>
        internal static FastGrid Grid(Control form) =>
            MainWindowTests.All(form).OfType<FastGrid>().First();

        /// <summary>The typed text confirmed in the cell, through the grid's own editor.</summary>
        internal static void Type(FastGrid grid, int row, int column, string text)
        {
            grid.SetCurrentCell(row, column, false);
            // BeginEditing and ConfirmEditing are both asserted, so a refused edit fails here and
            // not later at the model check.
            Assert.True(grid.BeginEditing(EditSource.Called));
            grid.EditedText = text;
            Assert.True(grid.ConfirmEditing(ConfirmEditingReason.Enter));
        }

        /// <summary>The text typed as the keyboard sends it, each key to the control that has the focus ("\r" is Enter).</summary>
        internal static void TypeKeys(Control window, string text)
        {
            // WndProc is protected on Control, so it is reached by reflection; invoking it hands a
            // message to the control as if the message loop had dispatched it.
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char typed in text)
            {
                // The focused control is looked up again for each character, because an Enter may
                // move the focus; Last throws if nothing in the window has it.
                var focused = MainWindowTests.All(window).Last(c => c.Focused);
                // 0x100 is WM_KEYDOWN and 0x102 is WM_CHAR. Only Enter gets a real key code; other
                // characters send Keys.None as key-down, then their character. For example, "12\r"
                // sends down(None), char '1', down(None), char '2', down(Enter).
                wndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, 0x100, (IntPtr)(typed == '\r' ? Keys.Enter : Keys.None), IntPtr.Zero) });
                if (typed != '\r')
                    wndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, 0x102, (IntPtr)typed, IntPtr.Zero) });
                // Lets posted work, such as a cell commit after Enter, run before the next key is
                // sent.
                Application.DoEvents();
            }
        }

        /// <summary>A click on the toolbar button that the window's field holds.</summary>
        internal static void Press(Control window, string field)
        {
            // GetField returns null for an unknown name, so a wrong field name fails here with a
            // NullReferenceException.
            var button = (Item)window.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
            // OnClick is protected on Item; it is invoked directly with event args whose first
            // argument is null.
            typeof(Item).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { new ItemEventArgs(null, button) });
        }

        [Fact]
        public void UseCasesGridShowsTheUseCaseUnderItsHeadersAndARenameReachesItUndoably()
        {
            MainWindowTests.StartBehindTheChecks();
            // The edition and features are set before the MainForm is constructed.
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.UseCases });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlUseCaseDiagram.Command);
            var useCase = new UmlUseCase(mainForm.Project, "Moor the barge");
            RibbonCommandTest.Place(mainForm, new ConcreteUmlUseCase(useCase) { Bounds = new RectangleF(50, 50, 120, 60) });

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UseCases.Command);
            var form = mainForm.GetMdiChildren().OfType<UseCasesForm>().Single();
            var grid = Grid(form);

            // Row 0 is the fixed header, so the one use case sits in row 1 and the count is 2.
            var header = grid.Data.Rows[0];
            Assert.True(header.IsFixed());
            var name = grid.Data.Columns.Single(c => c.Name == "Name");
            Assert.Equal(2, grid.Data.Rows.Count);
            Assert.Equal("Moor the barge", grid.Data.GetCell(name, 1).Value);
            // The "Item" column holds the model object itself, not text.
            Assert.Same(useCase, grid.Data.GetCell("Item", 1).Value);

            Type(grid, 1, name.Index, "Tie up the barge");
            Assert.Equal("Tie up the barge", useCase.Name);
            // Project.Undo is called directly rather than through the ribbon's Undo command.
            mainForm.Project.Undo();
            Assert.Equal("Moor the barge", useCase.Name);
        }
    
        [Fact]
        public void RequirementsGridListsThePlacedRequirementAndTheOneItsAddMakes()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.Requirements });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var hive = new ConcreteUmlClass(new UmlClass(mainForm.Project, "Hive count")) { Bounds = new RectangleF(40, 40, 120, 60) };
            // The requirement is a stereotype on a class, and the grid reads its id and text from
            // it.
            hive.AddStereotype(new RequirementStereotype { RequirementId = "BF-1", Text = "Every hive is counted weekly" });
            RibbonCommandTest.Place(mainForm, hive);

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.SysMLRequirements.Command);
            var form = mainForm.GetMdiChildren().OfType<RequirementsForm>().Single();
            // A WinForms timer ticks on the UI thread, so while the add button's properties dialog
            // runs its message loop, each 200 ms tick closes the first open ItemPropertiesForm, as
            // the user would.
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<ItemPropertiesForm>().FirstOrDefault()?.Close();
            timer.Start();
            Press(form, "addRequirementButton");
            timer.Stop();

            var grid = Grid(form);
            // Three rows: the header, the placed requirement and the one the add button made.
            Assert.Equal(3, grid.Data.Rows.Count);
            // The row is found by its Tag, the model element, rather than by its position.
            var row = grid.Data.Rows.Single(r => r.Tag == hive.ModelElement).Index;
            Assert.Equal("Hive count", grid.Data.GetCell("Name", row).Value);
            Assert.Equal("BF-1", grid.Data.GetCell("RequirementID", row).Value);
            Assert.Equal("Every hive is counted weekly", grid.Data.GetCell("Text", row).Value);
        }

        [Fact]
        public void CustomDiagramCreatorOpensWithTheHeaderRowAloneInItsNestingGrid()
        {
            // No edition is set and the form is never shown; the creator form is built directly.
            MainWindowTests.StartBehindTheChecks();
            using var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);

            using var creator = new CustomDiagramCreatorForm(mainForm, mainForm.Project);
            // nestingGrid is private, so it is read by reflection.
            var nesting = (FastGrid)creator.GetType().GetField("nestingGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(creator);

            // With no containers defined yet, the only row is the fixed header.
            Assert.True(Assert.Single(nesting.Data.Rows).IsFixed());
            Assert.Equal("Containers \\ Nested", nesting.Data.Columns[0].Header);
        }

        [Fact]
        public void FmeaDiagramOpensInItsEditorWhereANewFailureModeIsNamed()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.SoftwareAssurance, ApplicationFeature.FullEditing });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.FmeaDiagram.Command);
            var form = mainForm.GetMdiChildren().OfType<FmeaEditorForm>().Single();
            var grid = Grid(form);

            // The new button is a field of the grid's parent, not of the FMEA editor form.
            Press(grid.Parent, "newToolStripButton");
            // Any edit open in the grid is cancelled, so Type's asserted BeginEditing starts from
            // a grid with no edit open.
            grid.CancelEditing();
            var failureMode = Assert.Single(((ElleRen.Core.Diagrams.Other.FmeaDiagram)form.Diagram).FailureModes);
            var name = grid.Data.Columns.Single(c => c.Name == "NameColumn");
            // Row 1 is the first row under the header, where the new failure mode is shown.
            Type(grid, 1, name.Index, "Mooring line snaps");

            Assert.Equal("Mooring line snaps", failureMode.Name);
            Assert.Equal("Mooring line snaps", grid.Data.GetCell(name, 1).Value);
        }
    
        [Fact]
        public void UserStoryAddedInItsWindowTakesANewCustomIdAndShowsInTheGrid()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.UserStories });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UserStories.Command);
            var form = mainForm.GetMdiChildren().OfType<UserStoriesForm>().Single();

            // the user closes the story's properties dialog
            using var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) => Application.OpenForms.OfType<ItemPropertiesForm>().FirstOrDefault()?.Close();
            timer.Start();
            Press(form, "addUserStoryButton");
            timer.Stop();

            var story = Assert.Single(mainForm.Project.GetElements(true, true, true).OfType<UserStory>());
            // Adding the story gives it a non-empty CustomID, which the grid shows in its "CID"
            // column.
            Assert.False(string.IsNullOrEmpty(story.CustomID));
            var grid = Grid(form);
            Assert.Equal(story.CustomID, grid.Data.GetCell("CID", 1).Value);
            Assert.Equal(story.Name, grid.Data.GetCell("Name", 1).Value);
        }
    
        [Fact]
        public void TableEditorComputesAFormulaTypedIntoItsCellsAndTheProjectKeepsIt()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.SoftwareEstimation });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.CalculationDiagram.Command);
            var table = new CdTable(mainForm.Project, "Pier costs");
            // The table is placed selected, so ShowTableEditor opens on it.
            RibbonCommandTest.PlaceSelected(mainForm, new ConcreteCdTable(table) { Bounds = new RectangleF(40, 40, 200, 120) });

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.ShowTableEditor.Command);
            var grid = Grid(mainForm.GetMdiChildren().OfType<TableEditorForm>().Single());
            // typed from A1 on, Enter moving down
            grid.SetCurrentCell(1, 1, false);
            Application.DoEvents();
            // Focus goes to the grid so that TypeKeys, which looks up the focused control, sends
            // its keys to the grid.
            grid.Focus();
            // Fills A1 = 12 and A2 = 30, then A3 = A1+A2*2; multiplication binds first, so A3 is
            // 12 + 30*2 = 72.
            TypeKeys(mainForm, "12\r30\r=A1+A2*2\r");

            // The model cell keeps the formula text, not the computed value.
            Assert.Equal("=A1+A2*2", table.GetCell(new CdTableKey(0, 2)).Data);
            // GetCell takes column then row: column 1, row 3 is A3, shown as its computed value.
            Assert.Equal("72", grid.Data.GetCell(1, 3).Value?.ToString());
            // Changing A1 to 20 recomputes A3 as 20 + 30*2 = 80.
            Type(grid, 1, 1, "20");
            Assert.Equal("80", grid.Data.GetCell(1, 3).Value?.ToString());

            // A save-and-reopen round trip confirms that the formula, not only its value, is
            // written to the project file.
            var kept = RibbonCommandTest.SavedAndOpened(mainForm.Project).AllElements.Select(x => x.ModelElement).OfType<CdTable>().Single();
            Assert.Equal("=A1+A2*2", kept.GetCell(new CdTableKey(0, 2)).Data);
        }
    
        [Fact]
        public void TickingADiagramInTheDiagramsGridPutsTheElementOnItUndoably()
        {
            MainWindowTests.StartBehindTheChecks();
            ApplicationInfo.Edition = ApplicationEdition.Custom;
            ApplicationInfo.SetCustomFeatures(new[] { ApplicationFeature.ElementGrid });
            using var mainForm = new MainForm();
            mainForm.Show();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var bollard = RibbonCommandTest.AddClass(mainForm, "Bollard", new RectangleF(40, 40, 100, 60)).ModelElement;
            // A second class diagram becomes the context diagram; Bollard was placed only on the
            // first one.
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            var craneCosts = mainForm.ApplicationProcessor.ContextDiagram;

            mainForm.ApplicationProcessor.Execute(UIActionCatalog.DiagramsGrid.Command);
            var grid = Grid(mainForm.GetMdiChildren().OfType<ElementDiagramGridForm>().Single());
            var row = grid.Data.Rows.Single(r => r.Tag == bollard);
            // Each diagram has a column named by its Uid; each element has a row tagged with its
            // model element.
            var column = grid.Data.Columns.Single(c => c.Name == craneCosts.Uid);
            // Unticked, because Bollard is not yet on the second diagram.
            Assert.Equal(false, grid.Data.GetCell(column, row.Index).Value);

            grid.SetCurrentCell(row.Index, column.Index, false);
            // For this check cell, beginning the edit is what ticks it; the element is on the
            // diagram without any confirm.
            grid.BeginEditing(EditSource.Called);
            Assert.Contains(craneCosts.AllElements, x => x.ModelElement == bollard);
            // One undo takes the element back off the diagram.
            mainForm.Project.Undo();
            Assert.DoesNotContain(craneCosts.AllElements, x => x.ModelElement == bollard);
        }
    }
}
