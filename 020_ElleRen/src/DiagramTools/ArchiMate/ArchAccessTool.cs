/*
 * Supplies a relation tool that builds an ArchAccess relationship, tags it with the tool's
 * Stereotype when one is set, and returns its concrete diagram element. Only IArchEntity items are
 * accepted as ends, and the relation is reported as not symmetric.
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
    public class ArchAccessTool : RelationTool
    {
        public ArchAccessTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The model relation starts with an empty name, where the entity tools ask the project
            // for a default name.
            ArchAccess archAccess = new ArchAccess(this.Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                archAccess.AddStereotype(Stereotype);
            }
            // The cast throws InvalidCastException if CreateDiagramElement yields something other
            // than a ConcreteRelation.
            return (ConcreteRelation)archAccess.CreateDiagramElement();
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is IArchEntity;
        }

        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteArchAccess);
        }

        public override Type GetElementType()
        {
            return typeof(ArchAccess);
        }
    }
}
