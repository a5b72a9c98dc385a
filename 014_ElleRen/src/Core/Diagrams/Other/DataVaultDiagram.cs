/*
 * Changes only the type key, the project-supplied default name and the starting tool; the default
 * relationship type is not overridden, so the one from its base class applies.
 */
using System;

using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other
{
	/// <summary>
	/// Represents a data vault diagram, which is an extension of an 
	/// entity-relationship diagram.
	/// </summary>
	[Serializable]
	public class DataVaultDiagram : EntityRelationshipDiagram
	{
		protected DataVaultDiagram()
		{
		}
		public override string TypeName
		{
			get { return "data-vault"; }
		}

		public DataVaultDiagram(IDiagramOwner owner)
			: base(owner)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public DataVaultDiagram(IDiagramOwner owner, string id)
			: base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}

		public override ToolDefinition GetDefaultTool()
		{
			// The ERD catalog's entity tool is used here, not one from a separate catalog.
			return ErdToolCatalog.EntityTool;
		}
	}
}
