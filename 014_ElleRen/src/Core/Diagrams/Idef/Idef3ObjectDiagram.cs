/*
 * Defines the IDEF3 object diagram kind, which reports "idef3-object", takes its name from the
 * owner's project, and uses Idef3TransitionLink and the object-state tool as its defaults.
 */
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.Projecting;
using System;

namespace ElleRen.Core.Diagrams.Idef
{
  [Serializable]
  public class Idef3ObjectDiagram : Diagram
  {
    /// <summary>
    /// Leaves Name and owner unset; only subclasses or reflection can call it.
    /// </summary>
    protected Idef3ObjectDiagram()
    {
    }
    public override string TypeName { get { return "idef3-object"; } }
    public Idef3ObjectDiagram(IDiagramOwner owner)
      : base(owner)
    { Name = owner.Project.GetDefaultNameForDiagram(this); }
    public Idef3ObjectDiagram(IDiagramOwner owner, string id)
      : base(owner, id)
    { Name = owner.Project.GetDefaultNameForDiagram(this); }
    /// <summary>
    /// Object diagrams link states with transition links rather than precedence links.
    /// </summary>
    protected override Type GetDefaultRelationshipSystemType()
    { return typeof(Idef3TransitionLink); }
    public override ToolDefinition GetDefaultTool()
    { return Idef3ToolCatalog.ObjectStateTool; }
  }
}
