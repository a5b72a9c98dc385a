/*
 * Relation tool that creates JSD connectors. CreateRelationship builds a Connector with an empty
 * name, adds the tool's stereotype when one is set, and returns the concrete relation. IsSymmetric
 * reports true to the base RelationTool.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class ConnectorTool : RelationTool
    {
        public ConnectorTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnector);
        }

        public override Type GetElementType()
        {
            return typeof(Connector);
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        public override ConcreteRelation CreateRelationship()
        {
            var element = new Connector(this.Control.Project, "");
            // A null or empty stereotype is skipped, so no blank stereotype entry is added.
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                element.Stereotypes.Add(Stereotype);
            }
            // The model element's concrete item is what the base tool receives and places.
            ConcreteConnector relation = (ConcreteConnector)element.GetConcreteItem();
            return relation;
        }
    }
}
