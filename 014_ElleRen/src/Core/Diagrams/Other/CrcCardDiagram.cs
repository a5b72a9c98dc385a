/*
 * Describes the CRC card diagram kind: a fixed type key, a project-supplied default name and the
 * CRC card tool as the starting tool, with no default relationship type.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	[Serializable]
	public class CrcCardDiagram : Diagram
	{
		protected CrcCardDiagram()
		{
		}
		public override string TypeName
		{
			get { return "crc-cards"; }
		}

		public CrcCardDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public CrcCardDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		protected override Type GetDefaultRelationshipSystemType()
		{
			// Null means no relationship type is named as the default for this kind.
			return null;
		}

		public override ToolDefinition GetDefaultTool()
		{
			return CrcToolCatalog.CrcCardTool;
		}
	}
}
