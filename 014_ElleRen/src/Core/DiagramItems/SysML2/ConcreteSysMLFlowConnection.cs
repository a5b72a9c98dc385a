namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a flow connection that carries items from its source to its target.
/// </summary>
public class ConcreteSysMLFlowConnection : ConcreteSysMLLine<SysMLFlowConnection>
{
    public ConcreteSysMLFlowConnection()
    {
    }

    public ConcreteSysMLFlowConnection(SysMLFlowConnection item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "";
    }
}
