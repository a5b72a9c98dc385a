/*
 * Describes the flowchart diagram kind: a fixed type key, a project-supplied default name, the
 * Flowchart Flow item as the default relationship type and the process tool as the starting tool.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class FlowchartDiagram : Diagram
	{
		protected FlowchartDiagram()
		{
		}
		public override string TypeName
		{
			get { return "flowchart"; }
		}

		public FlowchartDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public FlowchartDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			// Written with a partial namespace path because no using directive imports the
			// Flowchart items.
			return typeof(DiagramItems.Flowchart.Flow);
		}

		public override ToolDefinition GetDefaultTool()
		{
			return FlowchartToolCatalog.ProcessTool;
		}
	}
}
