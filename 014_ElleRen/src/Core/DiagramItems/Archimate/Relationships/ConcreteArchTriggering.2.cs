/*
 * Draws a triggering relationship as a solid line with a small solid triangle at the target. The
 * triangle is filled in the border colour and then outlined. It shows no text and reports itself
 * as directed.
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
    /// Archimate triggering relationship
    /// </summary>
    [Serializable]
    public class ConcreteArchTriggering : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchTriggering()
        {
        }

        public ConcreteArchTriggering(ArchTriggering item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemstyle = param.GetStyle(Style);
            
            DrawSelection(drawer, param);
            
            DrawRelationLine(drawer, param);

            // Draw arrow
            Line lastLine = GetEndLine();
            // Triangle sides are 10 times CapSize at 25 degrees, the same points that serving and
            // used-by use for their open arrows, but closed here into a polygon.
            PointF move1 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), -25);
            PointF move2 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), 25);

            // FillPolygon parameter = start, arrow left, arrow right
            var arrowPoints = new PointF[] { EndPoint, move1, move2 };
            // Fills with the border colour, so the head looks solid, unlike the white fill of
            // realization and specialization.
            drawer.FillPolygon(new System.Drawing.SolidBrush(itemstyle.Border.BorderColor), arrowPoints);
            drawer.DrawPolygon(itemstyle.Border.BorderPen, arrowPoints);

            // Empty text with true, the same as GetRelationText.
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override bool IsDirected()
        {
            return true;
        }
    }
}
