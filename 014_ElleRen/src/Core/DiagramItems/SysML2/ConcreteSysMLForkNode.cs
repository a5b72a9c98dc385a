using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Fork bar drawn as a filled rectangle in the style's border colour, as the join bar is; it saves
/// no details of its own.
/// </summary>
public class ConcreteSysMLForkNode : ConcreteLabeledElement<SysMLForkNode>
{
    public ConcreteSysMLForkNode()
    {
    }

    public ConcreteSysMLForkNode(SysMLForkNode item) : base(item)
    {
    }

    public ConcreteSysMLForkNode(SysMLForkNode item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        return new RectangleF(0f, 0f, 250f, 10f);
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
        drawer.DrawRectangleShadow(style, Bounds);
        using var brush = new SolidBrush(style.Border.BorderColor);
        drawer.FillRectangle(brush, Bounds);
    }
}
