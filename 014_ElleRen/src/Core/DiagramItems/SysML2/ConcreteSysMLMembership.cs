/*
 * Draws a membership relation as a line ending in a small circle. For owned members, a cross-bar
 * is added through the circle's reference point. The relation has no text of its own. Its size
 * scales with the style's CapSize, and the order of painting decides whether the line shows over
 * the circle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class ConcreteSysMLMembership : ConcreteRelation<SysMLMembership>
    {
        public ConcreteSysMLMembership()
        {
        }
        
        public ConcreteSysMLMembership(SysMLMembership item) : base(item)
        {
        }

        public override string GetRelationText()
        {
            // An empty relation text means DrawRelationshipTexts receives no label.
            return "";
        }

        #region Drawing
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var style = param.GetStyle(Style);

            var line = GetEndLine();
            // The reference point lies 10×CapSize along the end line, truncated to an int.
            // Example: CapSize 1.5 gives 15.
            var p1 = line.GetPointOfLineAbs((int)(10 * style.CapSize));

            // The two cross-bar ends come from moving from p1 at +90 and −90 degrees relative to
            // the end line, by the same 10×CapSize distance.
            PointF point2 = GarreTix.Common.Drawing.DrawingUtils.MoveWithRotationFromPoint(line, p1, 90, (int)(10*style.CapSize));
            PointF point3 = GarreTix.Common.Drawing.DrawingUtils.MoveWithRotationFromPoint(line, p1, -90, (int)(10 * style.CapSize));

            RectangleF ellipseBounds = GarreTix.Common.Drawing.DrawingUtils.GetEllipseBoundsFromCircle(p1, (int)(10 * style.CapSize));
            // For a membership that is not owned, the line is drawn before the circle, so the
            // filled circle covers the line's end.
            if(!ModelElement.IsOwnedMember)
                DrawRelationLine(drawer, param);
            drawer.DrawEllipseBackground(style, ellipseBounds);
            drawer.DrawEllipseBorder(style, ellipseBounds);
            // For an owned member, the cross-bar and then the line are painted after the circle,
            // so they appear on top of its fill.
            if (ModelElement.IsOwnedMember)
            {
                drawer.DrawLine(style.Border.RelationshipCapPen, point2, point3);
                DrawRelationLine(drawer, param);
            }

            DrawRelationshipTexts(drawer, param, "", true);
        }
        #endregion
    }
}
