/*
 * Diagram tool for ArchAccess relationships between ArchiMate entities, building each relation in
 * the control's project and reporting its model and concrete types.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Archimate;
using ElleRen.Core.DiagramItems.Archimate.Relationships;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.ArchiMateTools {

	public class ArchAccessTool : RelationTool {

		public ArchAccessTool(SimDiagramControl control) : base(control) {
		}

		public override ConcreteRelation CreateRelationship() {
			// Created with an empty name; a stereotype is added only when one is set.
			ArchAccess archAccess = new ArchAccess(Control.Project, "");
			if (!String.IsNullOrEmpty(Stereotype))
				archAccess.Stereotypes.Add(Stereotype);
			
			return (ConcreteRelation)archAccess.GetConcreteItem(RectangleF.Empty);
		}

		protected override bool CanBeItemInRelation(ModelElement item) {
			// Only IArchEntity items may be endpoints.
			return item is IArchEntity;
		}

		public override bool IsSymmetric() {
			// Returns false: the relation is not symmetric.
			return false;
		}

		public override Type GetConcreteElementType() {
			return typeof(ConcreteArchAccess);
		}

		public override Type GetElementType() {
			return typeof(ArchAccess);
		}

	}
}
