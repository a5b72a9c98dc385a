namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a binding connector: its two ends have equal values, labelled =.
/// </summary>
public class ConcreteSysMLBindingConnector : ConcreteSysMLLine<SysMLBindingConnectorAsUsage>
{
    public ConcreteSysMLBindingConnector()
    {
    }

    public ConcreteSysMLBindingConnector(SysMLBindingConnectorAsUsage item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "=";
    }
}
