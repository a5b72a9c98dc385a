namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the link of an n-ary dependency to one of its suppliers.
/// </summary>
public class ConcreteSysMLDependencySupplierLink : ConcreteSysMLLine<SysMLDependencySupplierLink>
{
    public ConcreteSysMLDependencySupplierLink()
    {
    }

    public ConcreteSysMLDependencySupplierLink(SysMLDependencySupplierLink item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "";
    }
}
