/*
 * Draws a subclassification relation: the selection, a solid relation line, and a closed
 * triangular head filled with the style background and outlined with the cap border. The two back
 * corners of the head come from the last line segment via MoveAndRotatePoint at distance 20 ×
 * CapSize and angles -18 and 18.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLSubclassification : ConcreteSysMLTypeRelationship<SysMLSubclassification>
{
    public ConcreteSysMLSubclassification()
    {
    }

    public ConcreteSysMLSubclassification(SysMLSubclassification item) : base(item)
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
        DrawRelationLine(drawer, param);
        var endLine = GetEndLine();

        var p1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -18);
        var p2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 18);

        // EndPoint is listed first and last so the polygon closes at the tip; with CapSize 1.5 the
        // corners lie 30 units back.
        var polyPoints = new[] { EndPoint, p1, p2, EndPoint };
        var bounds = DrawingUtils.GetBoundsOfPoints(polyPoints);

        drawer.DrawPolygonBackground(style, polyPoints, bounds);
        drawer.DrawPolygonCapBorder(style, polyPoints, bounds);

        DrawRelationshipTexts(drawer, param);
    }
}
