/*
 * Draws an event occurrence as a small cross-shaped polygon with a shadow, filled in the style's
 * border colour, and then its name. Its detail load and save overrides add nothing to the stored
 * data.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLEventOccurrence : ConcreteLabeledElement<SysMLEventOccurrence>, IConcreteSysMLLifelineNode
{
    public ConcreteSysMLEventOccurrence()
    {
    }
    public ConcreteSysMLEventOccurrence(SysMLEventOccurrence item)
        : base(item)
    {
    }

    public ConcreteSysMLEventOccurrence(SysMLEventOccurrence item, RectangleF bounds)
        : base(item, bounds)
    {
    }

    public override RectangleF GetDefaultBounds()
    {
        // When no bounds are given, the item is 40 wide and 25 high at the origin.
        return new RectangleF(0, 0, 40, 25);
    }

    public override void LoadItemDetails(SimXmlReader reader, XElement elem)
    {
    }

    public override void SaveDetails(SimXmlWriter xw)
    {
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(this.Style);
        RectangleF inner = this.Bounds;
        // The same points feed the shadow, the fill and the outline, so all three line up.
        PointF[] s = ShapeLibrary.GetCloseCross(inner, 4);
        // The shadow is painted first so that the fill and outline cover it.
        drawer.DrawPolygonShadow(style, s, inner);
        drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), s);
        drawer.DrawPolygon(style.Border.BorderPen , s);
        DrawName(drawer, param);
    }
}
