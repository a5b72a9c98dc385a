using System;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Other;

/// <summary>
/// The diagram kind saved as "organizational-chart"; the toolbox shows its tools for it.
/// </summary>
[Serializable]
public class OrganizationalChart : Diagram
{
    public override string TypeName => "organizational-chart";

    private OrganizationalChart()
    {
    }

    public OrganizationalChart(IDiagramOwner owner) : base(owner)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public OrganizationalChart(IDiagramOwner owner, string id) : base(owner, id)
    {
        Name = owner.Project.GetDefaultNameForDiagram(this);
    }
}
