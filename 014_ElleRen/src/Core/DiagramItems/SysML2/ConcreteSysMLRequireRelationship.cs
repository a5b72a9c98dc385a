/*
 * Draws a require relationship as a solid line with an open arrowhead and the «require» label.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    // Concrete require relationship (stick arrow cap).
    public class ConcreteSysMLRequireRelationship : ConcreteSysMLGeneralRelationship<SysMLRequireRelationship>
    {
        #region LOD0

        public ConcreteSysMLRequireRelationship()
        {
        }

        public ConcreteSysMLRequireRelationship(SysMLRequireRelationship item)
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

            DrawRelationLine(drawer, param);

            Line end = GetEndLine();
            // Each side is 20 * CapSize long at -25 and +25 degrees, a wider head than the 18
            // degrees used by the import and subsetting caps.
            PointF from = DrawingUtils.MoveAndRotatePoint(end, (int) (20 * style.CapSize), -25);
            PointF to = DrawingUtils.MoveAndRotatePoint(end, (int) (20 * style.CapSize), 25);
            // The polyline runs from one side through EndPoint to the other and is drawn with the
            // cap pen.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF> { from, EndPoint, to });

            DrawCustomRelationshipTexts(drawer, param, "«require»");
        }

        #endregion
    }
}
