using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Done node drawn as a circle with a filled circle inside; it saves no details of its own.
/// </summary>
public class ConcreteSysMLDoneNode : ConcreteLabeledElement<SysMLDoneNode>
{
    public ConcreteSysMLDoneNode()
    {
    }

    public ConcreteSysMLDoneNode(SysMLDoneNode item) : base(item)
    {
    }

    public ConcreteSysMLDoneNode(SysMLDoneNode item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0f, 0f, 25f, 25f);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);
        drawer.DrawEllipseShadow(style, Bounds);
        drawer.DrawEllipseBackground(style, Bounds);
        drawer.DrawEllipseBorder(style, Bounds);
        // the inner circle keeps a fifth of the size free on each side
        var inner = RectangleF.Inflate(Bounds, -Bounds.Width / 5, -Bounds.Height / 5);
        using var brush = new SolidBrush(style.Border.BorderColor);
        drawer.FillEllipse(brush, inner);
        DrawName(drawer, param);
    }
}
