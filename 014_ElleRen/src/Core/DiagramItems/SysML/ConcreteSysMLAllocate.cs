namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram line of a SysML 1 allocation, labelled «allocate».
/// </summary>
[Obsolete]
public class ConcreteSysMLAllocate : SysML2.ConcreteSysMLLine<SysMLAllocate>
{
    protected ConcreteSysMLAllocate()
    {
    }

    public ConcreteSysMLAllocate(SysMLAllocate item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«allocate»";
    }
}
