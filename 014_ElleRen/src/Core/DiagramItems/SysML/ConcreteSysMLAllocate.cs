using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram line of a SysML 1 allocation, labelled «allocate».
/// </summary>
[Obsolete]
public class ConcreteSysMLAllocate : ConcreteRelation<SysMLAllocate>
{
    protected ConcreteSysMLAllocate()
    {
    }

    public ConcreteSysMLAllocate(SysMLAllocate item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«allocate»";
    }
}
