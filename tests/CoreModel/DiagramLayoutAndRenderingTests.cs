using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Bpmn;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.DiagramItems.GanttChart;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.DiagramItems.OrganizationalChart;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems.Venn;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Exporting.Images;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.FastEditor;
using Xunit;
using ScreenFlow = ElleRen.Core.DiagramItems.ScreenFlow;

namespace Tests.CoreModel
{
    public class DiagramLayoutAndRenderingTests
    {
        private readonly Project project = new Project("Shop");
        private readonly UmlClassDiagram diagram;

        public DiagramLayoutAndRenderingTests()
        {
            var folder = new Folder(project) { Name = "Orders" };
            project.AddFolder(folder);
            diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
        }

        private ConcreteUmlClass AddClass(string name, RectangleF bounds)
        {
            var shape = new ConcreteUmlClass(new UmlClass(project, name)) { Bounds = bounds };
            project.Execute(new CreateCommand(shape, diagram, ElementProjectVisibility.Project));
            return shape;
        }

        /// <summary>A connector between two classes side by side runs from the first's right border to the second's left one.</summary>
        [Fact]
        public void RelationEndsStandOnTheFacingBordersOfItsElements()
        {
            var order = AddClass("Order", new RectangleF(0, 0, 100, 60));
            var line = AddClass("OrderLine", new RectangleF(300, 0, 100, 60));
            var association = new ConcreteUmlRelation(new UmlAssociation(project, "lines")) { FromItem = order, ToItem = line };
            project.Execute(new CreateCommand(association, diagram, ElementProjectVisibility.Project));
            association.CalculatePerimeterStartPosition();
            association.CalculatePerimeterEndPosition();

            Assert.Equal(100, association.StartPoint.X, 1);
            Assert.Equal(300, association.EndPoint.X, 1);
            Assert.InRange(association.StartPoint.Y, 0, 60);
        }

        /// <summary>The row layout puts the classes side by side without overlaps, and undo puts them back.</summary>
        [Fact]
        public void RowLayoutSeparatesTheElementsAndIsUndone()
        {
            var classes = new[] { "A", "B", "C" }.Select(x => AddClass(x, new RectangleF(50, 50, 100, 60))).ToList();

            project.Execute(AutoLayoutCommands.GetCommand(AutoLayoutType.RowLayout, diagram, null, new RectangleF(0, 0, 1000, 1000)));
            Assert.Equal(3, classes.Select(x => x.Bounds.X).Distinct().Count());
            Assert.False(classes.Any(a => classes.Any(b => a != b && a.Bounds.IntersectsWith(b.Bounds))));
            project.Undo();
            Assert.All(classes, x => Assert.Equal(new PointF(50, 50), x.Location));
        }

        /// <summary>A diagram exported as a bitmap covers its elements and draws them.</summary>
        [Fact]
        public void DiagramIsRenderedToABitmap()
        {
            AddClass("Order", new RectangleF(20, 20, 120, 80));

            using (var bitmap = (Bitmap)new PngDiagramExporter(diagram).GetBitmap())
            {
                Assert.True(bitmap.Width >= 120 && bitmap.Height >= 80);
                bool drawn = Enumerable.Range(0, bitmap.Width).Any(x => Enumerable.Range(0, bitmap.Height).Any(y => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
                Assert.True(drawn);
            }
        }
    
        /// <summary>
        /// Kinds whose drawn class gives no shape draw a box in their style (an org chart role),
        /// and a Venn set draws a circle in its bounds: their borders are on the canvas, the
        /// circle's bounds' corner is not.
        /// </summary>
        [Fact]
        public void RoleIsDrawnAsABoxAndVennSetAsACircle()
        {
            var role = new ConcreteOrgRole(new OrgRole(project, "Director")) { Bounds = new RectangleF(20, 20, 120, 60) };
            var set = new ConcreteVennCircle(new VennCircle(project, "Buyers")) { Bounds = new RectangleF(200, 20, 100, 100) };
            using (var bitmap = new Bitmap(320, 140))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var drawer = new DiagramDrawer(graphics, true, 96))
                {
                    graphics.Clear(Color.White);
                    role.Draw(drawer, new DrawingParameters(false, false, false));
                    set.Draw(drawer, new DrawingParameters(false, false, false));
                }
                bool Drawn(int x, int y) => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
                Assert.True(Drawn(20, 50) && Drawn(80, 20));
                Assert.True(Drawn(200, 70) && Drawn(250, 20));
                Assert.False(Drawn(203, 23));
            }
        }

        /// <summary>
        /// BPMN events are drawn as circles and gateways as diamonds (the corners of their bounds
        /// stay blank), their names under them rather than cut inside a box.
        /// </summary>
        [Fact]
        public void BpmnEventIsACircleAndGatewayADiamondWithTheNameUnderThem()
        {
            var arrival = new ConcreteBpmnEvent(new BpmnEvent(project, "Car arrives at gate")) { Bounds = new RectangleF(40, 20, 36, 36) };
            var gateway = new ConcreteBpmnGateway(new BpmnGateway(project, "Valid?")) { Bounds = new RectangleF(200, 20, 50, 50) };
            using (var bitmap = new Bitmap(320, 120))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var drawer = new DiagramDrawer(graphics, true, 96))
                {
                    graphics.Clear(Color.White);
                    arrival.Draw(drawer, new DrawingParameters(false, false, false));
                    gateway.Draw(drawer, new DrawingParameters(false, false, false));
                }
                // the shadows' soft edge is left out: only the dark lines and letters count
                bool Drawn(int left, int top, int width, int height) => Enumerable.Range(left, width).Any(x => Enumerable.Range(top, height)
                    .Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.6));
                Assert.True(Drawn(40, 38, 1, 1) && Drawn(58, 20, 1, 1));
                Assert.False(Drawn(40, 20, 4, 4));
                Assert.True(Drawn(200, 45, 1, 1) && Drawn(225, 20, 1, 1));
                Assert.False(Drawn(200, 20, 8, 8));
                Assert.True(Drawn(10, 60, 100, 20), "event's name");
                Assert.True(Drawn(180, 74, 90, 20), "gateway's name");
            }
        }

        /// <summary>
        /// The connectors that had no drawing of their own draw their line: BPMN sequence flows, flowchart and
        /// screen flows and Gantt dependencies with a filled arrowhead at their end, BPMN message flows with an
        /// open circle at the start and an open arrowhead at the end, data associations with an open arrowhead,
        /// default flows with a slash and conditional flows with a diamond at the start, forked conversation
        /// links with their fork, org chart connectors, mind-map edges, associations and conversation links plain.
        /// </summary>
        [Fact]
        public void SequenceFlowsFlowsOrgConnectorsAndMindMapEdgesAreDrawn()
        {
            var from = AddClass("From", new RectangleF(0, 20, 100, 60));
            var to = AddClass("To", new RectangleF(300, 20, 100, 60));
            var connectors = new (ConcreteRelation Connector, bool Start, bool End)[]
            {
                (new ConcreteBpmnSequenceFlow(new BpmnSequenceFlow(project, "")), false, true),
                (new ConcreteFlow(new Flow(project, "")), false, true),
                (new ConcreteOrgConnector(new OrgConnector(project, "")), false, false),
                (new ConcreteMindMapEdge(new MindMapEdge(project, "")), false, false),
                (new ConcreteBpmnMessageFlow(new BpmnMessageFlow(project, "")), true, true),
                (new ConcreteBpmnAssociation(new BpmnAssociation(project, "")), false, false),
                (new ConcreteBpmnDataAssociation(new BpmnDataAssociation(project, "")), false, true),
                (new ConcreteBpmnConversationLink(new BpmnConversationLink(project, "")), false, false),
                (new ConcreteBpmnForkedConversationLink(new BpmnForkedConversationLink(project, "")), false, true),
                (new ConcreteBpmnDefaultFlow(new BpmnDefaultFlow(project, "")), true, true),
                (new ConcreteBpmnConditionalFlow(new BpmnConditionalFlow(project, "")), true, true),
                (new ScreenFlow.ConcreteFlow(new ScreenFlow.Flow(project, "")), false, true),
                (new ConcreteGcDependency(new GcDependency(project, "")), false, true),
            };
            foreach (var (connector, start, end) in connectors)
            {
                connector.FromItem = from;
                connector.ToItem = to;
                project.Execute(new CreateCommand(connector, diagram, ElementProjectVisibility.Project));
                connector.CalculatePerimeterStartPosition();
                connector.CalculatePerimeterEndPosition();
                using (var bitmap = new Bitmap(420, 100))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var drawer = new DiagramDrawer(graphics, true, 96))
                    {
                        graphics.Clear(Color.White);
                        connector.Draw(drawer, new DrawingParameters(false, false, false));
                    }
                    int line = (int)connector.StartPoint.Y;
                    bool Drawn(int fromX, int toX, int y) => Enumerable.Range(fromX, toX - fromX).Any(x => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb());
                    string kind = connector.GetType().FullName;
                    Assert.True(Drawn(190, 210, line), kind);
                    Assert.True(start == Drawn(100, 120, line - 3), kind);
                    Assert.True(end == Drawn(280, 298, line - 3), kind);
                }
            }
        }

        /// <summary>
        /// What the imports bring is drawn: an enumeration, and a connector in the straight line style that the
        /// imports' layout gives.
        /// </summary>
        [Fact]
        public void EnumerationsAndStraightConnectorsAreDrawn()
        {
            var order = AddClass("Order", new RectangleF(20, 20, 100, 60));
            var line = AddClass("OrderLine", new RectangleF(320, 20, 100, 60));
            var association = new ConcreteUmlRelation(new UmlAssociation(project, "")) { FromItem = order, ToItem = line, LineStyle = ElleRen.Core.DiagramItems.LineStyle.StraightWithGaps };
            project.Execute(new CreateCommand(association, diagram, ElementProjectVisibility.Project));
            association.CalculatePerimeterStartPosition();
            association.CalculatePerimeterEndPosition();
            var kind = new UmlEnumeration(project, "Kind");
            kind.AddEnumerationItem(new ElleRen.Core.DiagramItems.Fields.EnumerationItemField("Apple"));
            project.Execute(new CreateCommand(kind.CreateDiagramElement(new RectangleF(20, 200, 100, 80)), diagram, ElementProjectVisibility.Project));

            using (var bitmap = (Bitmap)new PngDiagramExporter(diagram).GetBitmap())
            {
                // the bitmap stands the diagram's area in the middle, with an even margin round it
                var area = diagram.GetBounds();
                area.Offset((area.Width - bitmap.Width) / 2, (area.Height - bitmap.Height) / 2);
                bool Drawn(RectangleF bounds) => Enumerable.Range((int)(bounds.Left - area.Left), (int)bounds.Width).Any(x => Enumerable.Range((int)(bounds.Top - area.Top), (int)bounds.Height)
                    .Any(y => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
                Assert.True(Drawn(new RectangleF(200, association.StartPoint.Y - 2, 40, 4)), "connector");
                Assert.True(Drawn(new RectangleF(25, 205, 90, 70)), "enumeration");
            }
        }
    
        /// <summary>
        /// A transition's arrowhead stands at its end, its wings 30 pixels back along the line (the
        /// end piece of the path ran the other way, and the wings reached back to its start).
        /// </summary>
        [Fact]
        public void TransitionArrowheadStandsAtItsEnd()
        {
            var idle = AddClass("Idle", new RectangleF(0, 0, 100, 60));
            var busy = AddClass("Busy", new RectangleF(300, 0, 100, 60));
            var transition = new ConcreteUmlTransition(new UmlTransition(project, "")) { FromItem = idle, ToItem = busy };
            project.Execute(new CreateCommand(transition, diagram, ElementProjectVisibility.Project));
            transition.CalculatePerimeterStartPosition();
            transition.CalculatePerimeterEndPosition();
            using (var bitmap = new Bitmap(420, 80))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var drawer = new DiagramDrawer(graphics, true, 96))
                {
                    graphics.Clear(Color.White);
                    transition.Draw(drawer, new DrawingParameters(false, false, false));
                }
                bool DrawnAbove(int x) => Enumerable.Range(5, 22).Any(y => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb());
                Assert.True(DrawnAbove(285));
                Assert.False(DrawnAbove(200));
            }
        }

        /// <summary>A shown transition name is written once above the line (the name stood twice, one line over the other).</summary>
        [Fact]
        public void TransitionNameIsWrittenOnce()
        {
            var idle = AddClass("Idle", new RectangleF(0, 40, 100, 60));
            var busy = AddClass("Busy", new RectangleF(300, 40, 100, 60));
            var transition = new ConcreteUmlTransition(new UmlTransition(project, "dawn")) { FromItem = idle, ToItem = busy, ShowName = true };
            project.Execute(new CreateCommand(transition, diagram, ElementProjectVisibility.Project));
            transition.CalculatePerimeterStartPosition();
            transition.CalculatePerimeterEndPosition();
            using (var bitmap = new Bitmap(420, 120))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var drawer = new DiagramDrawer(graphics, true, 96))
                {
                    graphics.Clear(Color.White);
                    transition.Draw(drawer, new DrawingParameters(false, false, false));
                }
                int line = (int)transition.StartPoint.Y;
                bool Drawn(int top, int bottom) => Enumerable.Range(170, 60).Any(x => Enumerable.Range(top, bottom - top).Any(y => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
                Assert.True(Drawn(line - 16, line - 3));
                Assert.False(Drawn(line - 40, line - 22));
            }
        }

        /// <summary>
        /// A mind map is laid out as nodes are added to its start, by its command and by the fast editor's text:
        /// no two nodes overlap, none stands above or left of the diagram, and each edge ends on its node.
        /// </summary>
        [Fact]
        public void MindMapNodesAddedByCommandAndFastEditorAreLaidOutApart()
        {
            var folder = new Folder(project) { Name = "Ideas" };
            project.AddFolder(folder);
            var map = new MindMap(folder);
            project.Execute(new AddNewDiagramCommand(folder, map, false));
            var start = new ConcreteMindMapStart(new MindMapStart(project, "Holiday")) { Bounds = new RectangleF(300, 300, 100, 50) };
            project.Execute(new CreateCommand(start, map, ElementProjectVisibility.Project));
            for (int i = 0; i < 3; i++)
                project.Execute(new AddMindMapNodeCommand(start, map, null));
            var lines = new[] { "Holiday" }.Concat(map.AllElements.OfType<ConcreteMindMapNode>().Select(x => "\t" + x.Name)).Concat(new[] { "\tBeach", "\t\tSand" });
            new FastPropertiesParser(project).ParseToElement(new List<IConcreteDiagramElement> { start }, string.Join(Environment.NewLine, lines));

            var nodes = map.AllElements.OfType<ConcreteMindMapNode>().Cast<IConcreteDiagramElement>().Append(start).ToList();
            Assert.Equal(6, nodes.Count);
            Assert.False(nodes.Any(a => nodes.Any(b => a != b && a.Bounds.IntersectsWith(b.Bounds))));
            Assert.All(nodes, x => Assert.True(x.Bounds.Left >= 0 && x.Bounds.Top >= 0));
            Assert.All(map.AllElements.OfType<ConcreteMindMapEdge>(), x => Assert.True(RectangleF.Inflate(x.ToItem.Bounds, 1, 1).Contains(x.EndPoint)));
        }

        /// <summary>The kind of a (nameless) BPMN task stands in its top left corner and its markers at its bottom; a plain task has neither.</summary>
        [Fact]
        public void BpmnTaskDrawsItsKindAndMarkers()
        {
            var task = new ConcreteBpmnTask(new BpmnTask(project, ""), new RectangleF(20, 20, 110, 70));
            project.Execute(new CreateCommand(task, diagram, ElementProjectVisibility.Project));
            bool Drawn(int left, int top)
            {
                using (var bitmap = new Bitmap(160, 110))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    using (var drawer = new DiagramDrawer(graphics, true, 96))
                    {
                        graphics.Clear(Color.White);
                        task.Draw(drawer, new DrawingParameters(false, false, false));
                    }
                    return Enumerable.Range(left, 16).Any(x => Enumerable.Range(top, 16).Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.6));
                }
            }
            Assert.False(Drawn(32, 27) || Drawn(66, 72));
            project.Execute(new SetActivityTaskTypeCommand(task.ModelElement, TaskType.UserTask));
            project.Execute(new SetActivityMarkerCommand(task.ModelElement, ActivityMarker.LoopMarker, ListAction.Toggle));
            Assert.True(Drawn(32, 27), "user task's figure");
            Assert.True(Drawn(66, 72), "loop marker");
        }

        /// <summary>
        /// An actor's stereotype stands under the figure above the name (it had no place, so it was not drawn),
        /// and the outline takes both in, so that an exported image holds them.
        /// </summary>
        [Fact]
        public void ActorsStereotypeStandsAboveItsName()
        {
            var actor = new ConcreteUmlActor(new UmlActor(project, "Clerk"), new RectangleF(40, 20, 50, 100));
            project.Execute(new CreateCommand(actor, diagram, ElementProjectVisibility.Project));
            project.Execute(new AddStereotypeCommand(actor.ModelElement, new Stereotype("employee")));
            using (var bitmap = new Bitmap(160, 180))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var drawer = new DiagramDrawer(graphics, true, 96))
                {
                    graphics.Clear(Color.White);
                    actor.Draw(drawer, new DrawingParameters(false, false, false));
                }
                Assert.InRange(actor.NameBounds.Top, 130, 150);
                Assert.True(Enumerable.Range(20, 100).Any(x => Enumerable.Range(123, (int)actor.NameBounds.Top - 124).Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.6)));
                Assert.True(actor.OutlineBounds.Bottom >= actor.NameBounds.Bottom);
            }
        }
    }
}
