/*
 * Draws a SysML start node as a solid disc with a shadow, filled in the style's border colour
 * rather than its background, then draws the name label. New nodes get a 25 by 25 box, and the
 * node reads and writes no details beyond what the base class handles.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLStartNode : ConcreteLabeledElement<SysMLStartNode>
{
    public ConcreteSysMLStartNode()
    {
    }

    public ConcreteSysMLStartNode(SysMLStartNode item) : base(item)
    {
    }

    public ConcreteSysMLStartNode(SysMLStartNode item, RectangleF bounds) : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        // Equal width and height make the filled ellipse a circle.
        return new RectangleF(0f, 0f, 25f, 25f);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }
    protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
    {
        Projecting.ItemStyle style = param.GetStyle(Style);
        RectangleF bounds = Bounds;
        drawer.DrawEllipseShadow(style, bounds);
        var brush = new SolidBrush(style.Border.BorderColor);
        drawer.FillEllipse(brush, Rectangle.Round(bounds));
        DrawName(drawer, param);
    }
}
