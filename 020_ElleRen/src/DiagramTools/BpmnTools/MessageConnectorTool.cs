/*
 * Creates message connectors. CreateRelationship builds an unnamed connector, copies the tool's
 * stereotype onto it when one is set and returns its concrete form. The getters give RelationTool
 * the matching model and concrete types.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class MessageConnectorTool : RelationTool
    {
        /// <summary>
        /// Returns true, so the message connector is reported as symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }

        public MessageConnectorTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            BpmnMessageConnector ni = new BpmnMessageConnector(Control.Project, "");
            // A null or empty stereotype adds nothing to the connector.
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
            return typeof(ConcreteBpmnMessageConnector);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnMessageConnector);
        }
    }
}
