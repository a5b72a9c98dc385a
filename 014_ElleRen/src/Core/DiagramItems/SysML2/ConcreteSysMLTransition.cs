/*
 * Draws a SysML transition as a solid line with an open arrowhead and transition text. The barbs
 * lie 20 × CapSize back at -25 and 25 degrees, so the head is wider than the ±18 used by other
 * relations. Unlike those classes, it draws no selection highlight here.
 */
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class ConcreteSysMLTransition : ConcreteRelation<SysMLTransitionUsage>
{
    public ConcreteSysMLTransition()
    {
    }

    public ConcreteSysMLTransition(SysMLTransitionUsage item) : base(item)
    {
    }

    public override string GetRelationText()
    {
        return "";
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        var style = param.GetStyle(Style);
        DrawRelationLine(drawer, param);
        var endLine = GetEndLine();
        var p1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -25);
        var p2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 25);
        drawer.DrawLines(style.Border.RelationshipCapPen, [p1, EndPoint, p2]);
        // GetTransitionText currently yields an empty string, so the custom text call receives no
        // label.
        var transitionText = GetTransitionText();
        DrawCustomRelationshipTexts(drawer, param, transitionText);
    }

    private string GetTransitionText()
    {
        return "";
    }
}
