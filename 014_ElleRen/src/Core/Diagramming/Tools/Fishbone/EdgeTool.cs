/*
 * Draws fishbone edges: CreateRelationship makes an Edge in the canvas's project, adds a
 * stereotype and returns its diagram element, while the other overrides accept any item as an end,
 * report the relation as not symmetric and give the Edge and ConcreteEdge types.
 */
using ElleRen.Core.DiagramItems.Fishbone;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Fishbone
{
    public class EdgeTool : RelationTool
    {
        public EdgeTool(CanvasProcessor canvas, ToolDefinition definition,
            ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            Edge edge = new Edge(Canvas.Project, "");
            AddStereotypeTo(edge);
            // This cast throws InvalidCastException if CreateDiagramElement returns anything other
            // than a ConcreteEdge.
            return (ConcreteEdge)edge.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return true;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteEdge);
        }

        public override System.Type GetElementType()
        {
            return typeof (Edge);
        }
    }
}
