/*
 * Draws ArchComposition relationships: CreateRelationship builds an unnamed ArchComposition in the
 * project, attaches the tool's current stereotype when one is set and returns the relationship's
 * concrete diagram item. Only elements implementing IArchEntity may be ends, and the relationship
 * is not symmetric.
 */
using System;

namespace ElleRen.DiagramTools.ArchiMateTools
{
    using Core.DiagramItems.Archimate;
    using Core.DiagramItems.Archimate.Relationships;
    using Core.DiagramItems.Concrete;
    using Core.Projecting;
    using BaseTools;

    public class ArchCompositionTool : RelationTool
    {
        public ArchCompositionTool(SimDiagramControl control)
            : base(control)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var relationship = new ArchComposition(Control.Project, "");
            // A null or empty stereotype adds nothing, so the relationship then starts without
            // stereotypes.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                relationship.Stereotypes.Add(Stereotype);
            }
            var newElement = relationship.GetConcreteItem() as ConcreteRelation;

            return newElement;
        }

        protected override bool CanBeItemInRelation(ModelElement item)
        {
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            return false;
        }
        
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchComposition);
        }

        public override Type GetElementType()
        {
            return typeof(ArchComposition);
        }
    }
}
