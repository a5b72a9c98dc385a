/*
 * Defines the IDEF0 diagram kind, which reports the type name "idef0", takes its name from the
 * owner's project, and uses Idef0Connector and the activity tool as its defaults.
 */
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Idef0;
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.Core.Diagrams.Idef
{
  [Serializable]
  public class Idef0Diagram : Diagram
  {
    protected Idef0Diagram()
    {
    }
    public override string TypeName { get { return "idef0"; } }
    /// <summary>
    /// Name is requested from the owner's project only after the base constructor has run, with
    /// this instance passed in.
    /// </summary>
    public Idef0Diagram(IDiagramOwner owner)
      : base(owner)
    { Name = owner.Project.GetDefaultNameForDiagram(this); }
    public Idef0Diagram(IDiagramOwner owner, string id)
      : base(owner, id)
    { Name = owner.Project.GetDefaultNameForDiagram(this); }
    /// <summary>
    /// New relationships default to IDEF0 connectors.
    /// </summary>
    protected override Type GetDefaultRelationshipSystemType()
    { return typeof(Idef0Connector); }
    public override ToolDefinition GetDefaultTool()
    { return Idef0ToolCatalog.ActivityTool; }
  }
}
