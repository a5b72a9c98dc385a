using System;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "quick-diagram"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class QuickDiagram : Diagram
{
    public override string TypeName => "quick-diagram";

    /// <summary>
    /// The element types the user last turned a sketched block and connector into; the quick
    /// tools create those next.
    /// </summary>
    public ElementType LastUsedBoxType { get; set; }

    public ElementType LastUsedConnectorType { get; set; }

    private QuickDiagram()
    {
    }

    public QuickDiagram(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public QuickDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
