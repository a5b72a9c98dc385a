namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a dependency of a client on a supplier.
/// </summary>
public class ConcreteSysMLDependency : ConcreteSysMLLine<SysMLDependency>
{
    public ConcreteSysMLDependency()
    {
    }

    public ConcreteSysMLDependency(SysMLDependency item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "";
    }
}
