namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a concern definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLConcernDefinition : ConcreteSysMLDefinitionNode<SysMLConcernDefinition>
{
    public ConcreteSysMLConcernDefinition()
    {
    }

    public ConcreteSysMLConcernDefinition(SysMLConcernDefinition item) : base(item)
    {
    }

    public ConcreteSysMLConcernDefinition(SysMLConcernDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
