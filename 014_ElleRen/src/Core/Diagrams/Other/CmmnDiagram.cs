/*
 * Describes the CMMN diagram kind: a fixed type key, a project-supplied default name, Sentry as
 * the default relationship type and the case plan model tool as the starting tool.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Cmmn;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class CmmnDiagram : Diagram
	{
		protected CmmnDiagram()
		{
		}
		public override string TypeName
		{
			get { return "cmmn"; }
		}

		public CmmnDiagram(IDiagramOwner owner)
			: base(owner)
		{
			// Runs after the base constructor; a null owner or a null Project throws here.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public CmmnDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			return typeof(Sentry);
		}

		public override ToolDefinition GetDefaultTool()
		{
			return CmmnToolCatalog.CasePlanModelTool;
		}
	}
}
