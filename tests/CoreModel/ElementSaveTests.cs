/*
 * Builds a one-diagram project, places elements of many kinds on it with CreateCommand, changes
 * their settings with commands executed on the project, then has RibbonCommandTest.SavedAndOpened
 * write and read the project and compares what comes back. Each test works on the project and
 * diagram fields that the constructor prepares. After reading, elements are picked out by kind
 * with Single, which fails unless exactly one element of that kind was read, or by name where a
 * kind occurs twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Infographic;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
using ElleRen.Core.Commands.PropertiesCommands.UI;
using ElleRen.Core.Commands.PropertiesCommands.UserStories;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.Commands.Upn;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.LayerDiagram;
using ElleRen.Core.DiagramItems.NassiShneiderman;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramItems.UserStories;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Upn;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
using GarreTix.Common.TextRendering;
using Tests.Program;
using ProgressBarType = ElleRen.Core.DiagramItems.UserInterface.ProgressBarType;
using Xunit;

namespace Tests.CoreModel
{
    /// <summary>
    /// Element kinds whose settings the properties pages' commands set are written to the project
    /// file and read back when it is opened.
    /// </summary>
    public class ElementSaveTests
    {
        private readonly Project project = new Project("Plan");
        private readonly Diagram diagram;

        /// <summary>
        /// Prepares the one folder and class diagram that every element is placed on; the diagram
        /// is added through AddNewDiagramCommand, so it belongs to the project when it is written.
        /// </summary>
        public ElementSaveTests()
        {
            var folder = new Folder(project) { Name = "Main" };
            project.AddFolder(folder);
            diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
        }

        /// <summary>
        /// Makes the element's shape at a fixed rectangle, places it on the diagram with project
        /// visibility, and returns the shape so a caller can cast it or use it as a connector end.
        /// Every element lands at the same bounds; the tests check only what is read back, not
        /// where it stands.
        /// </summary>
        private IConcreteDiagramElement Add(ModelElement model)
        {
            var shape = model.CreateDiagramElement(new RectangleF(20, 20, 160, 100));
            project.Execute(new CreateCommand(shape, diagram, ElementProjectVisibility.Project));
            return shape;
        }

        [Fact]
        public void SettingsThatThePropertiesPagesCommandsSetAreKeptByTheProjectFile()
        {

            var roadmap = new Roadmap(project, "Plan");
            Add(roadmap);
            // Sets the roadmap's period; the read roadmap must have the same from and to dates, a
            // null FromIndex and MarkNow false.
            project.Execute(new SetRoadmapPeriodCommand(roadmap, new DateTime(2027, 1, 1), new DateTime(2027, 12, 31), DateTime.Today));
            // The same command is run twice with different indexes. Index 0 sets the main unit to
            // quarters and index 2 sets the third unit to months, while the second unit is never
            // set and is read back as None.
            project.Execute(new SetRoadmapTimelineUnitCommand(roadmap, TimelineUnit.Quarters, 0));
            project.Execute(new SetRoadmapTimelineUnitCommand(roadmap, TimelineUnit.Months, 2));
            // Index 2 again, so the format lands in TertiaryFormat.
            project.Execute(new SetRoadmapTimelineFormatCommand(roadmap, "MMM", 2));
            project.Execute(new SetRoadmapTimelinePositionCommand(roadmap, TimelinePosition.Bottom));
            project.Execute(new SetRoadmapMarkWeekendsCommand(roadmap, true));
            var areaChart = new AreaChart(project, "Sales");
            Add(areaChart);
            project.Execute(new SetAreaChartTypeCommand(areaChart, AreaChartType.LinePoint));
            // Only the X axis is switched off; the read chart must still show the Y axis.
            project.Execute(new SwitchXAxisCommand(areaChart, false));
            project.Execute(new SetHorizontalLinesCommand(areaChart, true, 15));
            // The bar size goes in as a decimal and is expected back as 0.5f; one half is exact in
            // binary, so the conversion cannot change it.
            project.Execute(new SetBarSizeCommand(areaChart, 0.5m));
            var tableChart = new TableChart(project, "Share");
            Add(tableChart);
            project.Execute(new SetTableChartCellShapeTypeCommand(tableChart, ShapeType.Ellipse));
            // Only the vertical resolution is set; the assertion expects the horizontal one as 10,
            // a value this test never sets.
            project.Execute(new SetTableChartVerticalResolutionCommand(tableChart, 4));
            var window = new UIWindow(project, "Login");
            // Kept as the shape, because the caption type command below takes the shape while the
            // window properties command takes the model element. The caption type is still read
            // back from the model.
            var windowShape = (ConcreteUIObject)Add(window);
            // The four flags map, in order, to the maximize, minimize and close buttons and the
            // size grip, as the read-back assertion shows.
            project.Execute(new SetWindowPropertiesCommand(window, false, true, true, true));
            project.Execute(new SetCaptionTypeCommand(windowShape, UICaptionType.SchematicWaves));
            var bar = new UIProgressBar(project, "Upload");
            Add(bar);
            project.Execute(new SetProgressBarPropertiesCommand(bar, ProgressBarType.Marquee, 40, true));
            var checkBox = new UICheckBox(project, "Remember me");
            Add(checkBox);
            project.Execute(new SetCheckBoxStateCommand(checkBox, UICheckState.Indeterminate));

            // The loop and history types are set by initializer before the element is placed,
            // without a command. The file must keep them all the same.
            var loop = new NsdLoop(project, "While") { Type = NsdLoopType.After };
            Add(loop);
            var history = new UmlHistory(project, "Resume") { HistoryType = UmlHistoryType.Deep };
            Add(history);
            // The two Add calls in the initializer place both components before the dependency's
            // own CreateCommand runs, so its ends are already on the diagram; the dependency type
            // is set on its model element.
            var dependency = new ConcreteDependency(new Dependency(project, "uses") { DependencyType = DependencyType.Bidirectional }) { FromItem = Add(new Component(project, "Web")), ToItem = Add(new Component(project, "Data")) };
            project.Execute(new CreateCommand(dependency, diagram, ElementProjectVisibility.Project));
            var requirement = new RequirementElement(project, "R1");
            Add(requirement);
            project.Execute(new SetRequirementDescriptionCommand(requirement, new FormattedText("Log in within two seconds")));

            // SavedAndOpened returns the read diagram; its shapes are mapped to model elements so
            // that each kind can be picked out with OfType.
            var read = RibbonCommandTest.SavedAndOpened(project).AllElements.Select(x => x.ModelElement).ToList();
            var readRoadmap = read.OfType<Roadmap>().Single();
            // Settings are compared as one tuple per element so a failure shows them together. The
            // (int?) cast gives the null a type, without which the tuple literal would not
            // compile.
            Assert.Equal((new DateTime(2027, 1, 1), new DateTime(2027, 12, 31), (int?)null), (readRoadmap.FromDate.Value, readRoadmap.ToDate.Value, readRoadmap.FromIndex));
            Assert.Equal((TimelineUnit.Quarters, TimelineUnit.None, TimelineUnit.Months, "MMM"), (readRoadmap.TimelineUnit, readRoadmap.SecondaryTimelineUnit, readRoadmap.TertiaryTimelineUnit, readRoadmap.TertiaryFormat));
            Assert.Equal((TimelinePosition.Bottom, false, true), (readRoadmap.TimelinePosition, readRoadmap.MarkNow, readRoadmap.MarkWeekends));
            var readArea = read.OfType<AreaChart>().Single();
            Assert.Equal((AreaChartType.LinePoint, false, true, true, 15, 0.5f), (readArea.ChartType, readArea.XAxis, readArea.YAxis, readArea.HorizontalLines, readArea.HorizontalLinesOffset, readArea.BarSize));
            var readTable = read.OfType<TableChart>().Single();
            Assert.Equal((ShapeType.Ellipse, 10, 4), (readTable.CellShapeType, readTable.HorizontalResolution, readTable.VerticalResolution));
            var readWindow = read.OfType<UIWindow>().Single();
            Assert.Equal((false, true, true, true, UICaptionType.SchematicWaves), (readWindow.ShowMaximizeButton, readWindow.ShowMinimizeButton, readWindow.ShowCloseButton, readWindow.ShowSizeGrip, readWindow.CaptionType));
            var readBar = read.OfType<UIProgressBar>().Single();
            Assert.Equal((ProgressBarType.Marquee, 40, true), (readBar.ProgressBarType, readBar.ProgressValue, readBar.ShowPercentage));
            Assert.Equal(UICheckState.Indeterminate, read.OfType<UICheckBox>().Single().CheckState);
            Assert.Equal(NsdLoopType.After, read.OfType<NsdLoop>().Single().Type);
            Assert.Equal(UmlHistoryType.Deep, read.OfType<UmlHistory>().Single().HistoryType);
            Assert.Equal(DependencyType.Bidirectional, read.OfType<Dependency>().Single().DependencyType);
            Assert.Equal("Log in within two seconds", read.OfType<RequirementElement>().Single().Description.ToString());
        }

        /// <summary>
        /// The elements that a user story, a UPN process and a UI grid name (epic, parent, sprint,
        /// actor; resources; the classifier) are found again among the opened project's elements.
        /// </summary>
        [Fact]
        public void TheLinksToOtherElementsAreKeptByTheProjectFile()
        {
            // The story, its epic, a sprint and an actor are all placed before the link commands
            // run, so every target of a link is on the diagram when the project is written.
            var story = new UserStory(project, "Pay by card");
            var epic = new UserStory(project, "Checkout") { Type = UserStoryType.Epic };
            var sprint = new Sprint(project, "Sprint 3");
            var actor = new UmlActor(project, "Customer");
            foreach (var element in new ModelElement[] { story, epic, sprint, actor })
                Add(element);
            // The same epic is made both epic and parent. Reading must resolve both links to one
            // instance, which the Assert.Same on Epic and Parent checks.
            project.Execute(new SetEpicStoryCommand(story, epic));
            project.Execute(new SetParentStoryCommand(story, epic));
            project.Execute(new SetSprintCommand(story, sprint));
            // The second argument is passed as null and the actor as the third; only the actor is
            // checked after reading.
            project.Execute(new SetUserTypeCommand(story, null, actor));
            var process = new UpnProcess(project, "Approve");
            var role = new UpnResource(project, "Manager");
            Add(process);
            Add(role);
            // One resource entry built from the role and paired with a null value. After reading,
            // the process's single resource must point to the read role object.
            project.Execute(new ChangeResourcesCommand(process, new Dictionary<UpnResourceField, UpnResourceField> { { new UpnResourceField(role), null } }));
            var grid = new UIGrid(project, "Orders");
            var order = new UmlClass(project, "Order");
            Add(grid);
            Add(order);
            // Two columns, each paired with null. The file must keep their order, since the
            // assertion compares the names as a sequence.
            project.Execute(new SetGridColumnsCommand(grid, new Dictionary<UIGridColumn, UIGridColumn> { { new UIGridColumn("Number"), null }, { new UIGridColumn("Date"), null } }));
            project.Execute(new SetModelReferenceCommand(grid, order));

            var read = RibbonCommandTest.SavedAndOpened(project).AllElements.Select(x => x.ModelElement).ToList();
            // Two user stories exist, so the story is picked by name instead of by kind alone.
            var readStory = read.OfType<UserStory>().Single(x => x.Name == "Pay by card");
            // Assert.Same, not Assert.Equal: the link must be bound to the very element read from
            // the file, not to another object with the same name.
            Assert.Same(read.OfType<UserStory>().Single(x => x.Name == "Checkout"), readStory.Epic);
            Assert.Same(readStory.Epic, readStory.Parent);
            Assert.Same(read.OfType<Sprint>().Single(), readStory.Sprint);
            Assert.Same(read.OfType<UmlActor>().Single(), readStory.Actor);
            Assert.Same(read.OfType<UpnResource>().Single(), read.OfType<UpnProcess>().Single().Resources.Single().Resource);
            var readGrid = read.OfType<UIGrid>().Single();
            Assert.Same(read.OfType<UmlClass>().Single(), readGrid.Model);
            Assert.Equal(new[] { "Number", "Date" }, readGrid.Columns.Select(x => x.Name));
        }

        /// <summary>
        /// A list box's linked model (the package whose elements it lists) is bound again when the
        /// project is opened, as the reader binds the elements once all are read.
        /// </summary>
        [Fact]
        public void TheListBoxsLinkedModelIsBoundWhenTheProjectIsOpened()
        {
            var listBox = new UIListBox(project, "Products");
            var package = new UmlPackage(project, "Catalog");
            Add(listBox);
            Add(package);
            // Set directly rather than through a command; the property alone must still reach the
            // file and be bound again on reading.
            listBox.Model = package;

            var read = RibbonCommandTest.SavedAndOpened(project).AllElements.Select(x => x.ModelElement).ToList();
            Assert.Same(read.OfType<UmlPackage>().Single(), read.OfType<UIListBox>().Single().Model);
        }
    }
}
