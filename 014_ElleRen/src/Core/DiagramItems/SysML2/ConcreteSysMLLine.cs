using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 lines that draw only their line, an open arrowhead at the end when they
/// are directed, and their relation text.
/// </summary>
public abstract class ConcreteSysMLLine<T> : ConcreteRelation<T> where T : ModelElement, IAbstractRelation
{
    protected ConcreteSysMLLine()
    {
    }

    protected ConcreteSysMLLine(T item) : base(item)
    {
    }

    /// <summary>
    /// Whether the line points from its start to its end with an open arrowhead.
    /// </summary>
    protected virtual bool IsDirected => false;

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        DrawSelection(drawer, param);
        DrawRelationLine(drawer, param);
        if (IsDirected)
        {
            ItemStyle style = param.GetStyle(Style);
            var endLine = GetEndLine();
            // the barbs stand 20 cap units back from the end, 25 degrees either side of the line
            var pt1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -25);
            var pt2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 25);
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF> { pt1, EndPoint, pt2 });
        }
        DrawRelationshipTexts(drawer, param);
    }
}
