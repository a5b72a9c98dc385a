/*
 * Draws a specialization relationship as a solid line ending in a hollow white-filled triangle.
 * This is the realization head without the dashes. It shows no text and keeps the base direction
 * behaviour, since it does not override IsDirected.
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
    /// Archimate specialization relationship
    /// </summary>
    [Serializable]
    public class ConcreteArchSpecialization : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchSpecialization()
        {
        }

        public ConcreteArchSpecialization(ArchSpecialization item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemstyle = param.GetStyle(Style);

            DrawSelection(drawer, param);

            // Solid line from the default-pen overload; only the head sets it apart from other
            // solid relationships.
            DrawRelationLine(drawer, param);

            // Draw triangle arrow
            Line lastLine = GetEndLine();
            // Same geometry as realization: 20 times CapSize at 18 degrees each side. For example,
            // CapSize 0.5 gives 10.
            PointF move1 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(20 * itemstyle.CapSize), -18);
            PointF move2 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(20 * itemstyle.CapSize), 18);

            var arrowPoints = new PointF[] { EndPoint, move1, move2 };
            // Filling before outlining keeps the border visible on top of the white interior.
            drawer.FillPolygon(System.Drawing.Brushes.White, arrowPoints);
            drawer.DrawPolygon(itemstyle.Border.BorderPen, arrowPoints);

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
