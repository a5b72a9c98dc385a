namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a analysis definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLAnalysisCaseDefinition : ConcreteSysMLDefinitionNode<SysMLAnalysisCaseDefinition>
{
    public ConcreteSysMLAnalysisCaseDefinition()
    {
    }

    public ConcreteSysMLAnalysisCaseDefinition(SysMLAnalysisCaseDefinition item) : base(item)
    {
    }

    public ConcreteSysMLAnalysisCaseDefinition(SysMLAnalysisCaseDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
