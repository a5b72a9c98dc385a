/*
 * Relation tool that creates JSD connection ends. CreateRelationship builds a ConnectionEnd with
 * an empty name, adds the tool's stereotype when one is set, and returns the concrete relation.
 * IsSymmetric reports false to the base RelationTool.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class ConnectionEndTool : RelationTool
    {
        public ConnectionEndTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnectionEnd);
        }

        public override Type GetElementType()
        {
            return typeof(ConnectionEnd);
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override ConcreteRelation CreateRelationship()
        {
            var element = new ConnectionEnd(this.Control.Project, "");
            // A null or empty stereotype is skipped, so no blank stereotype entry is added.
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                element.Stereotypes.Add(Stereotype);
            }
            // The model element's concrete item is what the base tool receives and places.
            ConcreteConnectionEnd relation = (ConcreteConnectionEnd)element.GetConcreteItem();
            return relation;
        }
    }
}
