/*
 * Draws an access relation as a short-dashed line whose arrowheads follow the model's Direction.
 * NonDirectional gets none, Directional gets one at the end, and BiDirectional gets one at each
 * end.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;
using Line = GarreTix.Common.Geometry.Line;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchAccess : ConcreteArchRelationship
    {
        protected ConcreteArchAccess() { }

        public ConcreteArchAccess(ArchAccess item) : base(item) { }

        public override bool AreStereotypesDisplayed { get { return false; } }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);

            // The dashed pen serves only the line and is disposed right after; the arrowheads
            // below use the style's border pen instead.
            using (Pen blackPen = new Pen(style.Border.BorderColor, style.Border.BorderWidth))
            {
                blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                float dashPatternScale = style.Border.BorderWidth;
                // Dash pattern of 2 on and 2 off, passed to FixDashPattern together with the
                // border width as the scale.
                blackPen.DashPattern = DrawingUtils.FixDashPattern(dashPatternScale, [2, 2]);
                DrawRelationLine(drawer, param, blackPen);
            }

            AccessDirection dir = ((ArchAccess)ModelElement).Direction;
            if (dir == AccessDirection.BiDirectional)
            {
                Line line = GetStartLine();
                // Arm points come from MoveAndRotatePoint with a length of DefaultDrawWidth times
                // CapSize, truncated to int (a product of 10.8 gives 10), and angles of -25 and
                // 25.
                PointF pt1 = DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * style.CapSize), -25);
                PointF pt2 = DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * style.CapSize), 25);
                // Drawn as an open polyline through StartPoint, not as a closed shape.
                drawer.DrawLines(style.Border.BorderPen, [pt1, StartPoint, pt2]);
            }
            if (dir == AccessDirection.BiDirectional || dir == AccessDirection.Directional)
            {
                Line line = GetEndLine();
                PointF pt1 = DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * style.CapSize), -25);
                PointF pt2 = DrawingUtils.MoveAndRotatePoint(line, (int)(CapSizes.DefaultDrawWidth * style.CapSize), 25);
                drawer.DrawLines(style.Border.BorderPen, [pt1, EndPoint, pt2]);
            }
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        /// <summary>
        /// Only Directional counts as directed; BiDirectional and NonDirectional both return false.
        /// </summary>
        public override bool IsDirected() => ((ArchAccess)ModelElement).Direction == AccessDirection.Directional;
    }
}
