/*
 * Creates default flow connectors. CreateRelationship builds an unnamed flow, copies the tool's
 * stereotype onto it when one is set and returns the concrete connector. The getters pair
 * BpmnDefaultFlow with its concrete type for RelationTool.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class DefaultFlowTool : RelationTool
    {
        /// <summary>
        /// Returns false, so this flow is reported as not symmetric, unlike the conditional flow.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public DefaultFlowTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            BpmnDefaultFlow ni = new BpmnDefaultFlow(Control.Project, "");
            // A null or empty stereotype is skipped.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                ni.Stereotypes.Add(Stereotype);
            }
            // The connector starts from an empty rectangle, and the cast throws if the item is not
            // a ConcreteRelation.
            ConcreteRelation connector = (ConcreteRelation)ni.GetConcreteItem(System.Drawing.RectangleF.Empty);
            return connector;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteBpmnDefaultFlow);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnDefaultFlow);
        }
    }
}
