/*
 * Canvas tool that connects flowchart items with Flow relations. CreateRelationship builds a Flow
 * model element with an empty name in the canvas's project, adds a stereotype through
 * AddStereotypeTo, and hands back its diagram element. CanBeItemInRelation limits the items it
 * accepts to flowchart items and diagram references, and IsSymmetric returns false for this
 * relation.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Flowchart;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Associations;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Flowchart
{
    public class FlowTool : RelationTool
    {
        public FlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            var association = new Flow(Canvas.Project, "");
            AddStereotypeTo(association);

            // Throws InvalidCastException if the created diagram element is not a
            // ConcreteRelation.
            return (ConcreteRelation)association.CreateDiagramElement(RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is IFlowChartItem || item is DiagramReference;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteFlow);
        }

        public override System.Type GetElementType()
        {
            return typeof(Flow);
        }
    }
}
