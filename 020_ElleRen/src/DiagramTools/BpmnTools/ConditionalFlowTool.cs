/*
 * Creates conditional flow connectors. CreateRelationship builds an unnamed flow, adds the tool's
 * stereotype when one is set and returns the concrete connector. The getters give RelationTool the
 * matching model and concrete types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class ConditionalFlowTool : RelationTool
    {
        /// <summary>
        /// Returns true, so this relation is reported as symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }

        public ConditionalFlowTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            BpmnConditionalFlow ni = new BpmnConditionalFlow(Control.Project, "");
            // A null or empty stereotype is skipped, leaving the flow with only the stereotypes it
            // was constructed with.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                ni.Stereotypes.Add(Stereotype);
            }
            // The connector comes from an empty rectangle, and the cast throws if the item is not
            // a ConcreteRelation.
            ConcreteRelation connector = (ConcreteRelation)ni.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return connector;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnConditionalFlow);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnConditionalFlow);
        }
    }
}
