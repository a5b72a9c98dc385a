namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of a causation: the source occurrence causes the target, labelled «causation».
/// </summary>
public class ConcreteSysMLCausation : ConcreteSysMLLine<SysMLCausation>
{
    public ConcreteSysMLCausation()
    {
    }

    public ConcreteSysMLCausation(SysMLCausation item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«causation»";
    }
}
