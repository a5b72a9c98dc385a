/*
 * Draws an assume relationship as its relation line with an open arrowhead at the end, labelled
 * «assume». It returns an empty relation text and passes its own keyword to the shared
 * text-drawing helper instead.
 */
using GarreTix.Common;
using GarreTix.Common.Drawing;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.SysML2
{
    public class ConcreteSysMLAssumeRelationship : ConcreteSysMLGeneralRelationship<SysMLAssumeRelationship>
    {
        public ConcreteSysMLAssumeRelationship() { }
        public ConcreteSysMLAssumeRelationship(SysMLAssumeRelationship item) : base(item) { }

        public override string GetRelationText()
        {
            return "";
        }
        
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            
            DrawRelationLine(drawer, param);

            var endLine = GetEndLine();
            // The arrowhead's two arm points are built from the end line using an offset of 20
            // times the style's cap size, cut to an int (cap size 1.5 gives 30), and angles of -25
            // and +25.
            var pt1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), -25);
            var pt2 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(20 * style.CapSize), 25);

            // Drawing pt1, EndPoint and pt2 as one polyline gives an open V whose tip is the end
            // point, drawn with the cap pen.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF> { pt1, EndPoint, pt2 });
            
            //lets use the base method to draw texts, using our own string
            DrawCustomRelationshipTexts(drawer, param, "«assume»");
        }
    }
}
