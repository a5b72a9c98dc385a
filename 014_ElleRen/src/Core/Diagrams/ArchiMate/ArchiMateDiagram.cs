using System;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.Core.Diagrams.ArchiMate
{
	/// <summary>
	/// A Diagram containing ArchiMate diagram elements.
	/// </summary>
	[System.Serializable()]
	public class ArchiMateDiagram : Diagram
	{
		protected ArchiMateDiagram()
		{
		}

		/// <summary>
		/// Type key that identifies ArchiMate diagrams; keep it stable, since it distinguishes this
		/// diagram kind from others.
		/// </summary>
		public override string TypeName
		{
			get
			{
				return "archimate";
			}
		}


		public ArchiMateDiagram(IDiagramOwner owner) : base(owner)
		{
			// The default name comes from the owner's project and is assigned only after the base
			// constructor has run.
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}


		public ArchiMateDiagram(IDiagramOwner owner, string id) : base(owner, id)
		{
			this.Name = owner.Project.GetDefaultNameForDiagram(this);
		}



		/// <summary>
		/// Returns the SystemType of the default relationship for this Diagram.
		/// Override this method to return a different default Relationship for a specific
		/// Diagram type.
		/// </summary>
		/// <returns>The SystemType of default relationship for this Diagram type.</returns>
		protected override System.Type GetDefaultRelationshipSystemType()
		{
			// New relationships drawn on this diagram default to an ArchiMate association.
			return typeof(ElleRen.Core.DiagramItems.Archimate.Relationships.ArchAssociation);
		}


	/// <summary>
	/// Returns the default tool for this Diagram.
	/// Override to specify a different default Tool for this Diagram.
	/// </summary>
	/// <returns>The ToolDefinition of the default tool for this Diagram.</returns>
	public override ToolDefinition GetDefaultTool()
		{
			// The business-process tool is the one selected by default when this diagram is
			// opened.
			return ArchiMateToolCatalog.ArchBusinessProcessTool;
		}



    }
}
