/*
 * Draws a triggering relation as a solid line with an arrow at the target end.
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
    public class ConcreteArchTriggering : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchTriggering() { }
        public ConcreteArchTriggering(ArchTriggering item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line line = GetEndLine();
            // Same arrow arguments as ConcreteArchRealization; the 0 and 1 here match the 0.0f and
            // 1.0f passed there.
            RelationshipCaps.DrawArrow(drawer, param, style, line, 0, 1, 20, true);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        /// <summary>
        /// No relation text, and the empty string is also what DrawRelationshipTexts receives.
        /// </summary>
        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
