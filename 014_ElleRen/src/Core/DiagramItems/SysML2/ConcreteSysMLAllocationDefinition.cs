namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a allocation definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLAllocationDefinition : ConcreteSysMLDefinitionNode<SysMLAllocationDefinition>
{
    public ConcreteSysMLAllocationDefinition()
    {
    }

    public ConcreteSysMLAllocationDefinition(SysMLAllocationDefinition item) : base(item)
    {
    }

    public ConcreteSysMLAllocationDefinition(SysMLAllocationDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
