using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram line of a SysML 1 item flow, labelled «flow».
/// </summary>
[Obsolete]
public class ConcreteSysMLItemFlow : ConcreteRelation<SysMLItemFlow>
{
    protected ConcreteSysMLItemFlow()
    {
    }

    public ConcreteSysMLItemFlow(SysMLItemFlow item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "«flow»";
    }
}
