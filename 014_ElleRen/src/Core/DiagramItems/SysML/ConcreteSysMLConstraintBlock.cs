using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 constraint block, drawn as a multi-part element.
/// </summary>
[Obsolete]
public class ConcreteSysMLConstraintBlock : ConcreteMultiPartElement<SysMLConstraintBlock, ConcreteSysMLConstraintBlock>
{
    protected ConcreteSysMLConstraintBlock()
    {
    }

    public ConcreteSysMLConstraintBlock(SysMLConstraintBlock item) : base(item)
    {
    }

    public ConcreteSysMLConstraintBlock(SysMLConstraintBlock item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
