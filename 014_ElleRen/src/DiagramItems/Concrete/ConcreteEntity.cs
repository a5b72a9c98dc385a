/*
 * Base for box-shaped items with a name and stereotypes. It draws the name and each «stereotype»
 * into the nameBounds and stereotypesBounds rectangles that a subclass's layout fills. It also
 * maps a click point to an editable field and writes an edited value back. GetFieldAt and SetField
 * agree on the field names "Name" and "Stereotype", and a Stereotype field carries that
 * stereotype's index.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.Utils;
using ElleRen.Visualisation;
using ElleRen.Projecting.Settings;
using System.Xml;
using ElleRen.DiagramTools;

namespace ElleRen.DiagramItems.Concrete
{
    [Serializable()]
    public abstract class ConcreteEntity : ConcreteDiagramItem
    {
        #region Constructors

        protected ConcreteEntity()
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

        #endregion

        #region Methods

        #region Drawer Calculation

        protected virtual void DrawElementText(DiagramDrawer drawer, DrawingParameters param, string text)
        {
            drawer.DrawString(text, Style.TextFont, Style.TextBrush, nameBounds, DiagramDrawer.CenterAlignmentFormat);
        }


        protected virtual void DrawElementText(DiagramDrawer drawer, DrawingParameters param, string text, FontStyle fontStyle)
        {
            // Each call builds a new Font in the requested style from the style's text font.
            Font textFont = new Font(Style.TextFont, fontStyle);
            drawer.DrawString(text, textFont, Style.TextBrush, nameBounds, DiagramDrawer.CenterAlignmentFormat);
        }

        protected virtual void DrawStereotypes(DiagramDrawer drawer, DrawingParameters param)
        {
           if (ShowStereotypes && Stereotypes.Count > 0) 
           {
                // A count mismatch means the layout is stale. The flag is raised and nothing is
                // drawn this pass, leaving the rebuild to the subclass's next layout.
                if (Stereotypes.Count != stereotypesBounds.Count)
                {
                    LayoutInvalidated = true;
                    return;
                }

                for (int i = 0; i < Stereotypes.Count; i++)
                {
                    Rectangle stereoTypeRect = Rectangle.Round(stereotypesBounds[i]);
                    drawer.DrawString("«" + Stereotypes[i] + "»", Style.StereotypeFont,
                        Style.StereotypeBrush, stereoTypeRect, DiagramDrawer.CenterAlignmentFormat);
                }

            }
        }

        #endregion

        public override DiagramItemField GetFieldAt(Point location)
        {
            // The name is tested first, so a point inside both the name and a stereotype rectangle
            // yields the name field.
            if (this.nameBounds.Contains(location))
            {

                return GetNameField();
            }
            else
            {
                for (int i = 0; i < this.stereotypesBounds.Count; i++)
                {
                    if (this.stereotypesBounds[i].Contains(location))
                    {
                        // The index ties the field to one stereotype, which SetField later
                        // overwrites in place.
                        return new DiagramItemField(this, "Stereotype", (int)i, this.Stereotypes[(int)i], this.stereotypesBounds[i]) { Font = this.Style.StereotypeFont };
                    }
                }
            }

            // A point outside the name and every stereotype rectangle yields null.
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
                    Stereotypes[field.Index] = newValue;
                    return true;
                default:
                    // Unknown field names are reported as not set and change nothing.
                    return false;
            }
 
        }

        protected abstract override void SaveDetails(XmlTextWriter xw);
        #endregion
    }
}
