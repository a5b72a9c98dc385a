using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 flow port: a 20×20 box on its owner's border with an arrow of its
/// direction (none for a default or conjugated port, both ways for in-out), and its name.
/// </summary>
[Obsolete]
public class ConcreteSysMLFlowPort : ConcreteBorderNamedElement<SysMLFlowPort>
{
    protected ConcreteSysMLFlowPort()
    {
    }

    public ConcreteSysMLFlowPort(SysMLFlowPort item) : base(item)
    {
    }

    public ConcreteSysMLFlowPort(SysMLFlowPort item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0, 0, 20, 20);
    }

    /// <summary>
    /// The port type is saved with the model element.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);
        RectangleF r = Bounds;
        drawer.DrawRectangleShadow(style, r);
        drawer.DrawRectangleBackground(style, r);
        drawer.DrawRectangleBorder(style, r);
        float y = r.Top + r.Height / 2, left = r.Left + 4, right = r.Right - 4, h = r.Height / 4;
        var type = ModelElement.PortType;
        if (type is FlowPortType.In or FlowPortType.InOut)
            drawer.DrawLines(style.Border.BorderPen, [new PointF(right - h, y - h), new PointF(right, y), new PointF(right - h, y + h)]);
        if (type is FlowPortType.Out or FlowPortType.InOut)
            drawer.DrawLines(style.Border.BorderPen, [new PointF(left + h, y - h), new PointF(left, y), new PointF(left + h, y + h)]);
        if (type != FlowPortType.Default && type != FlowPortType.Conjugated)
            drawer.DrawLine(style.Border.BorderPen, new PointF(left, y), new PointF(right, y));
        DrawName(drawer, param);
    }
}
