namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Diagram shape of a documentation comment, drawn as an annotation node.
/// </summary>
public class ConcreteSysMLDocumentation : ConcreteSysMLAnnotationNode<SysMLDocumentation>
{
    public ConcreteSysMLDocumentation()
    {
    }

    public ConcreteSysMLDocumentation(SysMLDocumentation item) : base(item)
    {
    }

    public ConcreteSysMLDocumentation(SysMLDocumentation item, RectangleF bounds) : base(item, bounds)
    {
    }
}
