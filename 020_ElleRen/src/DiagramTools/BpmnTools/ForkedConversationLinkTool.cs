/*
 * Creates forked conversation link connectors. CreateRelationship builds an unnamed link, adds the
 * tool's stereotype if one is set and returns its concrete connector. The type getters give
 * RelationTool the matching model and concrete types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class ForkedConversationLinkTool : RelationTool
    {
        /// <summary>
        /// Returns false, so the forked link is reported as not symmetric, while the plain
        /// conversation link reports true.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public ForkedConversationLinkTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            BpmnForkedConversationLink ni = new BpmnForkedConversationLink(Control.Project, "");
            // The stereotype is added only when it is non-null and non-empty.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                ni.Stereotypes.Add(Stereotype);
            }
            // The connector is built from an empty rectangle, and the cast throws if the item is
            // not a ConcreteRelation.
            ConcreteRelation connector = (ConcreteRelation)ni.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return connector;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnForkedConversationLink);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnForkedConversationLink);
        }
    }
}
