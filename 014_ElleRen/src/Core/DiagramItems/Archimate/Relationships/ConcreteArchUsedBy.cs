/*
 * Draws a used-by relation as a solid line ending in a hollow triangular arrowhead.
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
    public class ConcreteArchUsedBy : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchUsedBy() { }
        public ConcreteArchUsedBy(ArchUsedBy item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line biLine = GetEndLine();
            // Arm points lie at a length of DefaultDrawWidth times 2 times CapSize, truncated to
            // int, at -25 and 25 degrees.
            PointF pt1 = DrawingUtils.MoveAndRotatePoint(biLine, (int)(CapSizes.DefaultDrawWidth * 2 * style.CapSize), -25);
            PointF pt2 = DrawingUtils.MoveAndRotatePoint(biLine, (int)(CapSizes.DefaultDrawWidth * 2 * style.CapSize), 25);
            // Points run arm, tip, arm. DrawPolygon closes the shape back to the first arm, which
            // gives a triangle.
            var poly = new PointF[] { pt1, EndPoint, pt2 };
            // Outline only, whereas ConcreteArchFlow fills its triangle first.
            drawer.DrawPolygon(style.Border.BorderPen, poly);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
