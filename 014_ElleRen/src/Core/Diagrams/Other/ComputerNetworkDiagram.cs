/*
 * Describes the computer network diagram kind: a fixed type key, a project-supplied default name,
 * UniversalConnector for relationships and the computer tool first.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class ComputerNetworkDiagram : Diagram
	{
		protected ComputerNetworkDiagram()
		{
		}
		public override string TypeName
		{
			get { return "computer-network"; }
		}

		public ComputerNetworkDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public ComputerNetworkDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			// The id goes to the base constructor; only the name is chosen here, by the project.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			// A general connector type, not a notation-specific one, is the default here.
			return typeof(UniversalConnector);
		}

		public override ToolDefinition GetDefaultTool()
		{
			return ComputerNetworkToolCatalog.ComputerTool;
		}
	}
}
