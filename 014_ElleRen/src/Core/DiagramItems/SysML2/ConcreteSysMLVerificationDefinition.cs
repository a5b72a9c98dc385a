namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a verification definition, drawn as a definition node.
/// </summary>
public class ConcreteSysMLVerificationDefinition : ConcreteSysMLDefinitionNode<SysMLVerificationCaseDefinition>
{
    public ConcreteSysMLVerificationDefinition()
    {
    }

    public ConcreteSysMLVerificationDefinition(SysMLVerificationCaseDefinition item) : base(item)
    {
    }

    public ConcreteSysMLVerificationDefinition(SysMLVerificationCaseDefinition item, RectangleF bounds) : base(item, bounds)
    {
    }
}
