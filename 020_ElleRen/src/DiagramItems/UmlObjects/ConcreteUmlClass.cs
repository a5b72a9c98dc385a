/*
 * Draws a UML class box as stacked compartments: optional stereotypes, the name, then attributes
 * and operations, each shown or hidden by its flag. CalculateLayout measures every line with the
 * drawer and caches the rectangles in the stereotype, name, attribute and operation bound lists,
 * recording GetLayoutHash so Draw can skip re-measuring while nothing counted by the hash changes.
 * GetFieldAt uses the same cached rectangles to map a click to an editable field, and SetField
 * writes the edited text back to the class name, a stereotype, or the UmlClass attribute or
 * operation at that field's index.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlClass : ConcreteEntity
    {
        public bool ShowAttributes
        {
            get { return showAttributes; }
            set { showAttributes = value; }
        }

        public bool ShowOperations
        {
            get { return showOperations; }
            set { showOperations = value; }
        }

        private bool showAttributes = true;
        private bool showOperations = true;

        /// <summary>
        /// Row rectangles from the last CalculateLayout, one per attribute or operation in list
        /// order; Draw and GetFieldAt index them in parallel with the UmlClass lists.
        /// </summary>
        private System.Collections.Generic.List<RectangleF> attributesBounds = new System.Collections.Generic.List<RectangleF>();
        private System.Collections.Generic.List<RectangleF> operationsBounds = new System.Collections.Generic.List<RectangleF>();

        protected ConcreteUmlClass()
        {
        }

        public ConcreteUmlClass(UmlClass umlClass)
            : base(umlClass)
        {
        }

        public ConcreteUmlClass(UmlClass umlClass, RectangleF bounds)
            : base(umlClass, bounds)
        {
        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout is rebuilt when flagged invalid or when the name, stereotype count, show
            // flags or member counts differ from the last layout.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            if (param.IsSelected)
            {
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            }
            if (param.IsHover)
            {
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            }

            drawer.DrawRectangleShadow(this, Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);
            //draw clip
            drawer.Graphics.SetClip(Utils.DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

            // lastBoundsY tracks the y of the lowest drawn row so each separator line lands just
            // below it; it stays 0 when both compartments are hidden, since then no separator is
            // drawn.
            int lastBoundsY = 0;
            DrawStereotypes(drawer, param);
            DrawName(drawer, param);

            if (showAttributes || showOperations)
            {
                // With a name ending at y=120 the separator is drawn at 124 and lastBoundsY
                // becomes 128, which matches the y where CalculateLayout places the first
                // attribute (name bottom plus 8).
                drawer.DrawLine(Style.BorderPen, Bounds.Left, nameBounds.Bottom + 4, Bounds.Right, nameBounds.Bottom + 4);
                lastBoundsY = (int)(nameBounds.Bottom + 8);
            }

            UmlClass umlClass = (UmlClass)DiagramItem;

            var italicFont = new Font(Style.TextFont, Style.TextFont.Style | FontStyle.Italic);

            if (showAttributes)
            {
                // Re-measures if the attribute list and its cached rows differ in length, so
                // attributesBounds[i] stays in range in the loop below.
                if (umlClass.Attributes.Count != attributesBounds.Count)
                {
                    CalculateLayout(drawer);
                }
                for (int i = 0; i < umlClass.Attributes.Count; i++)
                {
                    UmlAttribute attribute = umlClass.Attributes[i];
                    // Abstract attributes use an italic copy of the text font, created once per
                    // Draw and disposed after both compartments are drawn.
                    if (attribute.IsAbstract)
                    {
                        drawer.DrawString(attribute.ToString(), italicFont, Style.TextBrush, attributesBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                    else
                    {
                        drawer.DrawString(attribute.ToString(), Style.TextFont, Style.TextBrush, attributesBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                }
                // With no attributes lastBoundsY keeps the value set under the name, so the second
                // separator falls 3 below that, at 131 in the trace above.
                if (attributesBounds.Count != 0)
                {
                    RectangleF lastMethodBounds = attributesBounds.Last();
                    lastBoundsY = (int)lastMethodBounds.Bottom;
                }
                drawer.DrawLine(Style.BorderPen, Bounds.Left, (lastBoundsY + 3), Bounds.Right, (lastBoundsY + 3));
            }

            if (showOperations)
            {
                if (umlClass.Operations.Count != operationsBounds.Count)
                {
                    CalculateLayout(drawer);
                }
                for (int i = 0; i < umlClass.Operations.Count; i++)
                {
                    UmlOperation operation = umlClass.Operations[i];
                    string text = operation.ToString();
                    if (operation.IsAbstract)
                    {
                        drawer.DrawString(text, italicFont, Style.TextBrush, operationsBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                    else
                    {
                        drawer.DrawString(text, Style.TextFont, Style.TextBrush, operationsBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                }
            }
            italicFont.Dispose();


            drawer.Graphics.ResetClip();
        }

        /// <summary>
        /// Sums the hash codes of the name, stereotype count, show flags and attribute and
        /// operation counts. Only counts enter it, so renaming an attribute or operation, or
        /// changing a stereotype's text, leaves the hash unchanged and needs LayoutInvalidated to
        /// trigger re-measuring.
        /// </summary>
        protected override int GetLayoutHash()
        {
            int hash = 0;
            hash += Name.GetHashCode();
            hash += Stereotypes.Count.GetHashCode();
            hash += ShowStereotypes.GetHashCode();
            hash += ShowCustomId.GetHashCode();
            hash += ShowAttributes.GetHashCode();
            hash += ShowOperations.GetHashCode();

            UmlClass umlClass = (UmlClass) DiagramItem;

            hash += umlClass.Operations.Count.GetHashCode();
            hash += umlClass.Attributes.Count.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Walks y down from the top of bounds, giving each stereotype, the name, each attribute
        /// and each operation a full-width row as tall as its measured text, then stores the hash
        /// and clears LayoutInvalidated so Draw can reuse the rows.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            float y = bounds.Y;


            //stereotypes bounds
            if (ShowStereotypes)
            {
                if (stereotypesBounds.Count != 0)
                {
                    stereotypesBounds.Clear();
                }
                stereotypesBounds.Capacity = Stereotypes.Count;
                for (int i = 0; i < Stereotypes.Count; i++)
                {
                    // Measured on the text wrapped in «», within the box width.
                    float height = drawer.MeasureStereotypeString(Style, "«" + Stereotypes[i] + "»", bounds.Width).Height;
                    RectangleF currentBounds = new RectangleF(bounds.Left, y, bounds.Width, height);
                    stereotypesBounds.Add(currentBounds);
                    y += height;
                }
            }
            else if (stereotypesBounds.Count != 0)
            {
                // Hidden stereotypes leave no rows, so GetFieldAt cannot hit one.
                stereotypesBounds.Clear();
            }

            //name bounds
            var sizef = drawer.MeasureNameString(Style, Name, bounds.Width);
            float nameHeight = sizef.Height;
            nameBounds = new RectangleF(bounds.Left, y, bounds.Width, nameHeight);
            y += nameBounds.Height;
            // 8 units of gap below the name, matching Draw's separator at name bottom plus 4.
            y += 8;

            UmlClass umlClass = (UmlClass) DiagramItem;

            //attributes bounds
            if (showAttributes)
            {
                if (attributesBounds.Count != 0)
                {
                    attributesBounds.Clear();
                }
                if (showAttributes)
                {
                    attributesBounds.Capacity = umlClass.Attributes.Count;
                    for (int i = 0; i < umlClass.Attributes.Count; i++)
                    {
                        UmlAttribute attribute = umlClass.Attributes[i];
                        float height = drawer.MeasureOtherString(Style, attribute.ToString(), bounds.Width).Height;
                        RectangleF currentBounds = new RectangleF(bounds.X, y, bounds.Width, height);
                        attributesBounds.Add(currentBounds);
                        y += currentBounds.Height;
                    }
                    // 5 units of gap after the attribute rows before the operations start.
                    y += 5;
                }
            }
            else if (attributesBounds.Count != 0)
            {
                // Hidden compartments clear their rows, so Draw and GetFieldAt see no stale
                // rectangles from an earlier layout.
                attributesBounds.Clear();
            }

            //methods bounds
            if (ShowOperations)
            {
                if (operationsBounds.Count != 0)
                {
                    operationsBounds.Clear();
                }
                if (showOperations)
                {
                    operationsBounds.Capacity = umlClass.Operations.Count;
                    for (int i = 0; i < umlClass.Operations.Count; i++)
                    {
                        UmlOperation operation = umlClass.Operations[i];
                        float height = drawer.MeasureOtherString(Style, operation.ToString(), bounds.Width).Height;
                        RectangleF currentBounds = new RectangleF(bounds.X, y, bounds.Width, height);
                        operationsBounds.Add(currentBounds);
                        y += currentBounds.Height;
                    }
                    y += 5;
                }
            }
            else if (operationsBounds.Count != 0)
            {
                operationsBounds.Clear();
            }
            // Recording the hash last means Draw compares against the state this layout was built
            // from.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }

        public override Projecting.DiagramItemField GetFieldAt(Point location)
        {
            // Checked in the order name, stereotypes, attributes, operations, and the first
            // rectangle containing the point wins; null means the point hit no field.
            if (nameBounds.Contains(location))
            {
                return new Projecting.DiagramItemField(this, "Name", Name, Rectangle.Round(nameBounds));
            }
            // Math.Min bounds each loop by both the cached rows and the live list, so a list that
            // changed since the last layout cannot be indexed past either.
            for (int i = 0; i < Math.Min(stereotypesBounds.Count, Stereotypes.Count); i++)
            {
                if (stereotypesBounds[i].Contains(location))
                {
                    return new Projecting.DiagramItemField(this, "Stereotype", i, Stereotypes[i], stereotypesBounds[i]);
                }
            }

            UmlClass umlClass = (UmlClass)DiagramItem;

            for (int i = 0; i < Math.Min(attributesBounds.Count, umlClass.Attributes.Count); i++)
            {
                if (attributesBounds[i].Contains(location))
                {
                    return new Projecting.DiagramItemField(this, "Attribute", i, umlClass.Attributes[i].Name, attributesBounds[i]);
                }
            }
            for (int i = 0; i < Math.Min(operationsBounds.Count, umlClass.Operations.Count); i++)
            {
                if (operationsBounds[i].Contains(location))
                {
                    return new Projecting.DiagramItemField(this, "Operation", i, umlClass.Operations[i].Name, operationsBounds[i]);
                }
            }
            return null;
        }

        public override bool SetField(Projecting.DiagramItemField field, string newValue)
        {
            // field.Name selects what is renamed and field.Index which entry; the names match the
            // ones GetFieldAt produces, and any other name returns false without changing
            // anything.
            switch (field.Name)
            {
                case "Name":
                    Name = newValue;
                    return true;
                case "Stereotype":
                    Stereotypes[field.Index] = newValue;
                    return true;
                case "Attribute":
                    var umlClass = (UmlClass)DiagramItem;
                    umlClass.Attributes[field.Index].Name = newValue;
                    return true;
                case "Operation":
                    var umlClass2 = (UmlClass)DiagramItem;
                    umlClass2.Operations[field.Index].Name = newValue;
                    return true;
            }
            return false;
        }

        protected override void SaveDetails(System.Xml.XmlTextWriter xw)
        {
        }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem)
        {
        }

        
        protected override void LoadItemDetails(System.Xml.Linq.XElement elem)
        {
        }
    }
}
