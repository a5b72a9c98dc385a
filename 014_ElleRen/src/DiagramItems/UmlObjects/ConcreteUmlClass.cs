/*
 * Draws a UML class box as stacked rows: stereotypes, name, then optional attribute and operation
 * lists with separator lines, and lets the user edit each row in place. CalculateLayout measures
 * every row into rectangle lists, Draw paints from them and GetFieldAt hit-tests them, so the
 * three share nameBounds, stereotypesBounds, attributesBounds and operationsBounds. Draw reruns
 * the layout when it is marked invalid, when GetLayoutHash changes, or when member counts differ
 * from the cached rows. SetField writes edited text back into the model, and the two visibility
 * flags persist through a class XML element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using ElleRen.Visualisation;
using ElleRen.Projecting;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlClass : ConcreteEntity
    {
        /// <summary>
        /// Both flags start true. They are saved and loaded as the show-attributes and
        /// show-operations XML attributes, and they take part in the layout hash.
        /// </summary>
        private bool showAttributes = true;

        public bool ShowAttributes
        {
            get { return showAttributes; }
            set { showAttributes = value; }
        }

        private bool showOperations = true;

        public bool ShowOperations
        {
            get { return showOperations; }
            set { showOperations = value; }
        }

        /// <summary>
        /// Holds one row rectangle per attribute or operation, index-aligned with the UmlClass
        /// lists. CalculateLayout rebuilds them, and Draw and GetFieldAt read them.
        /// </summary>
        private List<RectangleF> attributesBounds = new List<RectangleF>();
        private List<RectangleF> operationsBounds = new List<RectangleF>();
        
        protected ConcreteUmlClass()
            : base()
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

        #region Drawing
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is recomputed when it was marked invalid or when any value entering
            // GetLayoutHash has changed since the last CalculateLayout.
            if (LayoutInvalidated || (cachedLayoutHash != GetLayoutHash()))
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

            //Omezi oblast kresleni na zvetseny vnitrek objektu.
            drawer.Graphics.SetClip(
                DrawingUtils.InflateRectangle(
                drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));

            // separatorY stays 0 when both lists are hidden; in that case it is never used for
            // drawing.
            int separatorY = 0;

            DrawStereotypes(drawer, param);

            DrawName(drawer, param);

            // The line under the name sits 4 units below it and the list area starts 8 below,
            // matching the 8-unit gap CalculateLayout leaves after the name.
            if (showAttributes || showOperations)
            {
                drawer.DrawLine(Style.BorderPen, Bounds.Left, nameBounds.Bottom + 4, Bounds.Right, nameBounds.Bottom + 4);
                separatorY = (int)(nameBounds.Bottom + 8);
            }

            //Nakresleni seznamu atributu
            UmlClass umlClass = (UmlClass)DiagramItem;
            // Italic copy of the text font for abstract members; it is disposed after both lists
            // are drawn.
            Font f = new Font(Style.TextFont,
                              Style.TextFont.Style | FontStyle.Italic);

            if (showAttributes)
            {
                // The counts can differ from the cached rows when members changed without a new
                // layout. Relaying out first ensures attributesBounds[i] exists for every i in the
                // loop.
                if (umlClass.Attributes.Count != attributesBounds.Count)
                {
                    CalculateLayout(drawer);
                }

                for (int i = 0; i < umlClass.Attributes.Count; i++)
                {
                    UmlAttribute attribute = umlClass.Attributes[i];

                    if (attribute.IsAbstract)
                    {
                        drawer.DrawString(attribute.ToString(), f, Style.TextBrush, attributesBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                    else
                    {
                        drawer.DrawString(attribute.ToString(), Style.TextFont, Style.TextBrush, attributesBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                }

                // With no attribute rows the second line is drawn 11 below the name; for example,
                // a name bottom of 40 gives lines at 44 and 51.
                if (attributesBounds.Count != 0)
                {
                    separatorY = (int)attributesBounds.Last().Bottom;
                }

                // The 3-unit offset puts this line inside the 5-unit gap CalculateLayout leaves
                // after the last attribute.
                drawer.DrawLine(Style.BorderPen, Bounds.Left, separatorY + 3, Bounds.Right, separatorY + 3);
            }

            //Nakresleni seznamu operaci
            if (showOperations)
            {
                if (umlClass.Operations.Count != operationsBounds.Count)
                {
                    CalculateLayout(drawer);
                }

                for (int i = 0; i < umlClass.Operations.Count; i++)
                {
                    UmlOperation operation = umlClass.Operations[i];
                    string operationText = operation.ToString();

                    if (operation.IsAbstract)
                    {
                        drawer.DrawString(operationText, f, Style.TextBrush, operationsBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                    else
                    {
                        drawer.DrawString(operationText, Style.TextFont, Style.TextBrush, operationsBounds[i], DiagramDrawer.LeftAlignmentFormat);
                    }
                }
            }

            // The font is only used by the two loops above, so it can be released here.
            f.Dispose();

            //Obnoveni standardni oblasti kresleni.
            drawer.Graphics.ResetClip();
        }

        /// <summary>
        /// Vypocita hash promennych,
        /// na kterych zavisi vsechny souradnice zobrazovaneho objektu.
        /// </summary>
        /// <returns>Hash promennych, na kterych zavisi souradnice.</returns>
        protected override int GetLayoutHash()
        {
            // Adds up the hash codes of the values that change which rows exist. Attribute and
            // operation texts are not included, only their counts, so editing one member's text
            // gets a new layout here only when LayoutInvalidated is set.
            int hash = 0;

            hash += Name.GetHashCode();
            hash += Stereotypes.Count.GetHashCode();
            hash += ShowStereotypes.GetHashCode();
            hash += ShowCustomId.GetHashCode();
            hash += ShowAttributes.GetHashCode();
            hash += ShowOperations.GetHashCode();

            UmlClass umlClass = (UmlClass)DiagramItem;
            hash += umlClass.Operations.Count.GetHashCode();
            hash += umlClass.Attributes.Count.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Example: bounds.Y 100, one stereotype 14 high and a name 16 high give rows 100-114 and
        /// 114-130. Two 13-high attributes then fill 138-151 and 151-164, and the operations start
        /// at 169.
        /// </summary>
        private void CalculateLayout(DiagramDrawer drawer)
        {
            // Walks downward from the top of bounds, giving each row the full width and its
            // measured height. bounds itself is not resized, so rows that do not fit are cut off
            // by the clip in Draw.
            float y = bounds.Y;
            // 1. Stereotypy - kresleni v levem hornim rohu skrz celou sirku
            if (ShowStereotypes)
            {
                if (stereotypesBounds.Count != 0) { stereotypesBounds.Clear(); }
                stereotypesBounds.Capacity = this.Stereotypes.Count;

                for (int i = 0; i < this.Stereotypes.Count; i++)
                {
                    // Each stereotype is measured inside guillemets against the box width, so its
                    // row height is whatever the drawer reports for that text.
                    SizeF sizeF = drawer.MeasureStereotypeString(Style, "«" + this.Stereotypes[i] + "»", bounds.Width);
                    float height = sizeF.Height;
                    RectangleF r = new RectangleF(bounds.Left, y, bounds.Width, height);
                    stereotypesBounds.Add(r);
                    y += height;
                }
            }
            else
            {
                if (stereotypesBounds.Count != 0) { stereotypesBounds.Clear(); }
            }

            // 2. Kresleni nazvu - kresli se v jedne radce.
            SizeF nameSizeF = drawer.MeasureNameString(Style, Name, bounds.Width);
            float nameHeight = nameSizeF.Height;
            nameBounds = new RectangleF(bounds.Left, y, bounds.Width, nameHeight);
            y += nameBounds.Height;
            // The 8-unit gap leaves room for the separator line that Draw puts 4 below the name.
            y += 8;

            UmlClass umlClass = (UmlClass)DiagramItem;
            // 3. Seznam atributu
            if (showAttributes)
            {
                if (attributesBounds.Count != 0) { attributesBounds.Clear(); }

                if (showAttributes)
                {
                    attributesBounds.Capacity = umlClass.Attributes.Count;
                    for (int i = 0; i < umlClass.Attributes.Count; i++)
                    {
                        UmlAttribute attribute = umlClass.Attributes[i];
                        SizeF sizeF = drawer.MeasureOtherString(Style, attribute.ToString(), bounds.Width);

                        float height = sizeF.Height;
                        RectangleF r = new RectangleF(bounds.X, y, bounds.Width, height);
                        attributesBounds.Add(r);
                        y += r.Height;
                    }
                    // These 5 extra units after the last attribute hold the second separator,
                    // which Draw places 3 below it.
                    y += 5;
                }
            }
            else
            {
                if (attributesBounds.Count != 0) { attributesBounds.Clear(); }
            }

            // 4. Seznam operaci - OPET KRESLENI KAZDE NA SAMOST. RADKU
            if (ShowOperations)
            {
                if (operationsBounds.Count != 0) { operationsBounds.Clear(); }

                if (showOperations)
                {
                    operationsBounds.Capacity = umlClass.Operations.Count;
                    for (int i = 0; i < umlClass.Operations.Count; i++)
                    {
                        UmlOperation operation = umlClass.Operations[i];
                        float height = drawer.MeasureOtherString(Style, operation.ToString(), bounds.Width).Height;
                        RectangleF r = new RectangleF(bounds.X, y, bounds.Width, height);
                        operationsBounds.Add(r);
                        y += r.Height;
                    }
                    y += 5;
                }
            }
            else
            {
                if (operationsBounds.Count != 0) { operationsBounds.Clear(); }
            }

            // Storing the hash and clearing the flag lets later Draw calls skip this work until a
            // hashed value changes or the flag is set again.
            this.cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }
        #endregion

        public override DiagramItemField GetFieldAt(Point location)
        {
            // Hit tests run in the order name, stereotypes, attributes, operations. The first row
            // that contains the point wins, and null means no editable field is under it.
            if (nameBounds.Contains(location))
            {
                return new DiagramItemField(this, "Name", Name, Rectangle.Round(nameBounds));
            }

            // Math.Min keeps the index valid for both the cached rows and the model list when they
            // have drifted apart since the last layout.
            for (int i = 0; i < Math.Min(this.stereotypesBounds.Count, this.Stereotypes.Count); i++)
            {
                RectangleF r = stereotypesBounds[i];
                if (r.Contains(location))
                {
                    return new DiagramItemField(this, "Stereotype", i, this.Stereotypes[i], stereotypesBounds[i]);
                }
            }

            UmlClass umlClass = (UmlClass)DiagramItem;
            for (int i = 0; i < Math.Min(attributesBounds.Count, umlClass.Attributes.Count); i++)
            {
                RectangleF r = attributesBounds[i];
                if (r.Contains(location))
                {
                    // The editable text comes from GetAttributeString(false), which can differ
                    // from the ToString text shown in the row.
                    return new DiagramItemField(this, "Attribute", i, umlClass.Attributes[i].GetAttributeString(false), attributesBounds[i]);
                }
            }

            for (int i = 0; i < Math.Min(operationsBounds.Count, umlClass.Operations.Count); i++)
            {
                if (operationsBounds[i].Contains(location))
                {
                    return new DiagramItemField(this, "Operation", i, umlClass.Operations[i].GetOperationString(false), operationsBounds[i]);
                }
            }

            return null;
        }

        public override bool SetField(DiagramItemField field, string newValue)
        {
            // The cases match the field names GetFieldAt creates. field.Index must still point
            // into the list, and an unknown name returns false with no change.
            switch (field.Name)
            {
                case "Name":
                    this.Name = newValue;
                    return true;
                case "Stereotype":
                    Stereotypes[field.Index] = newValue;
                    return true;
                case "Attribute":
                    UmlClass umlClass = (UmlClass)DiagramItem;
                    // The list entry stays the same object; the new text is handed to
                    // ParseAttributeIn together with it.
                    UmlAttribute.ParseAttributeIn(umlClass.Attributes[field.Index], newValue);
                    return true;
                case "Operation":
                    UmlClass umlClass1 = (UmlClass)DiagramItem;
                    UmlOperation.ParseOperationIn(umlClass1.Operations[field.Index], newValue);
                    return true;
            }
            return false;
        }

        #region Saving
        protected override void SaveDetails(XmlTextWriter xw)
        {
            // Writes one class element whose two flags LoadItemDetails reads back under the same
            // names.
            xw.WriteStartElement("class");
            xw.WriteAttributeString("show-operations", SimXmlWriter.BooleanToString(this.showOperations));
            xw.WriteAttributeString("show-attributes", SimXmlWriter.BooleanToString(this.showAttributes));
            xw.WriteEndElement();
        }
        #endregion

        #region Loading
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        protected override void LoadItemDetails(XElement elem)
        {
            // A missing element or missing class child leaves both flags as they were, which is
            // true for a new object.
            if (elem != null)
            {
                XElement umlClassElem = elem.Element("class");

                if (umlClassElem != null)
                {
                    showAttributes = SimXmlReader.GetBoolean(umlClassElem.Attribute("show-attributes"));
                    showOperations = SimXmlReader.GetBoolean(umlClassElem.Attribute("show-operations"));
                }
            }
        }
        #endregion
    }
}
