/*
 * Defines a serializable hierarchical task analysis diagram kind. New instances take a default
 * name from the owner's project, no default relationship type is given, and the task tool is the
 * default tool.
 */
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class HierarchicalTaskAnalysisDiagram : Diagram
	{
		protected HierarchicalTaskAnalysisDiagram()
		{
		}
		/// <summary>
		/// This is a fixed identifier for this diagram kind, distinct from "gane-sarson-data-flow".
		/// </summary>
		public override string TypeName { get { return "hierarchical-task-analysis"; } }

		public HierarchicalTaskAnalysisDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public HierarchicalTaskAnalysisDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			return null;
		}

		public override ToolDefinition GetDefaultTool()
		{
			return HtaToolCatalog.TaskTool;
		}
	}
}
