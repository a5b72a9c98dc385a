/*
 * Draws a portion relationship as the relation line with a filled, pie-shaped cap near the end,
 * followed by the standard relationship texts.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Locking;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete composition relationship between a part and a portion.
    public class ConcreteSysMLPortionRelationship : ConcreteRelation<SysMLPortionRelationship>
    {
        #region LOD0

        public ConcreteSysMLPortionRelationship()
        {
        }

        public ConcreteSysMLPortionRelationship(SysMLPortionRelationship item)
            : base(item)
        {
        }

        public override string GetRelationText()
        {
            return "";
        }

        #endregion

        #region LOD0 - Drawing

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            DrawSelection(drawer, param);

            Line line = GetEndLine();

            // The cap centre sits 10 * CapSize along the end line, for example 15 units for a
            // CapSize of 1.5 once the int cast truncates.
            PointF diamondCenterPoint = line.GetPointOfLineAbs((int) (10f * style.CapSize));

            PointF p2 = DrawingUtils.MoveWithRotationFromPoint(
                line, diamondCenterPoint, 90, (int) (10f * style.CapSize));

            DrawingUtils.MoveWithRotationFromPoint(
                line, diamondCenterPoint, -90, (int) (10f * style.CapSize));

            // The cap's box comes from a circle around that centre, sized with the same truncated
            // 10 * CapSize.
            RectangleF diamondBound = DrawingUtils.GetEllipseBoundsFromCircle(diamondCenterPoint, (int) (10f * style.CapSize));

            // The line is drawn before the pie, so the filled cap covers it where the two overlap.
            DrawRelationLine(drawer, param);
            // Example: a line angle of 30 gives (405 - 30) % 360 = 15, and an angle of 0 gives 45,
            // so the pie's start angle turns with the line.
            float angle = (float) (405 - line.GetAngle()) % 360;

            // A sweep of -270 degrees fills three quarters of the circle and leaves a 90 degree
            // gap.
            const int a = -270;

            // The brush takes the border colour and is disposed after both pie calls.
            using (SolidBrush brush = new SolidBrush(style.Border.BorderColor))
            {
                drawer.FillPie(brush, diamondBound, angle, a);
                drawer.DrawPieBorder(style, diamondBound, angle, a);
            }

            DrawRelationshipTexts(drawer, param, "", true);
        }

        #endregion
    }
}
