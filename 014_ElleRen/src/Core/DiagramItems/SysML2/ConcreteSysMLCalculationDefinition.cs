namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a calc definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLCalculationDefinition : ConcreteSysMLDefinitionNode<SysMLCalculationDefinition>
{
    public ConcreteSysMLCalculationDefinition()
    {
    }

    public ConcreteSysMLCalculationDefinition(SysMLCalculationDefinition item) : base(item)
    {
    }

    public ConcreteSysMLCalculationDefinition(SysMLCalculationDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
