using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the link of an n-ary dependency to one of its suppliers.
/// </summary>
public class ConcreteSysMLDependencySupplierLink : ConcreteRelation<SysMLDependencySupplierLink>
{
    public ConcreteSysMLDependencySupplierLink()
    {
    }

    public ConcreteSysMLDependencySupplierLink(SysMLDependencySupplierLink item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
