/*
 * Draws an influence as a dashed line with an open arrowhead at the target end, and reports itself
 * as directed. The model's Strength is not passed to the drawn label text.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchInfluence : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchInfluence() { }
        public ConcreteArchInfluence(ArchInfluence item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            using (Pen blackPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                // The dash style is set first, and then a pattern of 8 on and 3 off is applied
                // with the border width as the scale.
                blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                float dashPatternScale = style.Border.BorderWidth;
                blackPen.DashPattern = GarreTix.Common.Drawing.DrawingUtils.FixDashPattern(dashPatternScale, [8, 3]);
                DrawRelationLine(drawer, param, blackPen);
            }
            var line = GetEndLine();
            // Arms are twice as long as in the flow arrowhead: DefaultDrawWidth times 2 times
            // CapSize, truncated to int, turned -25 and 25 degrees.
            PointF pt1 = GarreTix.Common.Drawing.DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * 2 * style.CapSize), -25);
            PointF pt2 = GarreTix.Common.Drawing.DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * 2 * style.CapSize), 25);
            // The open head is drawn as a polyline through EndPoint using the style's border pen.
            drawer.DrawLines(style.Border.BorderPen, [pt1, EndPoint, pt2]);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        public override bool IsDirected() => true;
    }
}
