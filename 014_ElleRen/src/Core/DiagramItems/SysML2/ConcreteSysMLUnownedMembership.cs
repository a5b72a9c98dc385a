/*
 * Draws a SysML unowned membership as a relation line with a circle on it near the target end. The
 * circle is centred 10 × CapSize along the end segment from its end point and sized from that same
 * distance. Standard relationship texts are drawn last.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLUnownedMembership : ConcreteSysMLGeneralRelationship<SysMLUnownedMembership>
{
    public ConcreteSysMLUnownedMembership()
    {
    }

    public ConcreteSysMLUnownedMembership(SysMLUnownedMembership item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        DrawSelection(drawer, param);
        var endLine = GetEndLine();
        // With CapSize 2 the circle center lies 20 units along the end segment, and 20 is also
        // passed as the circle size.
        var startCircle = endLine.GetPointOfLineAbs((int)(10 * style.CapSize));
        var p1 = DrawingUtils.MoveWithRotationFromPoint(endLine, startCircle, 90,
            (int)(10 * style.CapSize));
        var p2 = DrawingUtils.MoveWithRotationFromPoint(endLine, startCircle, -90,
            (int)(10 * style.CapSize));
        var endCirlce = DrawingUtils.GetEllipseBoundsFromCircle(startCircle, ((int)(10 * style.CapSize)));
        // The line is drawn before the circle, so the circle's background paints over the part of
        // the line it covers.
        DrawRelationLine(drawer, param);
        drawer.DrawEllipseBackground(style, endCirlce);
        drawer.DrawEllipseBorder(style, endCirlce);
        DrawRelationshipTexts(drawer, param);
    }
}
