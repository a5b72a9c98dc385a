/*
 * Draws an include link between use cases by drawing the shared relation line, then an open
 * arrowhead at the end point sized by the style's cap size, then any custom relationship texts,
 * with an empty relation text.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class ConcreteSysMLIncludeUseCaseRelationship : ConcreteSysMLGeneralRelationship<SysMLIncludeUseCaseRelationship>
    {
        public ConcreteSysMLIncludeUseCaseRelationship()
        {
        }

        public ConcreteSysMLIncludeUseCaseRelationship(SysMLIncludeUseCaseRelationship item) : base(item)
        {
        }

        public override string GetRelationText()
        {
            return "";
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);

            DrawRelationLine(drawer, param);

            Line line = GetEndLine();
            // The int cast truncates the cap length, so a CapSize of 1.5 gives 30 and a CapSize of
            // 1.04 gives 20.
            PointF lineOrigin1 = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * style.CapSize), -25);
            PointF lineOrigin2 = DrawingUtils.MoveAndRotatePoint(line, (int)(20 * style.CapSize), 25);

            // A single polyline through the two wing points and the end point draws an unfilled
            // V-shaped arrowhead.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() { lineOrigin1, EndPoint, lineOrigin2 });

            DrawCustomRelationshipTexts(drawer, param, "");
        }
    }
}
