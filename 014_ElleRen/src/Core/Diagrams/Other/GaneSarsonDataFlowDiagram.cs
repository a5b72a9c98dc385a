/*
 * Defines a serializable data flow diagram kind. Each new instance is named by its owner's
 * project, uses DfdDataFlow as its default relationship type, and offers the DFD catalog's process
 * tool as its default tool.
 */
using ElleRen.Core.DiagramItems.DataFlow;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class GaneSarsonDataFlowDiagram : BaseDataFlowDiagram
	{
		protected GaneSarsonDataFlowDiagram()
		{
		}
		public override string TypeName { get { return "gane-sarson-data-flow"; } }

		public GaneSarsonDataFlowDiagram(IDiagramOwner owner)
			: base(owner)
		{
			// This runs after base(owner) and dereferences owner, so a null owner throws a
			// NullReferenceException here.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public GaneSarsonDataFlowDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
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
