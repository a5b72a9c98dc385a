/*
 * Draws a used-by relationship as a solid line with an open two-stroke arrowhead. This is
 * identical to the serving drawing. It returns no relation text and reports itself as directed.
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
    /// Archimate used by relationship
    /// </summary>
    [Serializable]
    public class ConcreteArchUsedBy : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchUsedBy()
        {
        }

        public ConcreteArchUsedBy(ArchUsedBy item)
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
            // Arm length is 10 times CapSize truncated to int, at 25 degrees each side. For
            // example, CapSize 1.5 gives 15.
            PointF move1 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), -25);
            PointF move2 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), 25);

            // Draws the strokes as one polyline from one arm tip through EndPoint to the other
            // tip, leaving the head open.
            drawer.DrawLines(itemstyle.Border.BorderPen, new List<PointF> { move1, EndPoint, move2 });

            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Always directed, like serving, triggering and influence.
        /// </summary>
        public override bool IsDirected()
        {
            return true;
        }
    }
}
