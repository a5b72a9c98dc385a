using System;
using System.Drawing;
using System.Linq;
using ElleRen.Core;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Infographic;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.Commands.PropertiesCommands.Roadmap;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.DiagramItems.Roadmap;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting;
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
        [Fact]
        public void SettingsThatThePropertiesPagesCommandsSetAreKeptByTheProjectFile()
        {
            var project = new Project("Plan");
            var folder = new Folder(project) { Name = "Main" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            IConcreteDiagramElement Add(ModelElement model)
            {
                var shape = model.CreateDiagramElement(new RectangleF(20, 20, 160, 100));
                project.Execute(new CreateCommand(shape, diagram, ElementProjectVisibility.Project));
                return shape;
            }

            var roadmap = new Roadmap(project, "Plan");
            Add(roadmap);
            project.Execute(new SetRoadmapPeriodCommand(roadmap, new DateTime(2027, 1, 1), new DateTime(2027, 12, 31), DateTime.Today));
            project.Execute(new SetRoadmapTimelineUnitCommand(roadmap, TimelineUnit.Quarters, 0));
            project.Execute(new SetRoadmapTimelineUnitCommand(roadmap, TimelineUnit.Months, 2));
            project.Execute(new SetRoadmapTimelineFormatCommand(roadmap, "MMM", 2));
            project.Execute(new SetRoadmapTimelinePositionCommand(roadmap, TimelinePosition.Bottom));
            project.Execute(new SetRoadmapMarkWeekendsCommand(roadmap, true));
            var areaChart = new AreaChart(project, "Sales");
            Add(areaChart);
            project.Execute(new SetAreaChartTypeCommand(areaChart, AreaChartType.LinePoint));
            project.Execute(new SwitchXAxisCommand(areaChart, false));
            project.Execute(new SetHorizontalLinesCommand(areaChart, true, 15));
            project.Execute(new SetBarSizeCommand(areaChart, 0.5m));
            var tableChart = new TableChart(project, "Share");
            Add(tableChart);
            project.Execute(new SetTableChartCellShapeTypeCommand(tableChart, ShapeType.Ellipse));
            project.Execute(new SetTableChartVerticalResolutionCommand(tableChart, 4));
            var window = new UIWindow(project, "Login");
            var windowShape = (ConcreteUIObject)Add(window);
            project.Execute(new SetWindowPropertiesCommand(window, false, true, true, true));
            project.Execute(new SetCaptionTypeCommand(windowShape, UICaptionType.SchematicWaves));
            var bar = new UIProgressBar(project, "Upload");
            Add(bar);
            project.Execute(new SetProgressBarPropertiesCommand(bar, ProgressBarType.Marquee, 40, true));
            var checkBox = new UICheckBox(project, "Remember me");
            Add(checkBox);
            project.Execute(new SetCheckBoxStateCommand(checkBox, UICheckState.Indeterminate));

            var read = RibbonCommandTest.SavedAndOpened(project).AllElements.Select(x => x.ModelElement).ToList();
            var readRoadmap = read.OfType<Roadmap>().Single();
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
        }
    }
}
