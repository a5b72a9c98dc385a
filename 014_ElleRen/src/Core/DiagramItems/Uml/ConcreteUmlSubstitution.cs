/*
 * Draws a UML substitution relationship as a dashed line ending in an open arrowhead, using the
 * item's resolved style, then adds the relationship texts.
 */
using System;
using System.Collections.Generic;

using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramRendering;
using GarreTix.Common.Geometry;
using ElleRen.Core.Projecting;
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

using System.Drawing;



namespace ElleRen.Core.DiagramItems.Uml
{
    [Serializable()]
    public class ConcreteUmlSubstitution : ConcreteUmlRealization<UmlSubstitution>
    {

        protected ConcreteUmlSubstitution() : base() { }

        public ConcreteUmlSubstitution(UmlSubstitution item) : base(item) { }


        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(this.Style);
            // Selection is drawn before the line, so the line paints over it.
            this.DrawSelection(drawer, param);
            using (Pen pen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                pen.DashStyle = DashStyle.Custom;
                // The 5-on, 4-off dash pattern is passed through FixDashPattern together with the
                // border width.
                pen.DashPattern = DrawingUtils.FixDashPattern(style.Border.BorderWidth, new float[] { 5f, 4f });
                this.DrawRelationLine(drawer, param, pen);
            }
            Line line1 = this.GetEndLine();
            // The two wing points lie 20 × CapSize back along the end line, turned by -18 and 18;
            // the cast truncates, so CapSize 0.96 gives 19.
            PointF pointF1 = DrawingUtils.MoveAndRotatePoint(line1, (int)(20f * style.CapSize), -18);
            PointF pointF2 = DrawingUtils.MoveAndRotatePoint(line1, (int)(20f * style.CapSize), 18);
            // EndPoint sits between the wings, so the polyline forms an open arrowhead with its
            // tip at the end.
            drawer.DrawLines(style.Border.RelationshipCapPen, new List<PointF>() {pointF1, this.EndPoint, pointF2});
            this.DrawRelationshipTexts(drawer, param, "", true);
        }
    }
}
