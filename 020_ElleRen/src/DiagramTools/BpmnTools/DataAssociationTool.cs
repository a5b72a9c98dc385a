/*
 * Creates data association connectors. CreateRelationship builds an unnamed association, adds the
 * tool's stereotype if one is set and returns its concrete connector. The getters tell
 * RelationTool which model and concrete types it handles.
 */
using System;
using ElleRen.DiagramTools.BaseTools;
using ElleRen.Core.DiagramItems.Bpmn;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.BpmnTools
{
    public class DataAssociationTool : RelationTool
    {
        /// <summary>
        /// Returns false, so the association is reported as not symmetric.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public DataAssociationTool(SimDiagramControl control)
            : base(control)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            BpmnDataAssociation ni = new BpmnDataAssociation(Control.Project, "");
            // A null or empty stereotype adds nothing to the association.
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
            return typeof(ConcreteBpmnDataAssociation);
        }

        public override Type GetElementType()
        {
            return typeof(BpmnDataAssociation);
        }
    }
}
