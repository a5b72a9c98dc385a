/*
 * Draws an instantiation as a solid line with an arrow at the target end; analyzer rule CA1501 is
 * suppressed for the whole file.
 */
using System;
using System.Xml.Linq;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

#pragma warning disable CA1501
namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchInstantiation : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchInstantiation() { }
        public ConcreteArchInstantiation(ArchInstantiation item) : base(item) { }
        /// <summary>
        /// This draws a solid line with an open arrow whose arms stand 20 degrees off the line.
        /// </summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Draw order is the selection first, then the line, then the arrow from the end line,
            // and the texts last so they stay on top.
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line line = GetEndLine();
            // Same DrawArrow call as ConcreteArchRealization, except that it omits the trailing
            // true argument.
            RelationshipCaps.DrawArrow(drawer, param, style, line, 0.0f, 1.0f, 20);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        /// <summary>
        /// No relation text, and DrawRelationshipTexts is likewise given an empty string.
        /// </summary>
        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }
}
#pragma warning restore CA1501
