using System.Drawing;
using System.Linq;
using ElleRen.Core.Commands;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.UmlObjects;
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

        /// <summary>
        /// The class tool draws a class where the pen is dragged, and the association tool
        /// dragged from one class to another connects them; undo takes the connector away.
        /// </summary>
        [Fact]
        public void ClassToolDrawsClassesAndAssociationToolConnectsThem()
        {
            var project = new Project("Shop");
            var folder = new Folder(project) { Name = "Orders" };
            project.AddFolder(folder);
            var diagram = new UmlClassDiagram(folder) { Name = "Main" };
            project.Execute(new AddNewDiagramCommand(folder, diagram, false));
            var canvas = new CanvasProcessor(diagram, null, new GridSettings(false, false, 10), ApplicationToolSettings.Default);

            Drag(UmlToolCatalog.ClassTool.CreateTool(canvas, new ToolParameters()), new Point(10, 10), new Point(130, 90));
            Drag(UmlToolCatalog.ClassTool.CreateTool(canvas, new ToolParameters()), new Point(300, 10), new Point(420, 90));
            var classes = diagram.AllElements.OfType<ConcreteUmlClass>().ToList();
            Assert.Equal(2, classes.Count);
            Assert.Equal(new RectangleF(10, 10, 120, 80), classes[0].Bounds);

            Drag(UmlToolCatalog.AssociationTool.CreateTool(canvas, new ToolParameters()), new Point(70, 50), new Point(360, 50), classes[0], classes[1]);
            var association = Assert.Single(diagram.AllElements.OfType<ConcreteUmlRelation>());
            Assert.Same(classes[0], association.FromItem);
            Assert.Same(classes[1], association.ToItem);
            Assert.IsType<UmlAssociation>(association.ModelElement);

            project.Undo();
            Assert.Empty(diagram.AllElements.OfType<ConcreteUmlRelation>());
        }
    }
}
