/*
 * Describes the concurrency diagram kind, which reuses UML parts: a fixed type key, a
 * project-supplied default name, UmlAssociation as the default relationship type and the lifeline
 * tool as the starting tool.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class ConcurrencyDiagram : Diagram
	{
		protected ConcurrencyDiagram()
		{
		}
		public override string TypeName
		{
			get { return "concurrency"; }
		}

		public ConcurrencyDiagram(IDiagramOwner owner)
			: base(owner)
		{
			// Asked for after base(owner) has run; owner and its Project must not be null.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public ConcurrencyDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			return typeof(UmlAssociation);
		}

		public override ToolDefinition GetDefaultTool()
		{
			return UmlToolCatalog.LifelineTool;
		}
	}
}
