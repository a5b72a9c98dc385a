/*
 * Relation tool that creates JSD connection starts. CreateRelationship builds a ConnectionStart
 * with an empty name, adds the tool's stereotype when one is set, and returns the concrete
 * relation. IsSymmetric reports true to the base RelationTool.
 */
using System;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.JsdTools
{
    public class ConnectionStartTool : RelationTool
    {
        public ConnectionStartTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnectionStart);
        }

        public override Type GetElementType()
        {
            return typeof(ConnectionStart);
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        public override ConcreteRelation CreateRelationship()
        {
            var element = new ConnectionStart(this.Control.Project, "");
            // A null or empty stereotype is skipped, so no blank stereotype entry is added.
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                element.Stereotypes.Add(Stereotype);
            }
            // The model element's concrete item is what the base tool receives and places.
            ConcreteConnectionStart relation = (ConcreteConnectionStart)element.GetConcreteItem();
            return relation;
        }
    }
}
