using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Bpmn;

/// <summary>
/// The diagram kind saved as "bpmn-conversation"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class BpmnConversationDiagram : Diagram
{
    public override string TypeName => "bpmn-conversation";

    private BpmnConversationDiagram()
    {
    }

    public BpmnConversationDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public BpmnConversationDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
