using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram line of a SysML 1 item flow, labelled «flow».
/// </summary>
[Obsolete]
public class ConcreteSysMLItemFlow : SysML2.ConcreteSysMLLine<SysMLItemFlow>
{
    protected ConcreteSysMLItemFlow()
    {
    }

    public ConcreteSysMLItemFlow(SysMLItemFlow item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«flow»";
    }
}
