using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 block, drawn as a multi-part element.
/// </summary>
[Obsolete]
public class ConcreteSysMLBlock : ConcreteMultiPartElement<SysMLBlock, ConcreteSysMLBlock>
{
    protected ConcreteSysMLBlock()
    {
    }

    public ConcreteSysMLBlock(SysMLBlock item) : base(item)
    {
    }

    public ConcreteSysMLBlock(SysMLBlock item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
