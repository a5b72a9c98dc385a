/*
 * Exercises the catalog's selection, arrange, connector, label, grouping and shape-combining
 * commands on a class diagram that RibbonCommandTest.NewClassDiagram prepares. Each test places
 * elements with RibbonCommandTest.AddClass or Place and selects them with
 * RibbonCommandTest.Select. It then runs catalog commands through the main form's
 * ApplicationProcessor and checks bounds, the selection or the project's contents. Most tests end
 * with Undo, which shows that each command was recorded and can be reversed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition;
using Xunit;

namespace Tests.Program
{
    /// <summary>
    /// The ribbon's selection, arrange, connector and label entries, run through the main window's
    /// processor on a class diagram.
    /// </summary>
    public class ArrangeCommandTests
    {
        /// <summary>
        /// Builds an association between two placed elements, named by joining their names (Order
        /// and Line give OrderLine), and places it through RibbonCommandTest.Place, returning what
        /// Place returns.
        /// </summary>
        private static ConcreteUmlRelation Connect(MainForm mainForm, IConcreteDiagramElement from, IConcreteDiagramElement to)
        {
            return RibbonCommandTest.Place(mainForm, new ConcreteUmlRelation(new UmlAssociation(mainForm.Project, from.Name + to.Name)) { FromItem = from, ToItem = to });
        }

        [Fact]
        public void TheWholeGraphOfTheSelectedClassIsSelectedAndInvertingLeavesTheOthers()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(0, 0, 100, 60));
            var line = RibbonCommandTest.AddClass(mainForm, "Line", new RectangleF(200, 0, 100, 60));
            var product = RibbonCommandTest.AddClass(mainForm, "Product", new RectangleF(400, 0, 100, 60));
            // Order, Line and Product stand in a row and are joined by two associations, while
            // Customer stands alone below them.
            var customer = RibbonCommandTest.AddClass(mainForm, "Customer", new RectangleF(0, 200, 100, 60));
            var lines = Connect(mainForm, order, line);
            var products = Connect(mainForm, line, product);

            // from the order, through the line, to the product: the classes and both connectors
            RibbonCommandTest.Select(mainForm, order);
            processor.Execute(UIActionCatalog.SelectWholeGraph.Command);
            // Both sides are ordered by Name, so the order of the selection does not matter. The
            // expected set holds the three classes and the two connectors OrderLine and
            // LineProduct.
            Assert.Equal(new IConcreteDiagramElement[] { order, line, product, lines, products }.OrderBy(x => x.Name), processor.ContextSelection.Elements.OrderBy(x => x.Name));

            processor.Execute(UIActionCatalog.InvertSelection.Command);
            // Customer is the only element outside the graph, so inverting the selection leaves
            // just it.
            Assert.Same(customer, Assert.Single(processor.ContextSelection.Elements));
        }

        [Fact]
        public void TheElementSearchShowsTheFoundElementSelectedInItsDiagram()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(0, 0, 100, 60));
            RibbonCommandTest.AddClass(mainForm, "Line", new RectangleF(200, 0, 100, 60));

            // The command takes the element's Iid as its argument, and the other class, Line, must
            // stay unselected.
            processor.Execute(UIActionCatalog.SelectElement.Command, new CommandArgument(order.Iid));
            Assert.Same(order, Assert.Single(processor.ContextSelection.Elements));
        }

        [Fact]
        public void StepsMoveAndResizeTheSelectionAndTransposeTurnsARowIntoAColumn()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var first = RibbonCommandTest.AddClass(mainForm, "First", new RectangleF(100, 100, 100, 60));
            var second = RibbonCommandTest.AddClass(mainForm, "Second", new RectangleF(300, 100, 100, 60));
            RibbonCommandTest.Select(mainForm, first, second);

            // MoveRight shifts each selected box by 5 and Wider adds 10 to its width, as the
            // bounds below show: for First, 100 becomes 105 and width 100 becomes 110.
            processor.Execute(UIActionCatalog.MoveRight.Command);
            processor.Execute(UIActionCatalog.Wider.Command);
            Assert.Equal(new RectangleF(105, 100, 110, 60), first.Bounds);
            Assert.Equal(new RectangleF(305, 100, 110, 60), second.Bounds);

            // the row becomes a column at the same top left corner, each box turned on its diagonal
            processor.Execute(UIActionCatalog.Transpose.Command);
            // Width and height swap, so 110 × 60 becomes 60 × 110. Second's horizontal distance of
            // 200 from First (305 − 105) becomes a vertical one: 100 + 200 = 300.
            Assert.Equal(new RectangleF(105, 100, 60, 110), first.Bounds);
            Assert.Equal(new RectangleF(105, 300, 60, 110), second.Bounds);

            // Three undos reverse Transpose, Wider and MoveRight in that order, bringing First
            // back to its original box.
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(new RectangleF(100, 100, 100, 60), first.Bounds);
        }

        [Fact]
        public void DeletingAClassInAFlowLeadsItsIncomingConnectorOnAndUndoPutsItBack()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var diagram = processor.ContextDiagram;
            var start = RibbonCommandTest.AddClass(mainForm, "Start", new RectangleF(0, 0, 100, 60));
            var middle = RibbonCommandTest.AddClass(mainForm, "Middle", new RectangleF(200, 0, 100, 60));
            var end = RibbonCommandTest.AddClass(mainForm, "End", new RectangleF(400, 0, 100, 60));
            var into = Connect(mainForm, start, middle);
            var onward = Connect(mainForm, middle, end);
            RibbonCommandTest.Select(mainForm, middle);

            // With Middle selected, its incoming connector is redirected to End. Middle leaves
            // both the diagram and the project, and its outgoing connector leaves the diagram.
            processor.Execute(UIActionCatalog.DeleteAndReconnectRelationships.Command);
            Assert.Same(end, into.ToItem);
            Assert.False(diagram.Contains(middle, true));
            Assert.False(diagram.Contains(onward, true));
            Assert.Null(mainForm.Project.FindConcreteElement(middle.Uid));

            // A single Undo reverses both the removal and the redirection.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Same(middle, into.ToItem);
            Assert.True(diagram.Contains(middle, true) && diagram.Contains(onward, true));
        }

        [Fact]
        public void TheConnectorGetsABendWhereItsMenuWasOpenedLosesItAgainAndKeepsItsLockedStartAndRoutingInTheFile()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var order = RibbonCommandTest.AddClass(mainForm, "Order", new RectangleF(0, 0, 100, 60));
            var line = RibbonCommandTest.AddClass(mainForm, "Line", new RectangleF(300, 200, 100, 60));
            var relation = Connect(mainForm, order, line);
            // Two line points run from Order's right edge at (100, 30) to Line's left edge at
            // (300, 230), so their midpoint is (200, 130).
            relation.SetLinePoints(new List<PointF> { new PointF(100, 30), new PointF(300, 230) });
            RibbonCommandTest.Select(mainForm, relation);

            // The context point stands for where the connector's menu was opened, and AddPoint
            // inserts the bend there at index 1, between the start and the end.
            processor.ContextPoint = new Point(200, 130);
            processor.Execute(UIActionCatalog.AddPoint.Command);
            Assert.Equal(new PointF(200, 130), relation.ControlPoints[1]);
            // RemovePoint takes the bend out again, leaving only the two end points.
            processor.Execute(UIActionCatalog.RemovePoint.Command);
            Assert.Equal(2, relation.ControlPoints.Count);

            // the locked start keeps its height below the order's top when the order moves
            processor.Execute(UIActionCatalog.StartAbsoluteLock.Command);
            Assert.True(relation.StartPointAbsoluteLock);
            // The start's height below Order's top is measured before Order moves down by 50.
            float height = relation.StartPoint.Y - order.Bounds.Y;
            order.Bounds = new RectangleF(0, 50, 100, 60);
            // UpdatePoints recomputes the connector against the moved Order; the one-digit
            // precision allows for small rounding.
            relation.UpdatePoints();
            Assert.Equal(height, relation.StartPoint.Y - order.Bounds.Y, 1);

            // the lock and the automatic routing stay when the project is saved and opened
            processor.Execute(UIActionCatalog.SetAutoPath.Command);
            // Reopened hands back the relation as read from the saved project.
            var readRelation = RibbonCommandTest.Reopened<ConcreteUmlRelation>(mainForm);
            Assert.True(readRelation.StartPointAbsoluteLock);
            // The locked start's stored offset equals the height measured before Order moved.
            Assert.Equal(height, readRelation.StartAbsoluteLocalPosition, 1);
            Assert.Equal(AutoPathType.Auto, readRelation.AutoPath);

            // Two undos reverse SetAutoPath first and then the lock.
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.False(relation.StartPointAbsoluteLock);
        }

        [Fact]
        public void TheActorsNameGoesToItsLeftIsAnchoredBelowAgainAndUndoPutsItBelow()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            // The actor at (100, 100), 50 × 120, has its vertical middle at 100 + 120 / 2 = 160.
            var actor = RibbonCommandTest.Place(mainForm, new ConcreteUmlActor(new UmlActor(mainForm.Project, "Clerk")) { Bounds = new RectangleF(100, 100, 50, 120) });
            var label = actor.NameLabel;
            // The label gets a size of 40 × 14 so its left placement can be checked against the
            // actor's left edge, and below keeps its starting relative position for the final
            // check.
            label.Bounds = new RectangleF(0, 0, 40, 14);
            var below = label.RelativePosition;
            RibbonCommandTest.Select(mainForm, actor);

            processor.Execute(UIActionCatalog.LabelPositionLeft.Command);
            Assert.Equal(LabelAnchorType.Left, label.AnchorType);
            Assert.True(label.Bounds.Right < actor.Bounds.Left);
            // Anchored left, the label's position lies at the actor's vertical middle, 160, to one
            // digit.
            Assert.Equal(actor.Bounds.Top + actor.Bounds.Height / 2, label.Position.Y, 1);

            // anchored below the actor again, where it stands now
            var position = label.Position;
            processor.Execute(UIActionCatalog.DefaultLabelAnchor.Command);
            Assert.Equal(LabelAnchorType.Bottom, label.AnchorType);
            // Resetting the anchor does not move the label, which stays where the left placement
            // put it.
            Assert.Equal(position, label.Position);

            // Two undos reverse both anchor changes, restoring the Bottom anchor and the original
            // relative position.
            processor.Execute(UIActionCatalog.Undo.Command);
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Equal(LabelAnchorType.Bottom, label.AnchorType);
            Assert.Equal(below, label.RelativePosition);
        }

        [Fact]
        public void UngroupingPutsTheClassesBackAndTakesTheGroupOutOfTheProject()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var diagram = processor.ContextDiagram;
            var first = RibbonCommandTest.AddClass(mainForm, "First", new RectangleF(0, 0, 100, 60));
            var second = RibbonCommandTest.AddClass(mainForm, "Second", new RectangleF(200, 0, 100, 60));
            RibbonCommandTest.Select(mainForm, first, second);
            // GroupMore wraps the two selected classes into one ElementGroup, and the group's
            // model element joins the project.
            processor.Execute(UIActionCatalog.GroupMore.Command);
            var group = Assert.Single(diagram.AllElements.OfType<ElementGroup>());
            Assert.Contains(group.ModelElement, mainForm.Project.AllModelElements);

            RibbonCommandTest.Select(mainForm, group);
            // Ungroup dissolves the group: the classes stay in the diagram while the group and its
            // model element leave.
            processor.Execute(UIActionCatalog.Ungroup.Command);
            Assert.True(diagram.Contains(first, false) && diagram.Contains(second, false));
            Assert.False(diagram.Contains(group, true));
            Assert.DoesNotContain(group.ModelElement, mainForm.Project.AllModelElements);

            // Undo brings back the group and its model element together.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.True(diagram.Contains(group, false));
            Assert.Contains(group.ModelElement, mainForm.Project.AllModelElements);
        }

        [Fact]
        public void TwoOverlappingSquaresBecomeTheirUnionOrTheSquareTheyShare()
        {
            using var mainForm = RibbonCommandTest.NewClassDiagram();
            var processor = mainForm.ApplicationProcessor;
            var diagram = processor.ContextDiagram;
            // Two 100 × 100 squares overlap in the 50 × 50 square from (50, 50) to (100, 100).
            var squares = new[] { new RectangleF(0, 0, 100, 100), new RectangleF(50, 50, 100, 100) }
                .Select(bounds => RibbonCommandTest.Place(mainForm, new ConcreteSimpleShape(new SimpleShape(mainForm.Project, "Square") { ShapeType = ShapeType.Rectangle }, bounds))).ToArray();

            RibbonCommandTest.Select(mainForm, squares);
            // The union spans (0, 0) to (150, 150). Its single outline has 8 corners, with a notch
            // at each of the two places where one square's edge meets the other, and the source
            // squares leave the diagram.
            processor.Execute(UIActionCatalog.UnionShapes.Command);
            var union = Assert.Single(diagram.AllElements.OfType<ConcretePolygonPath>());
            Assert.Equal(new RectangleF(0, 0, 150, 150), union.Bounds);
            Assert.Equal(8, Assert.Single(union.ModelElement.OriginalPolygons).Length);
            Assert.DoesNotContain(squares[0], diagram.AllElements);

            // Undo removes the union path, and the same squares are then selected again for the
            // intersection.
            processor.Execute(UIActionCatalog.Undo.Command);
            Assert.Empty(diagram.AllElements.OfType<ConcretePolygonPath>());
            RibbonCommandTest.Select(mainForm, squares);
            processor.Execute(UIActionCatalog.IntersectShapes.Command);
            // The intersection is the shared square, 50 × 50 at (50, 50).
            Assert.Equal(new RectangleF(50, 50, 50, 50), Assert.Single(diagram.AllElements.OfType<ConcretePolygonPath>()).Bounds);
        }
    }
}
