/*
 * Draws a subsetting relation the same way as a subclassification: selection, solid relation line,
 * then a closed filled triangular head. The head's back corners come from the end segment via
 * MoveAndRotatePoint at 20 × CapSize and angles ±18. No relation text is produced, so only the
 * standard relationship texts appear.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLSubsetting : ConcreteSysMLTypeRelationship<SysMLSubsetting>
{
    public ConcreteSysMLSubsetting()
    {
    }

    public ConcreteSysMLSubsetting(SysMLSubsetting item) : base(item)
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

        // The repeated EndPoint closes the triangle at its tip, and the same point list gives the
        // bounds for both fill and border.
        var polyPoints = new[] { EndPoint, p1, p2, EndPoint };
        var bounds = DrawingUtils.GetBoundsOfPoints(polyPoints);

        drawer.DrawPolygonBackground(style, polyPoints, bounds);
        drawer.DrawPolygonCapBorder(style, polyPoints, bounds);

        DrawRelationshipTexts(drawer, param);
    }
}
