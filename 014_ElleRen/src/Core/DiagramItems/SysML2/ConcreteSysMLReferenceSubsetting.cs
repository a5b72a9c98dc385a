/*
 * Draws a reference subsetting as a relation line ending in a filled triangle, followed by four
 * dots in two rows across the line, and then the usual relationship texts.
 */
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete reference subsetting relationship (filled arrow cap with dots).
    public class ConcreteSysMLReferenceSubsetting : ConcreteSysMLTypeRelationship<SysMLReferenceSubsetting>
    {
        #region LOD0

        public ConcreteSysMLReferenceSubsetting()
        {
        }

        public ConcreteSysMLReferenceSubsetting(SysMLReferenceSubsetting item)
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

            DrawRelationLine(drawer, param);

            Line line = GetEndLine();

            // The triangle's two base corners lie 20 * CapSize from the end, rotated by -18 and
            // +18 degrees.
            PointF p2 = DrawingUtils.MoveAndRotatePoint(line, (int) (20 * style.CapSize), -18);
            PointF p3 = DrawingUtils.MoveAndRotatePoint(line, (int) (20 * style.CapSize), 18);

            // Repeating EndPoint closes the polygon; its bounding box is computed once and used
            // for both the fill and the border.
            PointF[] points = { EndPoint, p2, p3, EndPoint };
            RectangleF bounds = DrawingUtils.GetBoundsOfPoints(points);

            drawer.DrawPolygonBackground(style, points, bounds);
            drawer.DrawPolygonCapBorder(style, points, bounds);

            // The dots sit in two rows at 25 and 32 times CapSize along the line, each row offset
            // 5 * CapSize to either side. With a CapSize of 1.5, the rows fall at 37.5 and 48,
            // while the offset and the diameter truncate to 7.
            PointF mid1 = line.GetPointOfLineAbs(25 * style.CapSize);
            PointF p5 = DrawingUtils.MoveWithRotationFromPoint(
                line, mid1, -90, (int) (5 * style.CapSize));
            PointF p6 = DrawingUtils.MoveWithRotationFromPoint(
                line, mid1, 90, (int) (5 * style.CapSize));
            PointF mid2 = line.GetPointOfLineAbs(32 * style.CapSize);
            PointF p8 = DrawingUtils.MoveWithRotationFromPoint(
                line, mid2, -90, (int) (5 * style.CapSize));
            PointF p9 = DrawingUtils.MoveWithRotationFromPoint(
                line, mid2, 90, (int) (5 * style.CapSize));

            using (SolidBrush brush = new SolidBrush(style.Border.BorderColor))
            {
                // All four dots share this diameter, truncated to an int like the offsets.
                int diameter = (int) (5 * style.CapSize);

                RectangleF rec1 = DrawingUtils.GetSquareBounds(p5, diameter);
                // Rectangle.Round snaps each dot's box to whole pixels before filling.
                drawer.FillEllipse(brush, Rectangle.Round(rec1));

                RectangleF rec2 = DrawingUtils.GetSquareBounds(p6, diameter);
                drawer.FillEllipse(brush, Rectangle.Round(rec2));

                RectangleF rec4 = DrawingUtils.GetSquareBounds(p8, diameter);

                drawer.FillEllipse(brush, Rectangle.Round(rec4));

                RectangleF rec5 = DrawingUtils.GetSquareBounds(p9, diameter);

                drawer.FillEllipse(brush, Rectangle.Round(rec5));
            }

            // The texts are drawn last, so they appear over the cap and dots.
            DrawRelationshipTexts(drawer, param, "", true);
        }

        #endregion
    }
}
