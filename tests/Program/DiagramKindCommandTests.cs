using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ElleRen;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Grafcet;
using ElleRen.Core.DiagramItems.LayerDiagram;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.DiagramItems.TimeEstimation;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Xmi.Bpmn.Model;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The ribbon's entries of particular diagram kinds and the diagram-wide part switches, run
    /// through the main window's command processor as the ribbon runs them.
    /// </summary>
    public class DiagramKindCommandTests
    {
        private static MainForm NewClassDiagram()
        {
            ApplicationInfo.Edition = ApplicationEdition.Standard;
            var mainForm = new MainForm();
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.NewProject.Command);
            mainForm.ApplicationProcessor.Execute(UIActionCatalog.UmlClassDiagram.Command);
            return mainForm;
        }

        private static T Place<T>(MainForm mainForm, T element) where T : IConcreteDiagramElement
        {
            element.Bounds = new RectangleF(20, 20, 160, 100);
            mainForm.Project.Execute(new CreateCommand(element, mainForm.ApplicationProcessor.ContextDiagram, ElementProjectVisibility.Project));
            return element;
        }

        private static T PlaceSelected<T>(MainForm mainForm, T element) where T : IConcreteDiagramElement
        {
            Place(mainForm, element);
            mainForm.ApplicationProcessor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)element }.ToList());
            return element;
        }

        /// <summary>
        /// The project saved to a file and opened again by the program's writer and reader: the element of the type in it.
        /// </summary>
        private static T Reopened<T>(MainForm mainForm)
        {
            string path = Path.Combine(Path.GetTempPath(), "project-" + Guid.NewGuid() + ".simp");
            new SimXmlWriter(mainForm.Project, ImageSaveType.EmbedImage).Save(path);
            try
            {
                return new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, path)).Load().GetAllDiagrams().SelectMany(d => d.AllElements).OfType<T>().Single();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheFrameTypeDropDownSetsThePickedTypeOnTheSelectedFrameAndUndoes()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var frame = Place(mainForm, new ConcreteUmlFrame(new UmlFrame(mainForm.Project, UmlFrameType.Class, "Orders")));
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)frame }.ToList());

            // the drop-down's item runs the drop-down's command with the item's type
            processor.Execute(UIActionCatalog.SetUmlFrameType.Command, new CommandArgument(UmlFrameType.Sd));
            Assert.Same(UmlFrameType.Sd, frame.ModelElement.FrameType);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Same(UmlFrameType.Class, frame.ModelElement.FrameType);
        }

        [Fact]
        public void TheDiagramsFieldsSwitchHidesTheFieldsOfElementsThatSetNoneAndTheResetGivesAnElementBackToIt()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var plain = Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, "Order")));
            var own = Place(mainForm, new ConcreteUmlClass(new UmlClass(mainForm.Project, "Line")) { ShowFields = true });

            processor.Execute(UIActionCatalog.ToggleFieldsInDiagram.Command);
            Assert.False(plain.AreFieldsDisplayed);
            Assert.True(own.AreFieldsDisplayed);

            // the reset drops the element's own setting: it follows the diagram and hides its fields
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)own }.ToList());
            processor.Execute(UIActionCatalog.ResetPartVisibilityToDefaults.Command);
            Assert.Null(own.ShowFields);
            Assert.False(own.AreFieldsDisplayed);

            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(own.AreFieldsDisplayed);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(plain.AreFieldsDisplayed);
        }

        [Fact]
        public void AddTextToDrawingGivesTheSelectedShapeWithoutTextItsNameAsTextAndUndoes()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var shape = Place(mainForm, new ConcreteCylinder(new Cylinder(mainForm.Project, "Tank")));
            processor.ContextDiagramEditor.Selection.SelectElements(new[] { (IConcreteDiagramElement)shape }.ToList());

            processor.Execute(UIActionCatalog.AddTextToDrawing.Command);
            Assert.Equal("Tank", shape.Text);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(string.IsNullOrEmpty(shape.Text));
        }

        [Fact]
        public void TheBraceEntriesTurnTheSelectedBraceWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var brace = PlaceSelected(mainForm, new ConcreteBrace(new Brace(mainForm.Project, "Clients")));

            processor.Execute(UIActionCatalog.SetTopBrace.Command);
            Assert.Equal(BraceOrientation.Top, brace.BraceOrientation);
            Assert.Equal(BraceOrientation.Top, Reopened<ConcreteBrace>(mainForm).BraceOrientation);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(BraceOrientation.Left, brace.BraceOrientation);
        }

        [Fact]
        public void TheRoadmapShapeEntriesGiveTheSelectedLabelAndMilestoneTheirOutlinesWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var label = Place(mainForm, new ConcreteRoadmapLabel(new RoadmapLabel(mainForm.Project, "Backend")));
            var milestone = Place(mainForm, new ConcreteRoadmapMilestone(new RoadmapMilestone(mainForm.Project, "Release")));
            processor.ContextDiagramEditor.Selection.SelectElements(new IConcreteDiagramElement[] { label, milestone }.ToList());

            processor.Execute(UIActionCatalog.SetRoadmapLabelLeftPentagon.Command);
            processor.Execute(UIActionCatalog.SetRoadmapMilestoneTopBookmark.Command);
            Assert.Equal(LabelType.LeftPetagon, label.ModelElement.LabelType);
            Assert.Equal(LabelType.LeftPetagon, Reopened<ConcreteRoadmapLabel>(mainForm).ModelElement.LabelType);
            Assert.Equal(MilestoneType.TopBookmark, Reopened<ConcreteRoadmapMilestone>(mainForm).ModelElement.MilestoneType);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(MilestoneType.Default, milestone.ModelElement.MilestoneType);
            Assert.Equal(LabelType.LeftPetagon, label.ModelElement.LabelType);
        }

        [Fact]
        public void TheTimeEstimationEntriesSetTheSelectedTasksEstimateWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var task = PlaceSelected(mainForm, new ConcreteTedTask(new TedTask(mainForm.Project, "Login page")));

            processor.Execute(UIActionCatalog.SetTedShortTermTaskTimeFrame.Command);
            processor.Execute(UIActionCatalog.SetTedDesignTaskKind.Command);
            processor.Execute(UIActionCatalog.SetTedTaskHighUncertainty.Command);
            processor.Execute(UIActionCatalog.SetTedDoneTaskStatus.Command);
            var read = Reopened<ConcreteTedTask>(mainForm).ModelElement;
            Assert.Equal((TaskTimeFrame.ShortTermTask, TaskKind.Design, UncertaintyLevel.High, ElleRen.Core.DiagramItems.TimeEstimation.TaskStatus.Done), (read.TimeFrame, read.Kind, read.Uncertainty, read.Status));
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(ElleRen.Core.DiagramItems.TimeEstimation.TaskStatus.Draft, task.ModelElement.Status);
            Assert.Equal(UncertaintyLevel.High, task.ModelElement.Uncertainty);
        }

        [Fact]
        public void TheGrafcetActionEntriesSetWhenTheSelectedActionRunsWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var action = PlaceSelected(mainForm, new ConcreteGrafcetAction(new GrafcetAction(mainForm.Project, "Open valve")));

            processor.Execute(UIActionCatalog.SetGrafcetOnActivationAction.Command);
            Assert.Equal(ActionType.OnActivation, action.ModelElement.ActionType);
            Assert.Equal(ActionType.OnActivation, Reopened<ConcreteGrafcetAction>(mainForm).ModelElement.ActionType);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(ActionType.Standard, action.ModelElement.ActionType);
        }

        [Fact]
        public void TheBpmnMessageVisibilityEntriesShadeTheSelectedMessageWhichTheProjectFileKeepsAndUndo()
        {
            using var mainForm = NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var message = PlaceSelected(mainForm, new ConcreteBpmnMessage(new BpmnMessage(mainForm.Project, "Order")));

            processor.Execute(UIActionCatalog.SetBpmnMessageVisibilityNonInitiating.Command);
            Assert.Equal(MessageVisibleKind.NonInitiating, message.MessageVisibility);
            Assert.Equal(MessageVisibleKind.NonInitiating, Reopened<ConcreteBpmnMessage>(mainForm).MessageVisibility);
            processor.Execute(UIActionCatalog.SetBpmnMessageVisibilityUnspecified.Command);
            Assert.Null(message.MessageVisibility);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(MessageVisibleKind.NonInitiating, message.MessageVisibility);
        }

        [Fact]
        public void TheRoadmapMilestonesPeriodAndDescriptionAndTheLabelsDescriptionAreKeptByTheProjectFile()
        {
            using var mainForm = NewClassDiagram();
            var label = Place(mainForm, new ConcreteRoadmapLabel(new RoadmapLabel(mainForm.Project, "Backend"))).ModelElement;
            var milestone = Place(mainForm, new ConcreteRoadmapMilestone(new RoadmapMilestone(mainForm.Project, "Release"))).ModelElement;

            // the commands that the label's and the milestone's properties pages give
            mainForm.Project.Execute(new SetPropertiesCommand(label, new PropertiesEditorResult(new Dictionary<string, object> { { nameof(label.Description), "Services\nand storage" } })));
            mainForm.Project.Execute(new SetMilestonePeriodCommand(milestone, new DateTime(2027, 3, 1), new DateTime(2027, 6, 30), 2, 3));
            mainForm.Project.Execute(new SetMilestoneDescriptionCommand(milestone, "First public release"));

            Assert.Equal("Services\nand storage", Reopened<ConcreteRoadmapLabel>(mainForm).ModelElement.Description);
            var read = Reopened<ConcreteRoadmapMilestone>(mainForm).ModelElement;
            Assert.Equal((new DateTime(2027, 3, 1), new DateTime(2027, 6, 30), 2, 3), (read.FromDate.Value, read.ToDate.Value, read.FromIndex.Value, read.ToIndex.Value));
            Assert.Equal("First public release", read.Description);
        }
    }
}
