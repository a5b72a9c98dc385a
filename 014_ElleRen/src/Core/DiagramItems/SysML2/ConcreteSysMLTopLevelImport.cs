/*
 * Draws a SysML top-level import as a dashed line with an open arrowhead and the label «import» *.
 * It draws the selection first, then the line with a 5-on, 4-off pattern scaled by FixDashPattern
 * to the border width. The arrowhead barbs lie 20 × CapSize back along the end segment at -18 and
 * 18 degrees.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLTopLevelImport : ConcreteSysMLGeneralRelationship<SysMLTopLevelImport>
{
    public ConcreteSysMLTopLevelImport()
    {
    }

    public ConcreteSysMLTopLevelImport(SysMLTopLevelImport item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }

    protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        DrawSelection(drawer, param);
        using (var dashPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
        {
            dashPen.DashStyle = DashStyle.Custom;
            dashPen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, [5, 4]);
            // The pen is disposed right after the line, so the cap below uses the style's own
            // relationship cap pen.
            DrawRelationLine(drawer, param, dashPen);
        }

        var endLine = GetEndLine();
        var p1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -18);
        var p2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 18);
        drawer.DrawLines(style.Border.RelationshipCapPen, [p1, EndPoint, p2]);

        // The fixed label replaces the empty relation text; the trailing asterisk sets it apart
        // from a plain import.
        DrawCustomRelationshipTexts(drawer, param, @"«import» *");
    }
}
