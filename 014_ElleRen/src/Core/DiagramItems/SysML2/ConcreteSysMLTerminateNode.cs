/*
 * Draws a SysML terminate node as a circle with shadow, background and border, crossed by an X,
 * followed by its name. The X joins opposite points on the circle at 45 and 225 degrees and at 135
 * and 315 degrees. New nodes default to 25 by 25, and the node stores no extra details.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Drawing;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLTerminateNode : ConcreteLabeledElement<SysMLTerminateNode>
{
    public ConcreteSysMLTerminateNode()
    {
    }

    public ConcreteSysMLTerminateNode(SysMLTerminateNode item) : base(item)
    {
    }

    public ConcreteSysMLTerminateNode(SysMLTerminateNode item, RectangleF bounds) : base(item, bounds)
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
    protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
    {
        Projecting.ItemStyle style = param.GetStyle(Style);
        RectangleF bounds = Bounds;
        drawer.DrawEllipseShadow(style, bounds);
        drawer.DrawEllipseBackground(style, bounds);
        drawer.DrawEllipseBorder(style, bounds);

        // draw cross:
        var center = bounds.GetCenterOfRectangle();
        // The radius comes from the width alone; for the default 25-unit box it is 12.5, so the
        // cross ends touch the circle.
        float radius = bounds.Width / 2;
        var p1 = center.GetPointOnCircle(radius, 45);
        var p2 = center.GetPointOnCircle(radius, 135);
        var p3 = center.GetPointOnCircle(radius, 225);
        var p4 = center.GetPointOnCircle(radius, 315);
        // p1 to p3 and p2 to p4 are 180 degrees apart, so each line runs through the center.
        drawer.DrawLine(style.Border.BorderPen, p1, p3);
        drawer.DrawLine(style.Border.BorderPen, p2, p4);

        DrawName(drawer, param);
    }
}
