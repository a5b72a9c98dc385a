/*
 * Describes the IDEF1X entity-relationship diagram kind directly on Diagram, not on
 * EntityRelationshipDiagram: a fixed type key, a project-supplied default name, Idef1xRelationship
 * as the default relationship type and the IDEF1X catalog's entity tool as the starting tool.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class EntityRelationshipIDEF1XDiagram : Diagram
	{
		protected EntityRelationshipIDEF1XDiagram()
		{
		}
		public override string TypeName
		{
			get { return "entity-relationship-idef1x"; }
		}

		public EntityRelationshipIDEF1XDiagram(IDiagramOwner owner)
			: base(owner)
		{
			// Throws if owner or its Project is null.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public EntityRelationshipIDEF1XDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			return typeof(Idef1xRelationship);
		}

		public override ToolDefinition GetDefaultTool()
		{
			return ErdIdef1xToolCatalog.EntityTool;
		}
	}
}
