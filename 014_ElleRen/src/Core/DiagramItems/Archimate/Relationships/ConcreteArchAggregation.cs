/*
 * Draws an aggregation as a solid line with the aggregation cap at the target end, and hides it
 * entirely when the source element is contained in the target.
 */
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.Archimate.Relationships
{
    [Serializable]
    public class ConcreteArchAggregation : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed { get { return false; } }
        protected ConcreteArchAggregation() { }
        public ConcreteArchAggregation(ArchAggregation item) : base(item) { }
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            // Hidden when FromItem's container is ToItem. The ToItem check matters when both ends
            // are missing: a null FromItem makes the left side null, which would otherwise equal a
            // null ToItem.
            if (FromItem?.Container == ToItem && ToItem != null)
                return;
            DrawRelationLine(drawer, param);
            Line line = GetEndLine();
            RelationshipCaps.DrawAggregationEnd(drawer, param, style, line, 0);
            DrawRelationshipTexts(drawer, param, "", true);
        }

        public override string GetRelationText() => "";

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        protected override bool ContainsPointInternal(Point point, bool ignoreLabels)
        {
            // Uses the same test as drawing, so a hidden connector is never reported as containing
            // the point.
            if (FromItem?.Container == ToItem && ToItem != null)
                return false;
            return base.ContainsPointInternal(point, ignoreLabels);
        }
    }
}
