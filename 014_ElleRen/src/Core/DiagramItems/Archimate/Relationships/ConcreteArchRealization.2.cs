/*
 * Draws a realization relationship as a finely dashed line ending in a hollow triangle. The
 * triangle is filled with white and then outlined. It shows no relation text and keeps the base
 * class's field lookup and direction behaviour.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    /// <summary>
    /// Archimate realization relationship
    /// </summary>
    [Serializable]
    public class ConcreteArchRealization : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchRealization()
        {
        }

        public ConcreteArchRealization(ArchRealization item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemstyle = param.GetStyle(Style);

            DrawSelection(drawer, param);

            using (var dashedPen = new Pen(itemstyle.Border.BorderColor, itemstyle.Border.BorderWidth))
            {
                dashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // Pattern of 2 on and 2 off, shorter than the 4/4 used for influence, and scaled
                // by FixDashPattern with the border width.
                dashedPen.DashPattern = DrawingUtils.FixDashPattern(itemstyle.Border.BorderWidth, new float[] { 2, 2 });
                DrawRelationLine(drawer, param, dashedPen);
            }

            // Draw triangle arrow
            Line lastLine = GetEndLine();
            // Triangle sides are 20 times CapSize at 18 degrees off each side, so the head is
            // longer and narrower than the 10-unit, 25-degree open arrows. For example, CapSize 1
            // gives 20.
            PointF move1 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(20 * itemstyle.CapSize), -18);
            PointF move2 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(20 * itemstyle.CapSize), 18);

            var arrowPoints = new PointF[] { EndPoint, move1, move2 };
            // White fill comes before the outline, so the border is drawn on top and the line end
            // underneath is covered.
            drawer.FillPolygon(System.Drawing.Brushes.White, arrowPoints);
            drawer.DrawPolygon(itemstyle.Border.BorderPen, arrowPoints);

            // Sends an empty text with true, the same as GetRelationText returning an empty
            // string.
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
