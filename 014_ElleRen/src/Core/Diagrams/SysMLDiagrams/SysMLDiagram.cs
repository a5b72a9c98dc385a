/*
 * Abstract serializable base for SysML diagrams; the constructors that take an owner name the new
 * diagram from the owner's project, while the protected parameterless one leaves Name unset.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;

namespace ElleRen.Core.Diagrams.SysMLDiagrams
{
    [Serializable]
  public abstract class SysMLDiagram : Diagram
  {
    protected SysMLDiagram()
    {
    }
    public SysMLDiagram(IDiagramOwner owner) : base(owner)
    {
      Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public SysMLDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
      Name = owner.Project.GetDefaultNameForDiagram(this);
    }
  }
}
