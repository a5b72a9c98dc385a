using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.FieldProcessing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Diagramming.Tools.ChainTool;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Diagrams.UmlDiagrams;
using ElleRen.Core.Projecting.Settings;
using ElleRen.Core.Projecting;
using ElleRen.DiagramControl;
using Xunit;

namespace Tests.CoreModel
{
    public class DiagramToolTests
    {
        private static void Drag(Tool tool, Point from, Point to, IConcreteDiagramElement fromElement = null, IConcreteDiagramElement toElement = null)
        {
            var pen = new PenModifiers { Mode = PenMode.Primary };
            tool.PenDown(new PenEventArgs(pen, from) { OverElement = fromElement });
            tool.PenMove(new PenEventArgs(pen, to) { OverElement = toElement });
            tool.PenUp(new PenEventArgs(pen, to) { OverElement = toElement });
        }

        private static (Project, UmlClassDiagram, CanvasProcessor) NewClassDiagram() => NewDiagram(folder => new UmlClassDiagram(folder) { Name = "Main" });

        private static (Project, T, CanvasProcessor) NewDiagram<T>(System.Func<Folder, T> make) where T : Diagram
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Orders" };
            project.AddFolder(folder);
            var diagram = make(folder);
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            var canvas = new CanvasProcessor(diagram, null, new GridSettings(false, false, 10), ApplicationToolSettings.Default);
            return (project, diagram, canvas);
        }

        /// <summary>
        /// The class tool draws a class where the pen is dragged, and the association tool
        /// dragged from one class to another connects them and their model elements; undo takes
        /// the connector away, off both classes, and the association off the classes, redo puts them back. A class dragged
        /// by the selection tool takes the connector's end along on its border; undo puts both back.
        /// A size handle of the selected class dragged by the selection tool resizes it (the drag
        /// drew a selection rectangle), the connector's end following; one undo gives both back.
        /// With resizing not allowed the handle resizes nothing.
        /// </summary>
        [Fact]
        public void ClassToolDrawsClassesAndAssociationToolConnectsThem()
        {
            var (project, diagram, canvas) = NewClassDiagram();

            Drag(UmlToolCatalog.ClassTool.CreateTool(canvas, new ToolParameters()), new Point(10, 10), new Point(130, 90));
            Drag(UmlToolCatalog.ClassTool.CreateTool(canvas, new ToolParameters()), new Point(300, 10), new Point(420, 90));
            var classes = diagram.AllElements.OfType<ConcreteUmlClass>().ToList();
            Assert.Equal(2, classes.Count);
            Assert.Equal(new RectangleF(10, 10, 120, 80), classes[0].Bounds);

            Drag(UmlToolCatalog.AssociationTool.CreateTool(canvas, new ToolParameters()), new Point(70, 50), new Point(360, 50), classes[0], classes[1]);
            var association = Assert.Single(diagram.AllElements.OfType<ConcreteUmlRelation>());
            Assert.Same(classes[0], association.FromItem);
            Assert.Same(classes[1], association.ToItem);
            var model = Assert.IsType<UmlAssociation>(association.ModelElement);
            Assert.Same(classes[0].ModelElement, model.FromItem);
            Assert.Same(classes[1].ModelElement, model.ToItem);
            Assert.Same(model, Assert.Single(classes[1].ModelElement.Relations));

            project.Undo();
            Assert.Empty(diagram.AllElements.OfType<ConcreteUmlRelation>());
            Assert.Empty(classes[0].ModelElement.Relations);
            Assert.Empty(classes[0].Relationships.Concat(classes[1].Relationships));
            project.Redo();
            Assert.Same(model, Assert.Single(classes[0].ModelElement.Relations));
            Assert.Same(association, Assert.Single(classes[1].Relationships));

            PointF end = association.EndPoint;
            Drag(CommonToolCatalog.SelectionTool.CreateTool(canvas, new ToolParameters()), new Point(360, 50), new Point(540, 170), classes[1], classes[1]);
            Assert.Equal(new PointF(end.X + 180, end.Y + 120), association.EndPoint);
            Assert.Equal(association.EndPoint, association.AllPoints.Last());
            project.Undo();
            Assert.Equal(end, association.EndPoint);

            canvas.Selection.SelectElement(classes[1]);
            var handle = new PenModifiers { Mode = PenMode.Primary, Grip = new ItemGrip(GripType.Left) };
            Tool tool = CommonToolCatalog.SelectionTool.CreateTool(canvas, new ToolParameters());
            tool.PenDown(new PenEventArgs(handle, new Point(290, 50)));
            tool.PenMove(new PenEventArgs(handle, new Point(250, 50)));
            tool.PenUp(new PenEventArgs(handle, new Point(250, 50)));
            Assert.Equal(new RectangleF(260, 10, 160, 80), classes[1].Bounds);
            Assert.Equal(end.X - 40, association.EndPoint.X);
            project.Undo();
            Assert.Equal(new RectangleF(300, 10, 120, 80), classes[1].Bounds);
            Assert.Equal(end, association.EndPoint);

            canvas.AllowedResizing = false;
            canvas.Selection.SelectElement(classes[1]);
            tool.PenDown(new PenEventArgs(handle, new Point(290, 50)));
            tool.PenUp(new PenEventArgs(handle, new Point(250, 50)));
            Assert.Equal(new RectangleF(300, 10, 120, 80), classes[1].Bounds);
        }

        /// <summary>
        /// The multi-element insert (chain) tool given the class tool makes one class for each
        /// non-empty line typed after the area is dragged, side by side across the area; one
        /// undo takes them all away.
        /// </summary>
        [Fact]
        public void ChainToolInsertsOneElementOfTheGivenToolForEachTypedLine()
        {
            var (project, diagram, canvas) = NewClassDiagram();

            Tool tool = CommonToolCatalog.ChainTool.CreateTool(canvas, new ChainToolParameters(UmlToolCatalog.ClassTool));
            Drag(tool, new Point(0, 0), new Point(500, 80));
            tool.ConfirmText("Order" + System.Environment.NewLine + "Line" + System.Environment.NewLine + System.Environment.NewLine + "Product");

            var classes = diagram.AllElements.OfType<ConcreteUmlClass>().OrderBy(x => x.Bounds.X).ToList();
            Assert.Equal(new[] { "Order", "Line", "Product" }, classes.Select(x => x.ModelElement.Name));
            Assert.Equal(new RectangleF(0, 0, 153, 80), classes[0].Bounds);
            Assert.Equal(new RectangleF(173, 0, 153, 80), classes[1].Bounds);

            project.Undo();
            Assert.Empty(diagram.AllElements);
        }

        /// <summary>
        /// The conditional node tool draws the node with its if, then and else regions nested in
        /// it, stacked from the top; one undo takes the node and its regions away.
        /// </summary>
        [Fact]
        public void ConditionalNodeToolDrawsTheNodeWithItsThreeRegions()
        {
            var (project, diagram, canvas) = NewDiagram(folder => new UmlActivityDiagram(folder) { Name = "Checkout" });

            Drag(UmlToolCatalog.ConditionalNodeTool.CreateTool(canvas, new ToolParameters()), new Point(20, 20), new Point(220, 260));

            var node = Assert.Single(diagram.AllElements.OfType<ConcreteUmlConditionalNode>());
            var regions = diagram.AllElements.OfType<ConcreteUmlActivityRegion>().OrderBy(x => x.Bounds.Y).ToList();
            Assert.Equal(new[] { "if", "then", "else" }, regions.Select(x => x.ModelElement.Name));
            Assert.All(regions, x => Assert.Same(node, x.Container));
            Assert.All(regions, x => Assert.True(node.Bounds.Contains(x.Bounds)));

            project.Undo();
            Assert.Empty(diagram.AllElements);
        }
    
        private static (Project, UmlSequenceDiagram, CanvasProcessor, List<ConcreteUmlLifeline>) NewSequenceDiagramWithTwoLifelines()
        {
            var (project, diagram, canvas) = NewDiagram(folder => new UmlSequenceDiagram(folder) { Name = "Ordering" });
            Drag(UmlToolCatalog.LifelineTool.CreateTool(canvas, new ToolParameters()), new Point(10, 10), new Point(110, 300));
            Drag(UmlToolCatalog.LifelineTool.CreateTool(canvas, new ToolParameters()), new Point(300, 10), new Point(400, 300));
            return (project, diagram, canvas, diagram.AllElements.OfType<ConcreteUmlLifeline>().ToList());
        }

        /// <summary>
        /// A call message dragged from one lifeline's line to another's joins them (through the
        /// activation bars made for it), at the height where it was dragged, inside its bars: only a
        /// lifeline's header answers to the pointer, so the message had no ends, and the command
        /// put it below the last message. Fitting its size, as renaming does, undoes without a grip.
        /// </summary>
        [Fact]
        public void CallMessageDraggedBetweenLifelinesJoinsThem()
        {
            var (project, diagram, canvas, lifelines) = NewSequenceDiagramWithTwoLifelines();

            Drag(UmlToolCatalog.CallSequenceActionTool.CreateTool(canvas, new ToolParameters()), new Point(60, 200), new Point(350, 200));

            var message = Assert.Single(diagram.AllElements.OfType<ConcreteUmlSequenceAction>());
            Assert.Same(lifelines[0], message.FromItem.Container);
            Assert.Same(lifelines[1], message.ToItem.Container);
            Assert.Equal(UmlSequenceActionType.Call, message.ModelElement.ActionType);
            Assert.Equal(200, message.StartPoint.Y);
            Assert.All(new[] { message.FromItem, message.ToItem }, x => Assert.InRange(200, x.Bounds.Top + 1, x.Bounds.Bottom - 1));
            var bounds = message.Bounds;
            project.Execute(new AutoSizeCommand(new List<IConcreteDiagramElement> { message }, true));
            project.Undo();
            Assert.Equal(bounds, message.Bounds);
        }

        /// <summary>
        /// The activation bars that a message placed between lifelines gets keep below the
        /// header, as a bar's preferred bounds do, whatever height the message takes (they were
        /// laid out from bounds higher up and came out with their bottom above their top).
        /// </summary>
        [Fact]
        public void MessageBetweenLifelinesGetsActivationBarsOfPositiveHeight()
        {
            var (project, diagram, canvas, lifelines) = NewSequenceDiagramWithTwoLifelines();

            project.Execute(new AddSequenceActionCommand(lifelines, diagram, canvas));

            var bars = diagram.AllElements.OfType<ConcreteUmlActivationBar>().ToList();
            Assert.Equal(2, bars.Count);
            Assert.All(bars, x => Assert.True(x.Bounds.Height > 0));
        }

        /// <summary>
        /// A message is named in place through its name field, its text, which is drawn over its
        /// line (the name field set the model's name, which the message neither took nor drew);
        /// undo takes the text away.
        /// </summary>
        [Fact]
        public void MessageNamedInPlaceIsDrawnWithItsName()
        {
            var (project, diagram, canvas, lifelines) = NewSequenceDiagramWithTwoLifelines();
            Drag(UmlToolCatalog.CallSequenceActionTool.CreateTool(canvas, new ToolParameters()), new Point(60, 200), new Point(350, 200));
            var message = Assert.Single(diagram.AllElements.OfType<ConcreteUmlSequenceAction>());

            project.Execute(new SetEditFieldCommand(message, message.GetNameField(), "placeOrder"));

            using (var bitmap = new Bitmap(420, 320))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                using (var drawer = new DiagramDrawer(graphics, true, 96))
                {
                    graphics.Clear(Color.White);
                    message.Draw(drawer, new DrawingParameters(false, false, false));
                }
                bool labelDrawn = Enumerable.Range(150, 100).Any(x => Enumerable.Range(182, 14).Any(y => bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
                Assert.True(labelDrawn);
            }
            Assert.Equal("placeOrder", message.GetFieldAt(new Point(200, 190))?.TextValue);
            project.Undo();
            Assert.True(string.IsNullOrEmpty(message.MessageText));
        }
    }
}
