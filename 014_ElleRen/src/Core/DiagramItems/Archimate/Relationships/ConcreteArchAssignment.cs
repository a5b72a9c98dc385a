/*
 * Draws an assignment as a solid line with a dot at the source end and an arrow at the target end.
 */
using System;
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
    public class ConcreteArchAssignment : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchAssignment() { }
        public ConcreteArchAssignment(ArchAssignment item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // The selection is drawn before the line and caps so they paint over it, and the texts
            // are drawn last so they stay on top.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line endLine = GetEndLine();
            Line startLine = GetStartLine();
            RelationshipCaps.DrawArrow(drawer, param, style, endLine, 0, 1, 18);
            // The dot uses the start line and the arrow uses the end line, so each cap sits at its
            // own endpoint.
            RelationshipCaps.DrawOwnershipDot(drawer, param, style, startLine, 0);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
