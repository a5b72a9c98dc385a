/*
 * Draws specialization relationships. CreateRelationship builds the model relation and its diagram
 * connector, and CanBeItemInRelation accepts only items that implement IArchEntity. The remaining
 * overrides report the relation as not symmetric and name its model and concrete types.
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
	public class ArchSpecializationTool : RelationTool
	{
		public ArchSpecializationTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
		{
			// The relation gets an empty name, and a stereotype is attached only when the tool's
			// Stereotype is neither null nor empty.
			var specialization = new ArchSpecialization(Canvas.Project, string.Empty);
			if (!string.IsNullOrEmpty(Stereotype))
			{
				specialization.AddStereotype(Stereotype);
			}
			// The explicit cast throws InvalidCastException if the created diagram element is not
			// a ConcreteRelation.
			return (Core.DiagramItems.Concrete.ConcreteRelation) specialization.CreateDiagramElement();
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
            return typeof (ConcreteArchSpecialization);
        }

        public override Type GetElementType()
        {
            return typeof (ArchSpecialization);
        }

        #endregion
	}
}
