/*
 * Defines the IDEF3 process diagram kind, which reports "idef3-process", takes its name from the
 * owner's project, and uses Idef3PrecedenceLink and the unit-of-behavior tool as its defaults.
 */
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.Core.Diagrams.Idef
{
  [Serializable]
  public class Idef3ProcessDiagram : Diagram
  {
    protected Idef3ProcessDiagram()
    {
    }
    public override string TypeName { get { return "idef3-process"; } }
    public Idef3ProcessDiagram(IDiagramOwner owner)
      : base(owner)
    { Name = owner.Project.GetDefaultNameForDiagram(this); }
    /// <summary>
    /// Passes the given id to the base, and the name still comes from the project rather than the
    /// id.
    /// </summary>
    public Idef3ProcessDiagram(IDiagramOwner owner, string id)
      : base(owner, id)
    { Name = owner.Project.GetDefaultNameForDiagram(this); }
    /// <summary>
    /// Process diagrams order units of behavior with precedence links.
    /// </summary>
    protected override Type GetDefaultRelationshipSystemType()
    { return typeof(Idef3PrecedenceLink); }
    public override ToolDefinition GetDefaultTool()
    { return Idef3ToolCatalog.UnitOfBehaviorTool; }
  }
}
