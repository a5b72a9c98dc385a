namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a action definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLActionDefinition : ConcreteSysMLDefinitionNode<SysMLActionDefinition>
{
    public ConcreteSysMLActionDefinition()
    {
    }

    public ConcreteSysMLActionDefinition(SysMLActionDefinition item) : base(item)
    {
    }

    public ConcreteSysMLActionDefinition(SysMLActionDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
