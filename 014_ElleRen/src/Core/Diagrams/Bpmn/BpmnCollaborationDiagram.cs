using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Bpmn;

/// <summary>
/// The diagram kind saved as "bpmn-collaboration"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class BpmnCollaborationDiagram : Diagram
{
    public override string TypeName => "bpmn-collaboration";

    private BpmnCollaborationDiagram()
    {
    }

    public BpmnCollaborationDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public BpmnCollaborationDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
