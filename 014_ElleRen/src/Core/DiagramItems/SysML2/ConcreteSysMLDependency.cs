using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a dependency of a client on a supplier.
/// </summary>
public class ConcreteSysMLDependency : ConcreteRelation<SysMLDependency>
{
    public ConcreteSysMLDependency()
    {
    }

    public ConcreteSysMLDependency(SysMLDependency item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
