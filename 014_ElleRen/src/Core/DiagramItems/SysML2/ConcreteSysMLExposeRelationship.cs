namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the exposure of an element by a view, labelled «expose».
/// </summary>
public class ConcreteSysMLExposeRelationship : ConcreteSysMLLine<SysMLExposeRelationship>
{
    public ConcreteSysMLExposeRelationship()
    {
    }

    public ConcreteSysMLExposeRelationship(SysMLExposeRelationship item) : base(item)
    {
    }

    protected override bool IsDirected => true;

    public override string GetRelationText()
    {
        return "«expose»";
    }
}
