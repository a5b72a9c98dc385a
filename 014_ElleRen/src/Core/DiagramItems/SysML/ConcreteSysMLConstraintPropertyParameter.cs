using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a parameter of a constraint property: a small box on the property's border
/// with its name beside it.
/// </summary>
public class ConcreteSysMLConstraintPropertyParameter : ConcreteBorderNamedElement<SysMLConstraintPropertyParameter>
{
    protected ConcreteSysMLConstraintPropertyParameter()
    {
    }

    public ConcreteSysMLConstraintPropertyParameter(SysMLConstraintPropertyParameter item) : base(item)
    {
    }

    public ConcreteSysMLConstraintPropertyParameter(SysMLConstraintPropertyParameter item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 20, 20);
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);
        drawer.DrawRectangleShadow(style, Bounds);
        drawer.DrawRectangleBackground(style, Bounds);
        drawer.DrawRectangleBorder(style, Bounds);
        DrawName(drawer, param);
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
