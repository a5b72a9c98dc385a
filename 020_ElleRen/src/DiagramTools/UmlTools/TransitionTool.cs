/*
 * A diagram tool that draws UML state transitions. It builds on AssociationTool with the
 * Transition relation type and overrides only the relation factory and the type queries. Each
 * transition is created unnamed and gets the tool's stereotype only when that stereotype is
 * non-empty.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Decorations;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.UmlTools
{
    public class TransitionTool : AssociationTool
    {
        public TransitionTool(SimDiagramControl control)
            : base(control, ElleRen.Core.DiagramItems.UmlObjects.UmlRelationType.Transition)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var item = new UmlTransition(Control.Project, "");
            
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                item.Stereotypes.Add(Stereotype.ToString());
            }

            // The concrete relation is returned without a parent diagram or end items; anything
            // further is left to the base tool.
            var concreteItem = (ConcreteRelation)item.GetConcreteItem();
            return concreteItem;
        }

        
        public override System.Type GetElementType()
        {
            return typeof(UmlTransition);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlTransition);
        }
    }
}
