/*
 * Draws a recursive import as a dashed line ending in an open arrowhead, labelled «import» **.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete recursive import relationship (wildcard plus **).
    public class ConcreteSysMLRecursiveImport : ConcreteSysMLGeneralRelationship<SysMLRecursiveImport>
    {
        #region LOD0

        public ConcreteSysMLRecursiveImport()
        {
        }

        public ConcreteSysMLRecursiveImport(SysMLRecursiveImport item)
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

            PointF from, to;

            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                // A custom dash of 5 on and 4 off is adjusted to the border width by
                // FixDashPattern; the pen is disposed as soon as the line is drawn.
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new[] { 5f, 4f });
                DrawRelationLine(drawer, param, pen);
            }

            Line end = GetEndLine();
            // Each side of the arrowhead is 20 * CapSize long, measured from the end of the line
            // and rotated by -18 and +18 degrees.
            from = DrawingUtils.MoveAndRotatePoint(end, (int) (20 * style.CapSize), -18);
            to = DrawingUtils.MoveAndRotatePoint(end, (int) (20 * style.CapSize), 18);
            // A three-point polyline runs from one side through EndPoint to the other, giving an
            // open head drawn with the cap pen rather than the dashed pen.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF> { from, EndPoint, to });

            DrawCustomRelationshipTexts(drawer, param, "«import» **");
        }

        #endregion
    }
}
