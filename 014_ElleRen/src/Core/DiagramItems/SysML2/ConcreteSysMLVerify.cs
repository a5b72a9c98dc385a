namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the verification of a requirement by a verification case, labelled «verify».
/// </summary>
public class ConcreteSysMLVerify : ConcreteSysMLLine<SysMLVerify>
{
    public ConcreteSysMLVerify()
    {
    }

    public ConcreteSysMLVerify(SysMLVerify item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«verify»";
    }
}
