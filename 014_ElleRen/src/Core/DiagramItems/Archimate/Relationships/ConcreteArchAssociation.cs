/*
 * Draws an association as a solid line, adding a single-sided arrow mark at the target end when
 * the model's IsDirected flag is set.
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
    public class ConcreteArchAssociation : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchAssociation() { }
        public ConcreteArchAssociation(ArchAssociation item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            if (((ArchAssociation)ModelElement).IsDirected)
            {
                // One arm only, at -25 degrees. Its length is DefaultDrawWidth times 2 times
                // CapSize, truncated to int, which is twice the arm length used for access
                // arrowheads.
                PointF pt1 = DrawingUtils.MoveAndRotatePoint(GetEndLine(), (int)(CapSizes.DefaultDrawWidth * 2 * style.CapSize), -25);
                // A two-point line from the arm to EndPoint, which gives a half arrowhead.
                drawer.DrawLines(style.Border.BorderPen, [pt1, EndPoint]);
            }
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
