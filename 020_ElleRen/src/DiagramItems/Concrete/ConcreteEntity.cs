/*
 * Supplies shared text drawing and in-place field editing for diagram entities that show a name
 * and a list of stereotypes. Drawing reads the nameBounds and stereotypesBounds rectangles, which
 * must already hold the current layout. GetFieldAt maps a clicked point onto a named field, and
 * SetField later writes the edited text back into that same field. If the stereotype list and its
 * rectangles differ in count, drawing skips the stereotypes and flags the layout as invalid so
 * that the next pass recomputes it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using ElleRen.DiagramItems.Connections;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Visualisation;
using ElleRen.Core;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.Concrete
{
    [Serializable]
    public abstract class ConcreteEntity : ConcreteDiagramItem
    {
        /// <summary>
        /// Re-declared abstract so that every concrete entity must write its own detail XML.
        /// </summary>
        protected abstract override void SaveDetails(XmlTextWriter xw);

        protected ConcreteEntity()
            : base()
        {
        }

        public ConcreteEntity(AbstractDiagramItem item)
            : base(item)
        {
        }

        public ConcreteEntity(AbstractDiagramItem item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        protected virtual void DrawElementText(DiagramDrawer drawer, DrawingParameters param, string text)
        {
            drawer.DrawString(text, Style.TextFont, Style.TextBrush, nameBounds, DiagramDrawer.CenterAlignmentFormat);
        }

        protected virtual void DrawElementText(DiagramDrawer drawer, DrawingParameters param, string text, FontStyle fontStyle)
        {
            // Builds a new Font from TextFont with the requested style, such as Underline, for
            // each call.
            drawer.DrawString(text, new Font(Style.TextFont, fontStyle), Style.TextBrush, nameBounds, DiagramDrawer.CenterAlignmentFormat);
        }

        protected virtual void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param)
        {
            if (ShowStereotypes && Stereotypes.Count > 0)
            {
                // A count mismatch means the rectangles are stale, for example 3 stereotypes but 2
                // rectangles. Nothing is drawn this pass, and LayoutInvalidated makes the next
                // Draw recalculate the layout.
                if (Stereotypes.Count != stereotypesBounds.Count)
                {
                    LayoutInvalidated = true;
                    return;
                }

                for (int stIndex = 0; stIndex < Stereotypes.Count; stIndex++)
                {
                    // Rounds the float layout rectangle to whole pixels for drawing.
                    var textBox = Rectangle.Round(stereotypesBounds[stIndex]);
                    drawer.DrawString("«" + Stereotypes[stIndex] + "»", Style.StereotypeFont, Style.StereotypeBrush, textBox, DiagramDrawer.CenterAlignmentFormat);
                }
            }
        }

        public override DiagramItemField GetFieldAt(Point location)
        {
            // The name is tested first, so where the name and a stereotype rectangle overlap, the
            // name field wins.
            if (nameBounds.Contains(location))
            {
                return new DiagramItemField(this, "Name", Name, Rectangle.Round(nameBounds)) { Font = Style.NameFont };
            }
            for (int i = 0; i < stereotypesBounds.Count; i++)
            {
                if (stereotypesBounds[i].Contains(location))
                {
                    // The index i is carried in the field so that SetField can write back to the
                    // same stereotype slot.
                    return new DiagramItemField(this, "Stereotype", i, Stereotypes[i], stereotypesBounds[i]) { Font = Style.StereotypeFont };
                }
            }

            // Null tells the caller that the point hit no editable text.
            return null;
        }

        public override bool SetField(DiagramItemField field, string newValue)
        {
            switch (field.Name)
            {
                case "Name":
                    Name = newValue;
                    return true;
                case "Stereotype":
                    // Replaces the stereotype at the index recorded by GetFieldAt.
                    Stereotypes[field.Index] = newValue;
                    return true;
            }

            // Any other field name returns false, meaning this class did not handle the edit.
            return false;
        }
    }
}
