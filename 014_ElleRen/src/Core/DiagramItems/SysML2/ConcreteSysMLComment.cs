namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a SysML v2 comment, drawn as an annotation node.
/// </summary>
public class ConcreteSysMLComment : ConcreteSysMLAnnotationNode<SysMLComment>
{
    public ConcreteSysMLComment()
    {
    }

    public ConcreteSysMLComment(SysMLComment item) : base(item)
    {
    }

    public ConcreteSysMLComment(SysMLComment item, RectangleF bounds) : base(item, bounds)
    {
    }
}
