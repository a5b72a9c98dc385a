namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a attribute definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLAttributeDefinition : ConcreteSysMLDefinitionNode<SysMLAttributeDefinition>
{
    public ConcreteSysMLAttributeDefinition()
    {
    }

    public ConcreteSysMLAttributeDefinition(SysMLAttributeDefinition item) : base(item)
    {
    }

    public ConcreteSysMLAttributeDefinition(SysMLAttributeDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
