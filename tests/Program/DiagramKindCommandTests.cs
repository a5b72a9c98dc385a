/*
 * Runs ribbon entries for particular diagram kinds, plus the diagram-wide part switches, through
 * the main window's command processor and checks the selected element. Each ribbon test places an
 * element on a new class diagram with the `RibbonCommandTest` helpers, usually selected. It runs
 * the entry's command and often checks the same value on the element of that type that `Reopened`
 * returns, which the test names call the project file's copy. Undo is then checked to restore the
 * earlier value, or to take back only the last command. The last two tests set roadmap values
 * through property commands instead of the ribbon. They also build a Gantt chart from tasks and
 * check row and bar positions, the dependency's points and pixels of the exported image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.GanttChart;
using ElleRen.Core.DiagramItems.Grafcet;
using ElleRen.Core.DiagramItems.LayerDiagram;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.DiagramItems.TimeEstimation;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Xmi.Bpmn.Model;
using ElleRen.Core.Projecting;
using ElleRen.Forms.ProjectManagement;
using ElleRen.RibbonDefinition;
using Xunit;
using Task = ElleRen.Core.Projecting.Management.Task;

namespace Tests.Program
{
    /// <summary>
    /// The ribbon's entries of particular diagram kinds and the diagram-wide part switches, run
    /// through the main window's command processor as the ribbon runs them.
    /// </summary>
    public class DiagramKindCommandTests
    {
        /// <summary>
        /// A shared rectangle for every placed element. Where a test places two elements, they
        /// overlap, and selection is set explicitly.
        /// </summary>
        private static readonly RectangleF Box = new RectangleF(20, 20, 160, 100);

        [Fact]
        public void TheFrameTypeDropDownSetsThePickedTypeOnTheSelectedFrameAndUndoes()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var frame = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteUmlFrame(new UmlFrame(mainForm.Project, UmlFrameType.Class, "Orders")) { Bounds = Box });

            // the drop-down's item runs the drop-down's command with the item's type
            processor.Execute(UIActionCatalog.SetUmlFrameType.Command, new CommandArgument(UmlFrameType.Sd));
            // `Assert.Same` compares the frame types by reference, so each type is a single shared
            // instance.
            Assert.Same(UmlFrameType.Sd, frame.ModelElement.FrameType);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Same(UmlFrameType.Class, frame.ModelElement.FrameType);
        }

        [Fact]
        public void TheDiagramsFieldsSwitchHidesTheFieldsOfElementsThatSetNoneAndTheResetGivesAnElementBackToIt()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var plain = RibbonCommandTest.Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, "Order")) { Bounds = Box });
            // Line has its own `ShowFields` set to true, while Order keeps the default and follows
            // the diagram switch.
            var own = RibbonCommandTest.Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, "Line")) { ShowFields = true, Bounds = Box });

            // The switch hides fields only where the element sets none, so Line, with its own
            // setting, still shows them.
            processor.Execute(UIActionCatalog.ToggleFieldsInDiagram.Command);
            Assert.False(plain.AreFieldsDisplayed);
            Assert.True(own.AreFieldsDisplayed);

            // the reset drops the element's own setting: it follows the diagram and hides its fields
            RibbonCommandTest.Select(mainForm, own);
            processor.Execute(UIActionCatalog.ResetPartVisibilityToDefaults.Command);
            // The reset clears the setting to null, so Line now follows the diagram, whose fields
            // are off.
            Assert.Null(own.ShowFields);
            Assert.False(own.AreFieldsDisplayed);

            // The first undo takes back the reset, and the second takes back the diagram switch.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(own.AreFieldsDisplayed);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(plain.AreFieldsDisplayed);
        }

        [Fact]
        public void AddTextToDrawingGivesTheSelectedShapeWithoutTextItsNameAsTextAndUndoes()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var shape = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteCylinder(new Cylinder(mainForm.Project, "Tank")) { Bounds = Box });

            processor.Execute(UIActionCatalog.AddTextToDrawing.Command);
            // The shape had no text, so the command takes its name, "Tank", as text.
            Assert.Equal("Tank", shape.Text);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(string.IsNullOrEmpty(shape.Text));
        }

        [Fact]
        public void TheBraceEntriesTurnTheSelectedBraceWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var brace = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteBrace(new Brace(mainForm.Project, "Clients")) { Bounds = Box });

            processor.Execute(UIActionCatalog.SetTopBrace.Command);
            Assert.Equal(BraceOrientation.Top, brace.BraceOrientation);
            // The element read back keeps the new orientation.
            Assert.Equal(BraceOrientation.Top, RibbonCommandTest.Reopened<ConcreteBrace>(mainForm).BraceOrientation);
            processor.Execute(UIActionCatalog.Undo.Command);
            // Left is the brace's orientation before the command.
            Assert.Equal(BraceOrientation.Left, brace.BraceOrientation);
        }

        [Fact]
        public void TheRoadmapShapeEntriesGiveTheSelectedLabelAndMilestoneTheirOutlinesWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var label = RibbonCommandTest.Place(mainForm, new ConcreteRoadmapLabel(new RoadmapLabel(mainForm.Project, "Backend")) { Bounds = Box });
            var milestone = RibbonCommandTest.Place(mainForm, new ConcreteRoadmapMilestone(new RoadmapMilestone(mainForm.Project, "Release")) { Bounds = Box });
            // Both elements are selected at once, and each command below changes only its own kind
            // of element.
            RibbonCommandTest.Select(mainForm, label, milestone);

            processor.Execute(UIActionCatalog.SetRoadmapLabelLeftPentagon.Command);
            processor.Execute(UIActionCatalog.SetRoadmapMilestoneTopBookmark.Command);
            Assert.Equal(LabelType.LeftPetagon, label.ModelElement.LabelType);
            Assert.Equal(LabelType.LeftPetagon, RibbonCommandTest.Reopened<ConcreteRoadmapLabel>(mainForm).ModelElement.LabelType);
            Assert.Equal(MilestoneType.TopBookmark, RibbonCommandTest.Reopened<ConcreteRoadmapMilestone>(mainForm).ModelElement.MilestoneType);
            // One undo takes back only the last command, the milestone's outline. The label keeps
            // the outline set earlier.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(MilestoneType.Default, milestone.ModelElement.MilestoneType);
            Assert.Equal(LabelType.LeftPetagon, label.ModelElement.LabelType);
        }

        [Fact]
        public void TheTimeEstimationEntriesSetTheSelectedTasksEstimateWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var task = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteTedTask(new TedTask(mainForm.Project, "Login page")) { Bounds = Box });

            processor.Execute(UIActionCatalog.SetTedShortTermTaskTimeFrame.Command);
            processor.Execute(UIActionCatalog.SetTedDesignTaskKind.Command);
            processor.Execute(UIActionCatalog.SetTedTaskHighUncertainty.Command);
            processor.Execute(UIActionCatalog.SetTedDoneTaskStatus.Command);
            // The four values are read back together from one reopened task and compared as one
            // tuple.
            var read = RibbonCommandTest.Reopened<ConcreteTedTask>(mainForm).ModelElement;
            Assert.Equal((TaskTimeFrame.ShortTermTask, TaskKind.Design, UncertaintyLevel.High, ElleRen.Core.DiagramItems.TimeEstimation.TaskStatus.Done), (read.TimeFrame, read.Kind, read.Uncertainty, read.Status));
            // The undo takes back only the last command, the status, which goes back to Draft. The
            // uncertainty set before it stays High.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(ElleRen.Core.DiagramItems.TimeEstimation.TaskStatus.Draft, task.ModelElement.Status);
            Assert.Equal(UncertaintyLevel.High, task.ModelElement.Uncertainty);
        }

        [Fact]
        public void TheGrafcetActionEntriesSetWhenTheSelectedActionRunsWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var action = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteGrafcetAction(new GrafcetAction(mainForm.Project, "Open valve")) { Bounds = Box });

            processor.Execute(UIActionCatalog.SetGrafcetOnActivationAction.Command);
            Assert.Equal(ActionType.OnActivation, action.ModelElement.ActionType);
            // The element read back also holds `OnActivation`.
            Assert.Equal(ActionType.OnActivation, RibbonCommandTest.Reopened<ConcreteGrafcetAction>(mainForm).ModelElement.ActionType);
            processor.Execute(UIActionCatalog.Undo.Command);
            // Standard is the action type before the command.
            Assert.Equal(ActionType.Standard, action.ModelElement.ActionType);
        }

        [Fact]
        public void TheBpmnMessageVisibilityEntriesShadeTheSelectedMessageWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var message = RibbonCommandTest.PlaceSelected(mainForm, new ConcreteBpmnMessage(new BpmnMessage(mainForm.Project, "Order")) { Bounds = Box });

            processor.Execute(UIActionCatalog.SetBpmnMessageVisibilityNonInitiating.Command);
            Assert.Equal(MessageVisibleKind.NonInitiating, message.MessageVisibility);
            Assert.Equal(MessageVisibleKind.NonInitiating, RibbonCommandTest.Reopened<ConcreteBpmnMessage>(mainForm).MessageVisibility);
            // The unspecified entry clears the visibility to null rather than picking a value.
            processor.Execute(UIActionCatalog.SetBpmnMessageVisibilityUnspecified.Command);
            Assert.Null(message.MessageVisibility);
            processor.Execute(UIActionCatalog.Undo.Command);
            // The undo restores the value the unspecified entry replaced.
            Assert.Equal(MessageVisibleKind.NonInitiating, message.MessageVisibility);
        }

        [Fact]
        public void TheRoadmapMilestonesPeriodAndDescriptionAndTheLabelsDescriptionAreKeptByTheProjectFile()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var label = RibbonCommandTest.Place(mainForm, new ConcreteRoadmapLabel(new RoadmapLabel(mainForm.Project, "Backend")) { Bounds = Box }).ModelElement;
            var milestone = RibbonCommandTest.Place(mainForm, new ConcreteRoadmapMilestone(new RoadmapMilestone(mainForm.Project, "Release")) { Bounds = Box }).ModelElement;

            // the commands that the label's and the milestone's properties pages give
            mainForm.Project.Execute(new SetPropertiesCommand(label, new PropertiesEditorResult(new Dictionary<string, object> { { nameof(label.Description), "Services\nand storage" } })));
            // Sets the milestone's period as two dates and the indices 2 and 3, all read back
            // below.
            mainForm.Project.Execute(new SetMilestonePeriodCommand(milestone, new DateTime(2027, 3, 1), new DateTime(2027, 6, 30), 2, 3));
            mainForm.Project.Execute(new SetMilestoneDescriptionCommand(milestone, "First public release"));

            Assert.Equal("Services\nand storage", RibbonCommandTest.Reopened<ConcreteRoadmapLabel>(mainForm).ModelElement.Description);
            var read = RibbonCommandTest.Reopened<ConcreteRoadmapMilestone>(mainForm).ModelElement;
            // The period's four nullable values are read back and must all be set, since `.Value`
            // is called on each.
            Assert.Equal((new DateTime(2027, 3, 1), new DateTime(2027, 6, 30), 2, 3), (read.FromDate.Value, read.ToDate.Value, read.FromIndex.Value, read.ToIndex.Value));
            Assert.Equal("First public release", read.Description);
        }
    
        /// <summary>
        /// The Gantt chart of tasks with estimates has a row per task, as wide as the table, and
        /// each task's bar in its row from its day offset (the rows were placed while the table had
        /// no width yet, and every bar stood at the top); the bar is drawn apart from its white row,
        /// grey with its progress in blue (both were one grey box), and the dependency's arrow runs
        /// from the bar's end into the next bar (it looped above the chart).
        /// </summary>
        [Fact]
        public void GanttChartHasARowPerTaskWithItsBarInIt()
        {
            // The chart is built straight from a project and its management tasks, with no main
            // window.
            var project = new Project("Plan");
            var folder = new Folder(project) { Name = "Tasks" };
            project.AddFolder(folder);
            // Design's estimate is 8 × 60 and Build's 16 × 60, with Design at 50% progress. Build
            // lists Design as its predecessor, so its bar follows Design's.
            var design = new Task(project.ManagementData) { Name = "Design", EstimatedTime = 8 * 60, Progress = 50 };
            var build = new Task(project.ManagementData) { Name = "Build", EstimatedTime = 16 * 60, Predecessors = { design } };
            // A unit is 30 wide and a row 30 high, with bars 20 high inside their rows.
            var chart = new GanttChartDiagramBuilder(new[] { design, build }) { UnitSize = 30, RowHeight = 30, DurationBarHeight = 20 }.Build(folder);

            var table = Assert.Single(chart.AllElements.OfType<ConcreteGcTaskTable>());
            var rows = chart.AllElements.OfType<ConcreteGcTask>().ToList();
            Assert.Equal(new[] { "Design", "Build" }, rows.Select(x => x.Name));
            var bars = rows.Select(row => Assert.Single(row.NestedElements.OfType<ConcreteGcActivity>())).ToList();
            // Each row spans the table's full width.
            Assert.All(rows, row => Assert.Equal(table.Bounds.Width, row.Bounds.Width));
            Assert.All(rows, row => Assert.True(row.Bounds.Contains(bars[rows.IndexOf(row)].Bounds)));
            // Design's bar starts at 150 and Build's at 180. With the 30-wide unit, Design's bar
            // ends at 180, where the dependency starts.
            Assert.Equal(new[] { 150f, 180f }, bars.Select(x => x.Bounds.X));

            var dependency = Assert.Single(chart.AllElements.OfType<ConcreteGcDependency>());
            // The arrow leaves Design's bar end at (180, 15), the middle of row 0 (0 to 30). It
            // goes right to 210, then down to 35, the top of Build's bar: row 1 starts at 30, plus
            // (30 − 20) / 2.
            Assert.Equal(new[] { new PointF(180, 15), new PointF(210, 15), new PointF(210, 35) }, dependency.AllPoints);
            // the image has a margin of 10 around the chart
            using var image = (Bitmap)new ElleRen.Core.Exporting.Images.PngDiagramExporter(chart).GetBitmap();
            // Chart points are shifted by the margin of 10. (230, 10) lies in Design's row past
            // its bar, so it is white. (172, 20) is inside the bar (150 to 180) but past its 50%
            // progress, which ends at 165, so it is grey. (155, 15) is within the progress, so it
            // is sky blue.
            Assert.Equal(new[] { Color.White, Color.LightGray, Color.SkyBlue }.Select(x => x.ToArgb()),
                new[] { new Point(240, 20), new Point(182, 30), new Point(165, 25) }.Select(p => image.GetPixel(p.X, p.Y).ToArgb()));
        }
    }
}
