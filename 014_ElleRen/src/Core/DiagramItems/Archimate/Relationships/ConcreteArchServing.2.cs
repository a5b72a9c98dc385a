/*
 * Draws a serving relationship as a solid line with an open two-stroke arrowhead at the target. It
 * shows no text and reports itself as directed. Its drawing matches ConcreteArchUsedBy.
 */
using System;
using System.Collections.Generic;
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
    /// Archimate serving relationship
    /// </summary>
    [Serializable]
    public class ConcreteArchServing : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchServing()
        {
        }

        public ConcreteArchServing(ArchServing item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemstyle = param.GetStyle(Style);

            DrawSelection(drawer, param);

            // Uses the overload without an explicit pen, so the line is solid, unlike the dashed
            // influence and realization.
            DrawRelationLine(drawer, param);

            // Draw arrow
            Line lastLine = GetEndLine();
            // Arm length is 10 times CapSize truncated to int, at 25 degrees on each side of the
            // end segment. For example, CapSize 2 gives 20.
            PointF move1 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), -25);
            PointF move2 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), 25);

            // An open head: it draws two strokes through EndPoint and no polygon, so nothing is
            // filled.
            drawer.DrawLines(itemstyle.Border.BorderPen, new List<PointF> { move1, EndPoint, move2 });

            // Empty text with true, matching GetRelationText.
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
