/*
 * Draws and edits an influence relationship as a dashed line with an open arrowhead at the target
 * end. Its label is the Strength of the underlying ArchInfluence instead of a name. Clicking the
 * label area, or asking for the default field, returns an editable Strength field offering the
 * model's allowed values. Every member that reads Strength casts ModelElement to ArchInfluence.
 */
using System;
using System.Collections.Generic;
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
    /// Archimate influence relationship
    /// </summary>
    [Serializable]
    public class ConcreteArchInfluence : ConcreteArchRelationship
    {
        public override bool AreStereotypesDisplayed => false;

        protected ConcreteArchInfluence()
        {
        }

        public ConcreteArchInfluence(ArchInfluence item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemstyle = param.GetStyle(Style);

            // Selection is drawn first, so the line and arrow paint over the highlight.
            DrawSelection(drawer, param);

            // The pen is disposed when the block ends; the arrowhead below uses the style's own
            // border pen instead.
            using (var dashedPen = new Pen(itemstyle.Border.BorderColor, itemstyle.Border.BorderWidth))
            {
                dashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                // Base pattern is 4 on and 4 off, passed through FixDashPattern together with the
                // border width.
                dashedPen.DashPattern = DrawingUtils.FixDashPattern(itemstyle.Border.BorderWidth, new float[] { 4, 4 });
                DrawRelationLine(drawer, param, dashedPen);
            }

            // Draw arrow (open arrowhead, not filled)
            Line lastLine = GetEndLine();
            // Arrowhead arm length is 10 times CapSize, truncated to int, at 25 degrees off the
            // end segment on each side. For example, CapSize 1.25 gives 12.5, which becomes 12.
            PointF move1 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), -25);
            PointF move2 = DrawingUtils.MoveAndRotatePoint(lastLine, (int)(10 * itemstyle.CapSize), 25);
            
            // Draw open arrowhead (just the two lines, not filled)
            drawer.DrawLines(itemstyle.Border.BorderPen, new System.Collections.Generic.List<PointF> { move1, EndPoint, move2 });

            // Passes the strength text with false, unlike the other relationships here, which pass
            // an empty string with true.
            DrawRelationshipTexts(drawer, param, GetRelationText(), false);
        }

        public override string GetRelationText()
        {
            // The cast holds when ModelElement is the ArchInfluence given to the public
            // constructor; any other type throws InvalidCastException.
            return ((ArchInfluence)ModelElement).Strength;
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Gets the default navigable field for relationship (strength field)
        /// </summary>
        /// <returns>Navigable field for strength</returns>
        public override DiagramNavigableField GetDefaultField()
        {
            return GetStrengthField();
        }

        public virtual DiagramNavigableField GetStrengthField()
        {
            // Field is named "Strength" at index 0, takes the current value, and uses NameBounds
            // rounded to whole pixels plus the name font.
            var nf = new DiagramNavigableField(this, null, "Strength", 0, ((ArchInfluence)ModelElement).Strength,
                Rectangle.Round(NameBounds), Style.NameStyle.Font, false)
            {
                // Copies the model's allowed strength values into a new list, so the field holds
                // its own list. Jump-to-next is turned off.
                TextValues = new List<string>(((ArchInfluence)ModelElement).StrengthPossibleValues()),
                SupportJumpToNext = false,
            };

            return nf;
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            // Overrides the base lookup so that a hit on the label area opens the strength field
            // instead of the name field; any other location returns null.
            if (NameBounds.Contains(location))
                return GetStrengthField();
            return null;
        }

        public override bool IsDirected()
        {
            // Always reports the relationship as directed.
            return true;
        }
    }
}
