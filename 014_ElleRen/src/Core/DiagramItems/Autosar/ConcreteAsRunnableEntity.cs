/*
 * Draws a runnable-entity diagram item as a box containing stereotypes, tagged values, the name, a
 * striped-arrow icon in the top-right corner and an optional list of data fields. Layout fills
 * NameBounds and each field's rectangles, and drawing reads them back. When fields are hidden,
 * layout centers the inner parts vertically. A show-items flag, saved as an XML attribute only
 * when false, hides the field list. Auto-size estimates a box from the measured text. Keyboard
 * field navigation steps from the name through the data fields, and at the end it runs an
 * add-data-field command instead of returning a field.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Autosar;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Model;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Autosar
{
    [Serializable]
    public class ConcreteAsRunnableEntity : ConcreteEntity<AsRunnableEntity>
    {
        private float afterItemsLineY;

        /// <summary>
        /// Defaults to true, which matches the load fallback when the attribute is missing.
        /// </summary>
        private bool showItems = true;
        [Comparable]
        public bool ShowItems
        {
            get
            {
                return showItems;
            }
            set
            {
                // The value changes only when it differs and the instance is not locked; listeners
                // are notified with the new value.
                if (showItems != value && !IsLockedInstance())
                {
                    showItems = value;
                    OnPropertyChanged(value, "ShowItems");
                }
            }
        }

        public ConcreteAsRunnableEntity()
        { }

        public ConcreteAsRunnableEntity(AsRunnableEntity item)
            : base(item)
        { }

        public ConcreteAsRunnableEntity(AsRunnableEntity item, RectangleF bounds)
            : base(item, bounds)
        { }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF bounds = Bounds;

            ItemStyle style = param.GetStyle(Style);

            // The frame is drawn first so that tagged values, stereotypes, name, icon and fields
            // all paint over it.
            DrawRectangle(drawer, param, bounds, 0, false);

            DrawTaggedValues(drawer, param, false);

            DrawStereotypes(drawer, param, false);

            DrawName(drawer, param);

            // The icon is a 20 by 20 square placed 22 units plus the right padding in from the
            // right edge and 2 units below the top padding. The arrow runs from its bottom-left
            // corner to its top-right corner.
            RectangleF iconBounds = new RectangleF(bounds.Right - 22 - style.Padding.Right, bounds.Y + style.Padding.Top + 2, 20, 20);
            var symbol = ShapeLibrary.GetBlockStripedArrow(new Line(iconBounds.X, iconBounds.Bottom, iconBounds.Right, iconBounds.Y), 8, 15, 20);

            drawer.DrawPathBorder(style, symbol, iconBounds);

            DrawDataFields(drawer);
        }

        private void DrawDataFields(DiagramDrawer drawer)
        {
            // Fields are drawn only when the item displays fields and ShowItems is on, the same
            // condition under which layout assigns their rectangles.
            if (AreFieldsDisplayed && showItems)
            {

                var model = ModelElement;

                foreach (ConcreteField cf in Fields)
                {
                    var field = cf.Field as AsDataField;
                    if (field is not null)
                    {
                        field.DrawBackground(drawer, cf.Bounds);

                        TextStyle textStyle = Style.TextStyle;
                        textStyle = field.OverrideTextStyle(textStyle);
                        string text = field.ToString();

                        if (drawer.HighlightEnabled && drawer.HighlightElement == this && drawer.HighlightPartType == PartType.Attribute && drawer.HighlightPart == field)
                        {
                            drawer.DrawTextHighlight(textStyle, text, cf.TextBounds);
                        }

                        drawer.DrawString(text, textStyle, cf.TextBounds);

                        field.DrawBorder(drawer, cf.Bounds);
                    }
                }
            }
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // Layout starts at the top of the area inside the style padding. Stereotypes, the name
            // and tagged values then each advance y.
            RectangleF bounds = Style.GetInnerBounds(Bounds);
            float y = bounds.Y;

            CalculateStereotypesLayout(drawer, bounds, ref y);

            float height = drawer.MeasureNameString(Style, GetDisplayedName(), bounds.Width).Height;
            NameBounds = new RectangleF(bounds.Left, y, bounds.Width + 1, height);
            y += NameBounds.Height;

            CalculateTaggedValues(drawer, bounds, ref y);

            // When fields are shown, a gap of the border width plus the vertical padding separates
            // the name block from them, and the dividing line sits in the middle of that gap.
            if (AreFieldsDisplayed)
            {
                float separatorLineY = Style.GetBorderWidth() + Style.Padding.Vertical;
                afterNameLineY = y + separatorLineY / 2;
                y += separatorLineY;
            }

            CalculateDataFieldsLayout(drawer, bounds, ref y);

            // With no visible fields, the inner parts move down by half the unused height, which
            // centers them vertically. For example, a bottom of 100 with y at 60 gives an offset
            // of 20. A negative result is clamped to 0. The dividing line is then placed just
            // under the shifted name.
            if (!AreFieldsDisplayed || !ShowItems)
            {
                float offset = Math.Max((bounds.Bottom - y) / 2, 0);
                OffsetInnerParts(0, offset);

                afterNameLineY = NameBounds.Bottom + Style.Padding.Bottom;
            }


            // The layout hash is stored and the layout marked valid so that an unchanged item does
            // not have to be laid out again.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;

            return new LayoutCalculationInfo(y);
        }

        private void CalculateDataFieldsLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            if (AreFieldsDisplayed && showItems)
            {
                foreach (AsDataField field in ModelElement.DataFields)
                {
                    Padding fieldPadding = field.GetPadding(Style.FieldPadding);
                    Padding fieldMargin = field.GetMargin();
                    RectangleF fieldBounds = new RectangleF(bounds.X, y, bounds.Width + 1, drawer.MeasureOtherString(Style, field.ToString(), bounds.Width - fieldPadding.Horizontal - fieldMargin.Horizontal).Height + fieldPadding.Vertical + fieldMargin.Vertical);

                    ConcreteField cf = ConfirmField(field);
                    cf.Bounds = DrawingUtils.DeflateRectangle(fieldBounds, fieldMargin);
                    cf.TextBounds = DrawingUtils.DeflateRectangle(cf.Bounds, fieldPadding);
                    cf.IsSelectable = true;
                    cf.IsMoveable = true;
                    y += fieldBounds.Height;
                }
                afterItemsLineY = y + 1 + Style.Padding.Bottom;
                // After the last row, 5 plus the vertical padding is added, the same spacing the
                // port items use.
                y += 5 + Style.Padding.Vertical;
            }
        }

        public override void SaveDetails(ProjectXml.SimXmlWriter sxw)
        {
            ProjectXml.SimXmlWriter writer = sxw;
            var xtw = writer.Writer;

            // The element is always written, but show-items appears only when it is false, because
            // a missing attribute loads as true.
            xtw.WriteStartElement("runnable-entity");
            if (!showItems)
            {
                xtw.WriteAttributeString("show-items", SimXmlWriter.BooleanToString(showItems));

            }
            xtw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {

            if (elem != null)
            {
                var entityElem = elem.Element("runnable-entity");

                if (entityElem != null)
                {
                    // A missing or unparsable attribute gives null, which falls back to true; with
                    // no runnable-entity element, the current value stays.
                    showItems = SimXmlReader.GetNullableBoolean(entityElem.Attribute("show-items")) ?? true;
                }

            }
        }

        /// <summary>
        /// Estimates the size from measured text rather than from the stored layout. Width starts
        /// at 60 and grows to the widest name or field. Height starts at 15 and adds the name, 8
        /// plus vertical padding, stereotypes, tagged values and every data field.
        /// </summary>
        public override RectangleF GetAutoSize(DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0, bool useCurrentSizeAsDefault = false)
        {
            // A maxWidth of 0 means no caller limit, so 350 is used as the wrap width.
            float width_limit = (maxWidth == 0 ? 350 : maxWidth);
            float width = 60;
            float width_effective = 0;

            float height = 15;
            var style = Style;

            SizeF sizeF = drawer.MeasureNameString(style, GetDisplayedName(), width_limit);
            if (sizeF.Width > width)
            {
                width = sizeF.Width;
            }
            height += sizeF.Height;
            height += 8 + style.Padding.Vertical;

            var item = ModelElement;

            height += CalculateStereotypesAutoHeight(drawer, width_limit, ref width);
            height += CalculateTaggedValueAutoHeight(drawer, width_limit, ref width);

            // A field is measured at the full limit, and its width counts 10 plus its horizontal
            // padding and margin. For example, 80 of text with padding 4 and no margin gives 94,
            // which widens the box only if the current width is less than that. Every field adds
            // its height regardless of ShowItems.
            foreach (var df in item.DataFields)
            {
                Padding fieldPadding = df.GetPadding(style.FieldPadding);
                Padding fieldMargin = df.GetMargin();
                var measured_height = drawer.MeasureOtherString(style, df.ToString(), width_limit);
                width_effective = measured_height.Width + 10 + fieldPadding.Horizontal + fieldMargin.Horizontal;
                if (width_effective > width)
                {
                    width = width_effective;
                }

                height += measured_height.Height + fieldPadding.Vertical + fieldMargin.Vertical;
            }

            // The outer padding is added on both axes and the result rounded up to whole units,
            // keeping the current position.
            return new RectangleF(Bounds.X, Bounds.Y,
                (int)Math.Ceiling(width + style.Padding.Horizontal),
                (int)Math.Ceiling(height + style.Padding.Vertical));
        }

        /// <summary>
        /// Returns the field to edit next for Tab-style navigation, or null when nothing follows or
        /// an add command was run instead.
        /// </summary>
        public override DiagramNavigableField EditNextField(IElementEditor diagramControl, DiagramNavigableField editedField, bool reverseOrder, bool nextSection)
        {
            if (editedField.Parent is ConcreteAsRunnableEntity runnableEntity)
            {
                if (editedField.FieldObject is AsDataField)
                {
                    var element = runnableEntity.ModelElement;

                    // A data field that no longer belongs to the element ends navigation.
                    int index = element.DataFields.IndexOf((AsDataField)editedField.FieldObject);
                    if (index < 0)
                    {
                        return null;
                    }

                    // Moving forward from the last data field adds a new one through the project's
                    // command execution and returns null, so there is no field to move to.
                    if (index == element.DataFields.Count - 1 && !reverseOrder)
                    {
                        ParentDiagram.Project.Execute(new AddDataFieldCommand(runnableEntity, diagramControl, null));
                        return null;
                    }

                    if (reverseOrder)
                    {
                        // Moving backward from the first data field returns to the name field;
                        // otherwise it goes to the previous field.
                        if (index == 0)
                        {
                            return GetNameField();
                        }
                        else
                        {
                            return editedField.Parent.GetField(element.DataFields[Math.Max(index - 1, 0)]);
                        }
                    }
                    else
                    {
                        return editedField.Parent.GetField(element.DataFields[index + 1]);
                    }
                }
                else if (editedField.FieldObject is null && editedField.Name == "Name")
                {
                    if (reverseOrder)
                    {
                        return GetNameField();
                    }

                    // Moving forward from the name goes to the first data field. If there is none,
                    // an add-data-field command runs and null is returned.
                    var dataField = ModelElement.DataFields.FirstOrDefault();
                    if (dataField is not null)
                    {
                        return editedField.Parent.GetField(dataField);
                    }
                    else
                    {
                        ParentDiagram.Project.Execute(new AddDataFieldCommand(runnableEntity, diagramControl, null));
                        return null;
                    }
                }
            }

            return null;
        }
    }
}
