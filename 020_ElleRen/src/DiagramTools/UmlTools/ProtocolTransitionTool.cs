/*
 * A diagram tool that draws UML protocol transitions. It reuses AssociationTool, passing the
 * ProtocolTransition relation type, and replaces only the relation factory and the type queries.
 * The factory creates an unnamed UmlProtocolTransition and adds the tool's stereotype only when
 * that stereotype is non-empty.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Decorations;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.UmlTools
{
    public class ProtocolTransitionTool : AssociationTool
    {
        public ProtocolTransitionTool(SimDiagramControl control)
            : base(control, UmlRelationType.ProtocolTransition)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // An empty name is passed here, unlike the entity tools, which ask the project for a
            // default name.
            var item = new UmlProtocolTransition(Control.Project, "");
            
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                item.Stereotypes.Add(Stereotype.ToString());
            }

            // The concrete item is returned as a plain ConcreteRelation; no diagram or end items
            // are attached here.
            var concreteItem = (ConcreteRelation)item.GetConcreteItem();
            return concreteItem;
        }
        
        public override System.Type GetElementType()
        {
            return typeof(UmlProtocolTransition);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlProtocolTransition);
        }
    }
}
