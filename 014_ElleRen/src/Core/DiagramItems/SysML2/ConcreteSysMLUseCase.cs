namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a use case usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLUseCase : ConcreteSysMLUsageNode<SysMLUseCaseUsage>
{
    public ConcreteSysMLUseCase()
    {
    }

    public ConcreteSysMLUseCase(SysMLUseCaseUsage item) : base(item)
    {
    }

    public ConcreteSysMLUseCase(SysMLUseCaseUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
