/*
 * Creates conversation link connectors. CreateRelationship makes an unnamed link, copies the
 * tool's stereotype onto it when one is set and returns its concrete connector. The type getters
 * pair BpmnConversationLink with its concrete type.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class ConversationLinkTool : RelationTool
    {
        /// <summary>
        /// Returns true, so the link is reported as symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }

        public ConversationLinkTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            BpmnConversationLink ni = new BpmnConversationLink(Control.Project, "");
            // The stereotype is added only when it is non-null and non-empty.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                ni.Stereotypes.Add(Stereotype);
            }
            // The cast throws if the concrete item is not a ConcreteRelation.
            ConcreteRelation connector = (ConcreteRelation)ni.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return connector;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnConversationLink);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnConversationLink);
        }
    }
}
