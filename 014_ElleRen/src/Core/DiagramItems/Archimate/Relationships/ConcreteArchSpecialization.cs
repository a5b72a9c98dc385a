/*
 * Draws a specialization as a solid line with an arrow at the target end.
 */
using System;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchSpecialization : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchSpecialization() { }
        public ConcreteArchSpecialization(ArchSpecialization item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line line = GetEndLine();
            // The only DrawArrow call in these relation files that leaves every cap setting to the
            // method's defaults.
            RelationshipCaps.DrawArrow(drawer, param, style, line);
            // Texts come last so they overlay the line and the arrow.
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
