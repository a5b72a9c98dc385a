namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram line of the link of an annotation (comment, documentation) to the element it is about.
/// </summary>
public class ConcreteSysMLAnnotationLink : ConcreteSysMLLine<SysMLAnnotationLink>
{
    public ConcreteSysMLAnnotationLink()
    {
    }

    public ConcreteSysMLAnnotationLink(SysMLAnnotationLink item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }
}
