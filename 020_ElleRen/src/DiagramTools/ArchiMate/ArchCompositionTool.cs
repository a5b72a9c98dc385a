/*
 * Supplies a relation tool that builds an ArchComposition, adds the tool's Stereotype when it is
 * non-empty, and returns the concrete relation element. Only IArchEntity items may be ends, and
 * IsSymmetric reports the relation as directional.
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
    public class ArchCompositionTool : RelationTool
    {
        public ArchCompositionTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // The relation is created unnamed, with an empty string.
            ArchComposition archComposition = new ArchComposition(this.Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                archComposition.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)archComposition.CreateDiagramElement();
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
            return typeof(ConcreteArchComposition);
        }

        public override Type GetElementType()
        {
            return typeof(ArchComposition);
        }
    }
}
