namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a connection definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLConnectionDefinition : ConcreteSysMLDefinitionNode<SysMLConnectionDefinition>
{
    public ConcreteSysMLConnectionDefinition()
    {
    }

    public ConcreteSysMLConnectionDefinition(SysMLConnectionDefinition item) : base(item)
    {
    }

    public ConcreteSysMLConnectionDefinition(SysMLConnectionDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
