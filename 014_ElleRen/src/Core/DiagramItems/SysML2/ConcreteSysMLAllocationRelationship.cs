using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of an allocation of one element to another, labelled «allocate».
/// </summary>
public class ConcreteSysMLAllocationRelationship : ConcreteRelation<SysMLAllocationUsage>
{
    public ConcreteSysMLAllocationRelationship()
    {
    }

    public ConcreteSysMLAllocationRelationship(SysMLAllocationUsage item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«allocate»";
    }
}
