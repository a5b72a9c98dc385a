/*
 * Draws a serving relation as a solid line with a single arm at the target end.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using GarreTix.Common.Geometry;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchServing : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchServing() { }
        public ConcreteArchServing(ArchServing item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line endLine = GetEndLine();
            // A single arm at -20 degrees, unlike the -25 used by the association mark. Its length
            // is DefaultDrawWidth times 2 times CapSize, truncated to int.
            PointF pt1 = DrawingUtils.MoveAndRotatePoint(endLine, (int)(CapSizes.DefaultDrawWidth * 2 * style.CapSize), -20);
            // Drawn as a two-point line from the arm point to EndPoint.
            drawer.DrawLines(style.Border.BorderPen, [pt1, EndPoint]);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
