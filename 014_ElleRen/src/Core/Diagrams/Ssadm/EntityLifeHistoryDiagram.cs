/*
 * Defines a serializable SSADM entity life history diagram by overriding Diagram hooks: a fixed
 * type name, the Ssadm Connector as its default relationship type and the ELH entity tool as its
 * default tool.
 */
using System;
using System.Windows.Forms;
using GarreTix;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Ssadm;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Ssadm
{
  [Serializable]
  public class EntityLifeHistoryDiagram : Diagram
  {
    /// <summary>
    /// Needs no owner and leaves Name unset; only the owner-taking constructors assign a default
    /// name.
    /// </summary>
    protected EntityLifeHistoryDiagram()
    {
    }
    public override string TypeName => "ssadm-entity-life-history";

    public EntityLifeHistoryDiagram(IDiagramOwner owner) : base(owner)
    {
      // Runs after base(owner), so the project names a diagram that is already constructed.
      Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public EntityLifeHistoryDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
      Name = owner.Project.GetDefaultNameForDiagram(this);
    }



    protected override Type GetDefaultRelationshipSystemType()
    {
      return typeof(ElleRen.Core.DiagramItems.Ssadm.Connector);
    }

    public override ToolDefinition GetDefaultTool()
    {
      return SsadmToolCatalog.ElhEntityTool;
    }

  }
}
