/*
 * Draws a UML object as a box holding stereotypes, an underlined "name : classifier" heading, a
 * separator line, tagged values and one row per object attribute. CalculateLayout measures text
 * with the drawer and stores the resulting rectangles in NameBounds, afterNameLineY and each
 * attribute's ConcreteField. DrawElement reruns that layout whenever it is flagged invalid or the
 * layout hash has changed, then paints only from the stored rectangles. GetAutoSize runs its own
 * measuring pass to suggest a size and leaves the stored layout untouched.
 */
using System;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An Concrete Uml Entity.
    /// </summary>
    [Serializable]
    public class ConcreteUmlObject : DiagramItems.Concrete.ConcreteEntity<UmlObject>
    {
        #region Constructors
        /// <summary>
        /// Constructor for deserialize
        /// </summary>
        protected ConcreteUmlObject() { }
        /// <summary>
        /// Basic Constructor
        /// </summary>
        /// <param name="umlObject">The Object.</param>
        public ConcreteUmlObject(UmlObject umlObject) : base(umlObject) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="umlObject">The Object</param>
        /// <param name="bounds">The Bounds</param>
        public ConcreteUmlObject(UmlObject umlObject, RectangleF bounds) : base(umlObject, bounds) { }
        #endregion
        /// <summary>
        /// Draws the Object.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        /// <param name="param">The Drawing Parameter.</param>
        protected override void DrawElement(DiagramRendering.DiagramDrawer drawer, DiagramRendering.DrawingParameters param)
        {
            // Layout must be current before painting, because every rectangle used below comes
            // from the last CalculateLayout run rather than from fresh measuring.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);
            if (param.IsSelected)
                drawer.DrawRectangle(drawer.SelectionPen, Rectangle.Round(Bounds));
            if (param.IsHover)
                drawer.DrawRectangle(drawer.HoverPen, Rectangle.Round(Bounds));
            // Shadow, fill, then border, so each layer is painted over the one before.
            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);
            // Clips to the element's screen rectangle grown by 2, so text that overflows the box
            // is cut off instead of spilling onto neighbours; ResetClip at the end undoes this.
            drawer.Graphics.SetClip(GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(drawer.RectangleToScreen(new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height)), 2));
            // Both formats trim at a character when text is too wide; the name is centred both
            // ways, attributes are left-aligned and vertically centred.
            StringFormat centerAlignedCentered = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.Character
            };
            StringFormat leftAlignedCentered = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.Character
            };
            DrawStereotypes(drawer, param);
            var umlObject = ModelElement;
            string fullName = GetFullName();
            // Underline is OR-ed into the existing font style, so bold or italic is kept; the
            // derived style is disposed right after its one use.
            Projecting.TextStyle combinedNameStyle = Projecting.TextStyle.WithDifferentFontStyle(Style.NameStyle, Style.NameStyle.Font.Style | FontStyle.Underline);
            drawer.DrawString(fullName, combinedNameStyle, NameBounds, centerAlignedCentered);
            combinedNameStyle.Dispose();
            // The separator spans the full Bounds width at the height CalculateLayout chose.
            drawer.DrawLine(Style.Border.BorderPen, Bounds.Left, afterNameLineY, Bounds.Right, afterNameLineY);
            DrawTaggedValues(drawer, param);
            // Only attribute fields are drawn here; tagged-value fields were already drawn by
            // DrawTaggedValues.
            if (AreFieldsDisplayed)
                foreach (ConcreteField concreteField in this.Fields.Where(x => x.Field is UmlObjectAttribute))
                {
                    UmlObjectAttribute attribute = (UmlObjectAttribute)(object)concreteField.Field;

                    Projecting.TextStyle attrStyle = attribute.OverrideTextStyle(Style.TextStyle);
                    // Background, text, then border, so the border sits on top of both.
                    attribute.DrawBackground(drawer, concreteField.Bounds);
                    drawer.DrawString(attribute.ToString(), attrStyle, concreteField.TextBounds, leftAlignedCentered);
                    attribute.DrawBorder(drawer, concreteField.Bounds);
                }
            drawer.Graphics.ResetClip();
        }
        /// <summary>
        /// Builds "Name : Type", preferring the bound classifier's current name over the stored
        /// ClassifierName text; for example Name "order" with no reference and ClassifierName
        /// "Order" gives "order : Order".
        /// </summary>
        private string GetFullName()
        {
            UmlObject umlObject = ModelElement;
            string fullName = Name;
            fullName += " : ";
            if (umlObject.ClassifierReference != null)
                fullName += umlObject.ClassifierReference.Name;
            else
                fullName += umlObject.ClassifierName;
            return fullName;
        }
        /// <summary>
        /// Gets the string representing the Name of the Item.
        /// </summary>
        /// <returns>The Name.</returns>
        public override string GetDisplayedName()
        {
            return GetFullName();
        }
        /// <summary>
        /// Rows are 20 units high and the name row sits below all stereotype rows: with Top 100 and
        /// 3 stereotypes it starts at 160.
        /// </summary>
        private RectangleF GetNameBounds(IConcreteDiagramElement item)
        {
            return new RectangleF(item.Bounds.Left, item.Bounds.Top + 20 * item.Stereotypes.Count, item.Bounds.Width, 20);
        }
        /// <summary>
        /// Stereotype row index is counted from the top; index 1 with Top 100 starts at 120.
        /// </summary>
        private RectangleF GetStereotypeBounds(IConcreteDiagramElement item, int index)
        {
            return new RectangleF(item.Bounds.Left, item.Bounds.Top + 20 * index, item.Bounds.Width, 20);
        }
        #region Save Details
        /// <summary>
        /// Saves the detail.
        /// </summary>
        /// <param name="sxw">The xmlwriter.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            //Do nothing. Saved by Concrete Entity.
        }
        #endregion
        #region Load details
        /// <summary>
        /// Sets the item from an element.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="elem">The Xml element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            //Do nothing. Saved by Concrete Entity.
        }
        /// <summary>
        /// Loads the Item.
        /// </summary>
        /// <param name="reader">The SimXmlReader.</param>
        /// <param name="elem">The XElement.</param>
        public override void LoadItemDetails(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
            //Do nothing. Saved by Concrete Entity.
        }
        #endregion
        /// <summary>
        /// Sums hash codes of the name, stereotype count, display flags and attribute count, with
        /// int overflow wrapping; if the sum differs from cachedLayoutHash, DrawElement
        /// recalculates. An edit that keeps all these inputs equal leaves the sum unchanged, so it
        /// depends on LayoutInvalidated instead.
        /// </summary>
        protected override int GetLayoutHash()
        {
            int i = 0;
            i += Name.GetHashCode();
            i += Stereotypes.Count.GetHashCode();
            i += ShowStereotypes.GetHashCode();
            i += ShowCustomId.GetHashCode();
            UmlObject uo = ModelElement;
            i += uo.Attributes.Count.GetHashCode();
            return i;
        }
        /// <summary>
        /// Calculates the Object's layout.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        protected override void CalculateLayout(DiagramRendering.DiagramDrawer drawer)
        {
            ClearFields(0);
            // Layout works inside bounds minus Style.Padding, with y moving down as each block is
            // placed.
            var innerBounds = GarreTix.Common.Drawing.DrawingUtils.GetInnerBounds(bounds, Style.Padding);
            UmlObject umlObject = ModelElement;
            float y = innerBounds.Y;
            CalculateStereotypesLayout(drawer, innerBounds, ref y);
            var nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), innerBounds.Width, false);
            NameBounds = new RectangleF(innerBounds.Left, y, innerBounds.Width, nameSize.Height);
            y += NameBounds.Height;
            CalculateTaggedValues(drawer, innerBounds, ref y);
            float preBoxY = y;
            // The separator lies 4 plus bottom padding below the content, and attributes start 8
            // plus vertical padding below it; with padding 5 on top and bottom and content ending
            // at 50, the line is at 59 and attributes start at 68.
            afterNameLineY = y + 4 + Style.Padding.Bottom;
            y += 8 + Style.Padding.Vertical;
            if (AreFieldsDisplayed && umlObject.Attributes.Count > 0)
            {
                foreach (UmlObjectAttribute attribute in umlObject.Attributes)
                {
                    Padding fieldPadding = attribute.GetPadding();
                    Padding fieldMargin = attribute.GetMargin();
                    
                    // Text width excludes the field's horizontal padding and margin; the row
                    // height adds back the vertical ones. With inner width 140, padding 2 and
                    // margin 3 per side, text is measured at 130, and a 16-high text gives a
                    // 26-high row.
                    var s = drawer.MeasureOtherString(Style, attribute.ToString(), innerBounds.Width - fieldPadding.Horizontal - fieldMargin.Horizontal, false);
                    float h = s.Height;
                    RectangleF opBounds = new RectangleF(innerBounds.X, y, innerBounds.Width, h + fieldPadding.Vertical + fieldMargin.Vertical);
                    // Margin is removed first to get the field's box, then padding to get its text
                    // area.
                    RectangleF newBounds = GarreTix.Common.Drawing.DrawingUtils.DeflateRectangle(opBounds, fieldMargin);
                    RectangleF textBounds = GarreTix.Common.Drawing.DrawingUtils.DeflateRectangle(newBounds, fieldPadding);
                    // The attribute's field receives both rectangles and is marked movable and
                    // selectable.
                    ConcreteField confirmField = ConfirmField(attribute);
                    confirmField.Bounds = newBounds;
                    confirmField.TextBounds = textBounds;
                    confirmField.IsMoveable = true;
                    confirmField.IsSelectable = true;
                    y += opBounds.Height;
                }
                // Trailing gap of 5, matched by the same addition in GetAutoSize.
                y += 5;
            }
            // With fields hidden, the name area is stretched to fill the inner height minus the
            // tagged-value block. Example: inner Y 10, height 100, name at 10 to 30, tagged values
            // ending at 50 gives a new height of 80, so the bottom moves by 60 and each tagged
            // value is shifted down by 60.
            if (!AreFieldsDisplayed)
            {
                float bottomDifference = NameBounds.Bottom;
                NameBounds = new RectangleF(NameBounds.X, NameBounds.Y, NameBounds.Width, innerBounds.Height - (NameBounds.Y - innerBounds.Y) - (preBoxY - NameBounds.Bottom));
                bottomDifference = NameBounds.Bottom - bottomDifference;
                // Each parallel update touches only its own field's rectangles.
                Fields.Where(x => x.Field is TaggedValueField).AsParallel().ForAll(x =>
                {
                    x.Bounds = GarreTix.Common.Drawing.DrawingUtils.OffsetRectangle(x.Bounds, 0, bottomDifference);
                    x.TextBounds = x.Bounds;
                   
                });
                // Separator is moved to sit under the stretched name.
                afterNameLineY = NameBounds.Bottom + Style.Padding.Bottom + 4;
            }
            ConfirmFieldLayout();
            // Caching the hash and clearing the flag lets the next draws skip layout until an
            // input changes.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;
        }
        /// <summary>
        /// Gets the auto-size rectangle for the object.
        /// </summary>
        /// <param name="drawer">The Diagram Drawer.</param>
        /// <param name="includeNested">Whether to include nested objects.</param>
        /// <param name="maxWidth">The maximum width.</param>
        /// <returns>The auto-size rectangle.</returns>
        public override RectangleF GetAutoSize(DiagramRendering.DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
        {
            // A maxWidth of 0 means measure against 350; the width never falls below 60.
            float autoMaxWidth = maxWidth == 0 ? 350 : maxWidth;
            float autoWidth = 60;
            float currentWidth = 0;
            float currentHeight = 0;
            var size = drawer.MeasureNameString(Style, GetDisplayedName(), autoMaxWidth, false);
            // Measured width is rounded up plus 5, so a 80.2-wide name gives 86.
            currentWidth = (int)(Math.Ceiling(size.Width)) + 5;
            if (currentWidth > autoWidth) autoWidth = currentWidth;
            currentHeight += ((int)Math.Ceiling(size.Height));
            currentHeight += (8 + Style.Padding.Vertical);
            currentHeight += CalculateStereotypesAutoHeight(drawer, autoMaxWidth, ref autoWidth);
            currentHeight += CalculateTaggedValueAutoHeight(drawer, autoMaxWidth, ref autoWidth);
            if (AreFieldsDisplayed && ModelElement.Attributes.Count > 0)
            {
                foreach (UmlObjectAttribute attribute in ModelElement.Attributes)
                {
                    Padding fieldPadding = attribute.GetPadding();
                    Padding fieldMargin = attribute.GetMargin();
                    var s = drawer.MeasureOtherString(Style, attribute.ToString(), autoMaxWidth, false);
                    // Each attribute needs its text width plus 10 plus its padding and margin; 120
                    // wide with 4 padding and 6 margin needs 140.
                    currentWidth = s.Width + 10 + fieldPadding.Horizontal + fieldMargin.Horizontal;
                    if (currentWidth > autoWidth) autoWidth = currentWidth;
                    currentHeight += s.Height + fieldPadding.Vertical + fieldMargin.Vertical;
                }
                currentHeight += 5;
            }
            // The position is kept and the outer padding is added before rounding up, so 140 wide
            // with padding 10 gives 150.
            return new RectangleF(Bounds.X, Bounds.Y, (int)Math.Ceiling(autoWidth + Style.Padding.Horizontal), (int)Math.Ceiling(currentHeight + Style.Padding.Vertical));
        }
    }
}
