namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the binding of a constraint parameter to a value, labelled =.
/// </summary>
public class ConcreteSysMLConstraintBindingConnection : ConcreteSysMLLine<SysMLConstraintBindingConnection>
{
    public ConcreteSysMLConstraintBindingConnection()
    {
    }

    public ConcreteSysMLConstraintBindingConnection(SysMLConstraintBindingConnection item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "=";
    }
}
