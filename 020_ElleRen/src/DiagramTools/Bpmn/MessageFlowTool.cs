/*
 * Canvas tool for BPMN message flows: it creates an unnamed message flow, adds the tool's
 * stereotype when one is set, and returns the flow's diagram element cast to ConcreteRelation.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class MessageFlowTool : RelationTool
    {        
        public override bool IsSymmetric()
        {
            return false;
        }

        public MessageFlowTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteRelation CreateRelationship()
        {
            var messageFlow = new BpmnMessageFlow(Canvas.Project, "");

            // string.IsNullOrEmpty skips both null and empty stereotypes, so no blank stereotype
            // is added here.
            if (!string.IsNullOrEmpty(Stereotype))
                messageFlow.AddStereotype(Stereotype);

            return (ConcreteRelation)messageFlow.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnMessageFlow);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnMessageFlow);
        }
    }
}
