namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a connection between two usages.
/// </summary>
public class ConcreteSysMLConnection : ConcreteSysMLLine<SysMLConnectionUsage>
{
    public ConcreteSysMLConnection()
    {
    }

    public ConcreteSysMLConnection(SysMLConnectionUsage item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
