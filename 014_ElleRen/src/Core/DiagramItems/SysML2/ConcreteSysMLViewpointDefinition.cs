namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a viewpoint definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLViewpointDefinition : ConcreteSysMLDefinitionNode<SysMLViewpointDefinition>
{
    public ConcreteSysMLViewpointDefinition()
    {
    }

    public ConcreteSysMLViewpointDefinition(SysMLViewpointDefinition item) : base(item)
    {
    }

    public ConcreteSysMLViewpointDefinition(SysMLViewpointDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
