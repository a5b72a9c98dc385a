/*
 * Describes the data flow diagram kind on top of BaseDataFlowDiagram: a fixed type key, a
 * project-supplied default name, DfdDataFlow as the default relationship type and the process tool
 * as the starting tool.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class DataFlowDiagram : BaseDataFlowDiagram
	{
		protected DataFlowDiagram()
		{
		}
		public override string TypeName
		{
			get { return "data-flow"; }
		}

		public DataFlowDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public DataFlowDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			// Assigned after base(owner, id) returns, so this name wins over any set earlier in
			// construction.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			return typeof(DfdDataFlow);
		}

		public override ToolDefinition GetDefaultTool()
		{
			return DfdToolCatalog.ProcessTool;
		}
	}
}
