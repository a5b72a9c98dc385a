/*
 * Draws an owned-membership relation as a line ending in a circle with a bar across it, and shows
 * no relation text. Selection is drawn first, then the circle, then the relation line, then an
 * empty text label.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using System.Drawing;
namespace ElleRen.Core.DiagramItems.SysML2;
public class ConcreteSysMLOwnedMembership : ConcreteSysMLGeneralRelationship<SysMLOwnedMembership>
{
    #region Constructors
    public ConcreteSysMLOwnedMembership() : base()
    {
    }
    public ConcreteSysMLOwnedMembership(SysMLOwnedMembership item) : base(item)
    {
    }
    #endregion

    public override string GetRelationText()
    {
        return "";
    }

    protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
    {
        ItemStyle style = param.GetStyle(Style);

        DrawSelection(drawer, param);

        // Draw the point at the end
        Line line = GetEndLine();
        // The circle center lies 10 * CapSize along the end line. A circle of the same radius is
        // built around it, e.g. radius 10 for CapSize 1.
        PointF center = line.GetPointOfLineAbs((int)(10 * style.CapSize));
        // Rotating 90 and -90 degrees from the center gives the two ends of the bar across the
        // circle, each one radius away.
        PointF endPointPerp1 = DrawingUtils.MoveWithRotationFromPoint(line, center, 90, (int)(10 * style.CapSize));
        PointF endPointPerp2 = DrawingUtils.MoveWithRotationFromPoint(line, center, -90, (int)(10 * style.CapSize));
        RectangleF circleBounds = DrawingUtils.GetEllipseBoundsFromCircle(center, (int)(10 * style.CapSize));

        // Draw the cross in the ball
        drawer.DrawEllipseBackground(style, circleBounds);
        drawer.DrawEllipseBorder(style, circleBounds);
        drawer.DrawLine(style.Border.RelationshipCapPen, endPointPerp1, endPointPerp2);

        DrawRelationLine(drawer, param);

        DrawRelationshipTexts(drawer, param, "");
    }
}
