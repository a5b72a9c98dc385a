/*
 * Draws a composition as a solid line with the composition cap at the target end. Both drawing and
 * hit testing are suppressed when the source is contained in the target.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using Line = GarreTix.Common.Geometry.Line;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchComposition : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchComposition() { }
        public ConcreteArchComposition(ArchComposition item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Checked before the style lookup, so nothing at all is drawn for a nested source, not
            // even the selection. The ToItem null check stops a connector with neither end from
            // being hidden because null equals null.
            if (FromItem?.Container == ToItem && ToItem != null)
                return;
            ItemStyle style = param.GetStyle(Style);
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            Line line = GetEndLine();
            RelationshipCaps.DrawCompositonEnd(drawer, param, style, line, 0);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
        {
            // Same condition as DrawElement, so the hidden connector is not reported as containing
            // the point.
            if (FromItem?.Container == ToItem && ToItem != null)
                return false;
            return base.ContainsPointInternal(point, ignoreLabels);
        }
    }
}
