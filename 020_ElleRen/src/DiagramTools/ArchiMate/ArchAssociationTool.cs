/*
 * Supplies a relation tool that builds an ArchAssociation, adds the tool's Stereotype when it is
 * non-empty, and returns its concrete relation element. Ends must be IArchEntity items, and the
 * relation is reported as not symmetric.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
    public class ArchAssociationTool : RelationTool
    {
        public ArchAssociationTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The relation starts unnamed; only a non-empty Stereotype is added to it.
            ArchAssociation archAssociation = new ArchAssociation(this.Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                archAssociation.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)archAssociation.CreateDiagramElement();
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            // A null item or one not implementing IArchEntity yields false.
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAssociation);
        }

        public override Type GetElementType()
        {
            return typeof(ArchAssociation);
        }
    }
}
