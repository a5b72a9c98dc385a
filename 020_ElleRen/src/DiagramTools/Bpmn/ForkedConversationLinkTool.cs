/*
 * Canvas tool for BPMN forked conversation links: each link starts unnamed, receives the tool's
 * stereotype when one is set, and is returned as its diagram relation; the getters name the model
 * and diagram types.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Bpmn
{
    public class ForkedConversationLinkTool : RelationTool
    {        
        public override bool IsSymmetric()
        {
            return false;
        }

        public ForkedConversationLinkTool(CanvasProcessor canvas) : base(canvas) { }

        public override ConcreteRelation CreateRelationship()
        {
            var forkedConversationLink = new BpmnForkedConversationLink(Canvas.Project, "");

            // A null or empty Stereotype adds nothing, so the link then carries no stereotype from
            // this tool.
            if (!string.IsNullOrEmpty(Stereotype))
                forkedConversationLink.AddStereotype(Stereotype);

            return (ConcreteRelation)forkedConversationLink.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnForkedConversationLink);
        }

        public override System.Type GetElementType()
        {
            return typeof(BpmnForkedConversationLink);
        }
    }
}
