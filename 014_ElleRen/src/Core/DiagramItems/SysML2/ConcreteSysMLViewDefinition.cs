namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a view definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLViewDefinition : ConcreteSysMLDefinitionNode<SysMLViewDefinition>
{
    public ConcreteSysMLViewDefinition()
    {
    }

    public ConcreteSysMLViewDefinition(SysMLViewDefinition item) : base(item)
    {
    }

    public ConcreteSysMLViewDefinition(SysMLViewDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
