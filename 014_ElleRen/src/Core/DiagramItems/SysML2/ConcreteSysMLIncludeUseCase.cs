namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an included use case usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLIncludeUseCase : ConcreteSysMLUsageNode<SysMLIncludeUseCaseUsage>
{
    public ConcreteSysMLIncludeUseCase()
    {
    }

    public ConcreteSysMLIncludeUseCase(SysMLIncludeUseCaseUsage item) : base(item)
    {
    }

    public ConcreteSysMLIncludeUseCase(SysMLIncludeUseCaseUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
