namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the framing of a concern by a requirement, labelled «frame».
/// </summary>
public class ConcreteSysMLFrameRelationship : ConcreteSysMLLine<SysMLFrameRelationship>
{
    public ConcreteSysMLFrameRelationship()
    {
    }

    public ConcreteSysMLFrameRelationship(SysMLFrameRelationship item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«frame»";
    }
}
