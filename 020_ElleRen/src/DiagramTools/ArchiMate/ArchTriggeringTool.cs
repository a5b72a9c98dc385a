/*
 * Draws triggering relationships between ArchiMate entities. CreateRelationship creates the model
 * relation, optionally stereotyped, and returns its diagram connector. CanBeItemInRelation admits
 * only IArchEntity items, and IsSymmetric reports false to the RelationTool base.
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
	public class ArchTriggeringTool : RelationTool
	{
		public ArchTriggeringTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
		{
			// The name is left empty, and a stereotype is added only when Stereotype holds a
			// non-empty value.
			var triggering = new ArchTriggering(Canvas.Project, string.Empty);
			if (!string.IsNullOrEmpty(Stereotype))
			{
				triggering.AddStereotype(Stereotype);
			}
			// The cast fails with InvalidCastException if CreateDiagramElement yields anything
			// other than a ConcreteRelation.
			return (Core.DiagramItems.Concrete.ConcreteRelation) triggering.CreateDiagramElement();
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
            return typeof (ConcreteArchTriggering);
        }

        public override Type GetElementType()
        {
            return typeof (ArchTriggering);
        }

        #endregion
	}
}
