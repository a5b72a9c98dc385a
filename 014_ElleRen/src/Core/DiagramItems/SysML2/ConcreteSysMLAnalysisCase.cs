namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of an analysis case usage, drawn as a usage node.
/// </summary>
public class ConcreteSysMLAnalysisCase : ConcreteSysMLUsageNode<SysMLAnalysisCaseUsage>
{
    public ConcreteSysMLAnalysisCase()
    {
    }

    public ConcreteSysMLAnalysisCase(SysMLAnalysisCaseUsage item) : base(item)
    {
    }

    public ConcreteSysMLAnalysisCase(SysMLAnalysisCaseUsage item, RectangleF bounds) : base(item, bounds)
    {
    }
}
