/*
 * Canvas tool for BPMN sequence flows: it creates an unnamed sequence flow, adds the tool's
 * stereotype only when one is set, and returns the flow's diagram element cast to
 * ConcreteRelation.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class SequenceFlowTool : RelationTool
    {        
        public override bool IsSymmetric()
        {
            return false;
        }

        public SequenceFlowTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteRelation CreateRelationship()
        {
            var sequenceFlow = new BpmnSequenceFlow(Canvas.Project, "");

            if (!string.IsNullOrEmpty(Stereotype))
                sequenceFlow.AddStereotype(Stereotype);

            // The diagram element is made from an empty rectangle; the cast throws
            // InvalidCastException if it is not a ConcreteRelation.
            return (ConcreteRelation)sequenceFlow.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnSequenceFlow);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnSequenceFlow);
        }
    }
}
