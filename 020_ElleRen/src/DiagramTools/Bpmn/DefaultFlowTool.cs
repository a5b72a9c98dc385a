/*
 * Canvas tool for BPMN default flows: built from a canvas, a tool definition and parameters, it
 * creates an unnamed default flow, passes it to AddStereotypeTo, and returns the flow's diagram
 * relation.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Bpmn
{
    public class DefaultFlowTool : RelationTool
    {        
        public override bool IsSymmetric()
        {
            return false;
        }

        public DefaultFlowTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters) { }

        public override ConcreteRelation CreateRelationship()
        {
            // The flow starts with an empty name; the cast below throws InvalidCastException if
            // its diagram element is not a ConcreteRelation.
            var defaultFlow = new BpmnDefaultFlow(Canvas.Project, "");

            AddStereotypeTo(defaultFlow);

            return (ConcreteRelation)defaultFlow.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDefaultFlow);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnDefaultFlow);
        }
    }
}
