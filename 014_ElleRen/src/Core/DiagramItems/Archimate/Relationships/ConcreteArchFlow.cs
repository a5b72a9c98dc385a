/*
 * Draws a flow as a long-dashed line ending in a filled triangular arrowhead, and always reports
 * itself as directed.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchFlow : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchFlow() { }
        public ConcreteArchFlow(ArchFlow item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            // Temporary dashed pen, disposed once the line is drawn.
            using (Pen blackPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                float dashPatternScale = style.Border.BorderWidth;
                // Dash pattern of 8 on and 3 off, with the border width passed as the scale.
                blackPen.DashPattern = DrawingUtils.FixDashPattern(dashPatternScale, [8, 3]);
                DrawRelationLine(drawer, param, blackPen);
            }
            var line = GetEndLine();
            // Triangle corners are EndPoint plus two points from MoveAndRotatePoint. Both use a
            // length of DefaultDrawWidth times CapSize, truncated to int, at -25 and 25 degrees.
            PointF pt1 = DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * style.CapSize), -25);
            PointF pt2 = DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * style.CapSize), 25);
            var polyArrow = new PointF[] { EndPoint, pt1, pt2 };
            // Filled with the border colour and then outlined with the border pen, so the head
            // matches the line's colour and edge width.
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), polyArrow);
            drawer.DrawPolygon(style.Border.BorderPen, polyArrow);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        public override bool IsDirected() => true;
    }
}
