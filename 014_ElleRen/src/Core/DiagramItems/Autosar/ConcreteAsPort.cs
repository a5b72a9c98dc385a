/*
 * Base for port diagram items that sit on an element's border and can switch between a compact
 * icon and a full box. In compact mode the whole bounds are handed to the subclass's DrawPort, and
 * layout comes from the base border element. In full mode, layout puts the port icon in the
 * top-right corner, the name to its left, and the element's data fields stacked below. Drawing
 * then reuses those stored rectangles, so layout must run before drawing. The full-mode flag is
 * saved to and loaded from project XML.
 */
using GarreTix.Common.Commands;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Localization;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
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
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.Autosar
{
    [Serializable]
    public abstract class ConcreteAsPort<T> : ConcreteBorderNamedElement<T>, IConcreteAsPort where T : ModelElement, IElementWithDataFields
    {

        /// <summary>
        /// Port icon rectangle for full mode, set only by CalculateLayoutInternal and read by
        /// DrawElement.
        /// </summary>
        private RectangleF portBounds;

        private bool showFullRepresentation;

        [Comparable]
        [ModelPart]
        public bool ShowFullRepresentation
        {
            get
            {
                return showFullRepresentation;
            }
            set
            {
                // Ignored when the value is unchanged or the item is locked. Otherwise the item is
                // marked changed before the value is set and listeners are notified.
                if (showFullRepresentation != value && !IsLocked())
                {
                    MarkAsChanged();
                    showFullRepresentation = value;
                    OnPropertyChanged(value, "ShowFullRepresentation");
                }
            }
        }

        public override RectangleF OutlineBounds
        {
            get
            {
                // In full mode the outline covers the whole box, not just the border icon reported
                // by the base class.
                if (showFullRepresentation)
                {
                    return Bounds;
                }
                else return base.OutlineBounds;
            }
        }

        protected ConcreteAsPort()
        { }

        protected ConcreteAsPort(T item)
            : base(item)
        { }

        protected ConcreteAsPort(T item, RectangleF bounds)
            : base(item, bounds)
        { }

        /// <summary>
        /// New ports start as a 25 by 25 square, the same size as the full-mode port icon.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 25, 25);
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Full mode draws the outer box first, then the icon in the top-right square computed
            // during layout, then the fields over it. Compact mode uses all of Bounds as the icon.
            // In both cases the name is drawn last.
            if (showFullRepresentation)
            {
                DrawRectangle(drawer, param, Bounds, 0, false);

                DrawPort(drawer, param, portBounds);

                DrawDataFields(drawer, param);
            }
            else
            {
                DrawPort(drawer, param, Bounds);
            }

            DrawName(drawer, param);
        }

        protected abstract void DrawPort(DiagramDrawer drawer, DrawingParameters param, RectangleF portIconBounds);

        /// <summary>
        /// Only fields wrapping an AsDataField are drawn. For each one, the background goes first,
        /// then any highlight, the text and finally the border on top.
        /// </summary>
        private void DrawDataFields(DiagramDrawer drawer, DrawingParameters param)
        {
            if (AreFieldsDisplayed)
            {
                ItemStyle style = param.GetStyle(Style);

                var model = ModelElement;

                foreach (ConcreteField cf in Fields)
                {
                    var field = cf.Field as AsDataField;
                    if (field is not null)
                    {
                        field.DrawBackground(drawer, cf.Bounds);

                        TextStyle textStyle = style.TextStyle;
                        textStyle = field.OverrideTextStyle(textStyle);
                        string text = field.ToString();

                        // The highlight appears only when the drawer is highlighting this item and
                        // this exact field as an attribute part.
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
            if (showFullRepresentation)
            {
                // The icon takes the top-right 25 by 25 square of the full bounds, and the name
                // gets the inner width minus 25 to its left.
                portBounds = new RectangleF(Bounds.Right - 25, Bounds.Y, 25, 25);
                var innerBounds = DrawingUtils.GetInnerBounds(Bounds, Style.Padding);
                float y = innerBounds.Y;

                float nameWidth = innerBounds.Width - portBounds.Width;
                float height = drawer.MeasureNameString(Style, GetDisplayedName(), nameWidth).Height;
                NameBounds = new RectangleF(innerBounds.Left, y, nameWidth + 1, height);
                // The cursor moves past whichever is taller, the name or the 25-high icon, so
                // fields start below both. For example, a 14-high name moves y down by 25.
                y += Math.Max(NameBounds.Height, portBounds.Height);

                if (AreFieldsDisplayed)
                {
                    CalculateDataFieldsLayout(drawer, innerBounds, ref y);
                }

                return new LayoutCalculationInfo(y);
            }

            return base.CalculateLayoutInternal(drawer);
        }

        private void CalculateDataFieldsLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            if (AreFieldsDisplayed)
            {

                foreach (AsDataField field in ModelElement.DataFields)
                {
                    Padding fieldPadding = field.GetPadding(Style.FieldPadding);
                    Padding fieldMargin = field.GetMargin();
                    // Each field row spans the inner width plus 1. Its height is the measured text
                    // height plus the field's vertical padding and margin, and the text is
                    // measured at the width left after removing horizontal padding and margin. The
                    // stored Bounds is the row minus the margin, and TextBounds is that minus the
                    // padding.
                    RectangleF fieldBounds = new RectangleF(bounds.X, y, bounds.Width + 1, drawer.MeasureOtherString(Style, field.ToString(), bounds.Width - fieldPadding.Horizontal - fieldMargin.Horizontal).Height + fieldPadding.Vertical + fieldMargin.Vertical);

                    ConcreteField cf = ConfirmField(field);
                    cf.Bounds = DrawingUtils.DeflateRectangle(fieldBounds, fieldMargin);
                    cf.TextBounds = DrawingUtils.DeflateRectangle(cf.Bounds, fieldPadding);
                    cf.IsSelectable = true;
                    cf.IsMoveable = true;
                    y += fieldBounds.Height;
                }
                // Extra space is added after the last field: 5 plus the style's vertical padding.
                y += 5 + Style.Padding.Vertical;
            }
        }

        public override void SaveDetails(ProjectXml.SimXmlWriter writer)
        {
            XmlTextWriter xtw = writer.Writer;

            // The port element is written only when full mode is on. With no element, loading
            // leaves the flag at its current value, which is false on a new instance.
            if (ShowFullRepresentation)
            {
                xtw.WriteStartElement("port");
                xtw.WriteAttributeString("full-representation", XmlUtils.BooleanToString(ShowFullRepresentation));
                xtw.WriteEndElement();
            }
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            XElement portElem = elem.Element("port");
            if (portElem != null)
            {
                // If the attribute is missing, its value falls back to false.
                showFullRepresentation = XmlUtils.GetBooleanValue(portElem.Attribute("full-representation"), false);
            }
        }

    }
}
