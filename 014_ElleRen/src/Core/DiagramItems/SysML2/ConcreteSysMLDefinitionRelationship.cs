namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the typing of a usage by its definition.
/// </summary>
public class ConcreteSysMLDefinitionRelationship : ConcreteSysMLLine<SysMLDefinitionRelationship>
{
    public ConcreteSysMLDefinitionRelationship()
    {
    }

    public ConcreteSysMLDefinitionRelationship(SysMLDefinitionRelationship item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "";
    }
}
