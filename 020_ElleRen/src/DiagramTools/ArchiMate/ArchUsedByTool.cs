/*
 * Builds used-by relationships. CreateRelationship pairs an ArchUsedBy model relation, optionally
 * stereotyped, with its diagram connector. Only items implementing IArchEntity pass
 * CanBeItemInRelation, and the relation is reported as not symmetric.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	public class ArchUsedByTool : RelationTool
	{
		public ArchUsedByTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
		{
			// The relation starts unnamed, with an empty string, and no stereotype is added when
			// Stereotype is null or empty.
			var usedBy = new ArchUsedBy(Canvas.Project, string.Empty);
			if (!string.IsNullOrEmpty(Stereotype))
			{
				usedBy.AddStereotype(Stereotype);
			}
			// The explicit cast throws InvalidCastException if the created element is not a
			// ConcreteRelation.
			return (Core.DiagramItems.Concrete.ConcreteRelation) usedBy.CreateDiagramElement();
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
            return typeof (ConcreteArchUsedBy);
        }

        public override Type GetElementType()
        {
            return typeof (ArchUsedBy);
        }

        #endregion
	}
}
