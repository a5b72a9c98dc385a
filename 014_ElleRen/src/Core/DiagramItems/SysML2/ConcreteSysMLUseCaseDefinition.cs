namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a use case definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLUseCaseDefinition : ConcreteSysMLDefinitionNode<SysMLUseCaseDefinition>
{
    public ConcreteSysMLUseCaseDefinition()
    {
    }

    public ConcreteSysMLUseCaseDefinition(SysMLUseCaseDefinition item) : base(item)
    {
    }

    public ConcreteSysMLUseCaseDefinition(SysMLUseCaseDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
