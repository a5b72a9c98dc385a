using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.SysML
{
    /// <summary>
    /// Concrete SysMLTestCase diagram element
    /// </summary>
    [Serializable]
    [Obsolete]
    public class ConcreteSysMLTestCase : ConcreteEntity<SysMLTestCase>
    {
        #region Constructors

        /// <summary>
        /// Gets a new element for use in deserialization.
        /// </summary>
        protected ConcreteSysMLTestCase()
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        public ConcreteSysMLTestCase(SysMLTestCase element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element and where specified.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        /// <param name="bounds">The rectangle where the diagram element is to be drawn.</param>
        public ConcreteSysMLTestCase(SysMLTestCase element, RectangleF bounds)
            : base(element, bounds)
        {
        }

        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// Draws a diagram item using the specified graphics object and drawing parameters.
        /// </summary>
        /// <param name="drawer">The DiagramDrawer object to draw with.</param>
        /// <param name="param">The drawing parameters to use.</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The test case has no fields or attribute list, so its body is only the standard
            // header: stereotypes, name and tagged values inside a plain rectangle.
            ItemStyle style = param.GetStyle(Style);
            RectangleF bounds = Bounds;

            // Shadow, background and border are drawn first and in this order so that each later
            // layer covers the one before and the text ends up on top.
            drawer.DrawRectangleShadow(style, bounds);
            drawer.DrawRectangleBackground(style, bounds);
            drawer.DrawRectangleBorder(style, bounds);

            DrawStereotypes(drawer, param);

            DrawName(drawer, param);

            DrawTaggedValues(drawer, param);
        }

        /// <summary>
        /// Calculates the layout for this item.
        /// </summary>
        /// <param name="drawer">The graphics object to calculate the layout with.</param>
        /// <returns>A LayoutCalculationInfo object indicating the required size.</returns>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // Only the header rows are laid out, so the required height ends just below the last
            // tagged value.
            LayoutCalculationInfo calcInfo = CalculateStandardTopLayout(drawer);

            return calcInfo;
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Saves the item details.
        /// </summary>
        /// <param name="sxw">The SimXmlWriter object to provide access to the Xml being created.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        { }

        /// <summary>
        /// Instantiates the element from its Xml data.
        /// </summary>
        /// <param name="reader">The SimXmlReader object providing access to the xml document.</param>
        /// <param name="elem">The XElement object containing all the data for this element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        { }

        /// <summary>
        /// Loads the item details.
        /// </summary>
        /// <param name="reader">The SimXmlReader object to provide access to the Xml being read from.</param>
        /// <param name="elem">The XElement object to load details from.</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        { }

        #endregion Public Methods
    }

    /// <summary>
    /// Concrete SysMLUnit diagram element
    /// </summary>
    [Serializable]
    [Obsolete]
    public class ConcreteSysMLUnit : ConcreteEntity<SysMLUnit>
    {
        #region Constructors

        /// <summary>
        /// Gets a new element for use in deserialization.
        /// </summary>
        protected ConcreteSysMLUnit()
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        public ConcreteSysMLUnit(SysMLUnit element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element and where specified.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        /// <param name="bounds">The rectangle where the diagram element is to be drawn.</param>
        public ConcreteSysMLUnit(SysMLUnit element, RectangleF bounds)
            : base(element, bounds)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets the default bounds of this item.
        /// </summary>
        /// <returns>A RectangleF object indicating the default bounds.</returns>
        public override RectangleF GetDefaultBounds()
        {
            // A new unit starts as a 120 by 120 square at the origin until it is placed or
            // resized.
            return new RectangleF(0f, 0f, 120f, 120f);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Draws a diagram item using the specified graphics object and drawing parameters.
        /// </summary>
        /// <param name="drawer">The DiagramDrawer object to draw with.</param>
        /// <param name="param">The drawing parameters to use.</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF bounds = Bounds;

            drawer.DrawRectangleShadow(style, bounds);
            drawer.DrawRectangleBackground(style, bounds);
            drawer.DrawRectangleBorder(style, bounds);

            // Text is clipped to the screen rectangle grown by 2 on each side, so long names or
            // fields cannot spill outside the box while the border's outer edge stays visible.
            drawer.Graphics.SetClip(GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(drawer.RectangleToScreen(bounds), 2));

            DrawStereotypes(drawer, param);

            DrawName(drawer, param);

            DrawTaggedValues(drawer, param);

            DrawFixedFields(drawer, param);

            // The clip is reset so that items drawn after this one are not cut to this element's
            // rectangle.
            drawer.Graphics.ResetClip();
        }

        /// <summary>
        /// Saves the item details.
        /// </summary>
        /// <param name="sxw">The SimXmlWriter object to provide access to the Xml being created.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        { }

        /// <summary>
        /// Instantiates the element from its Xml data.
        /// </summary>
        /// <param name="reader">The SimXmlReader object providing access to the xml document.</param>
        /// <param name="elem">The XElement object containing all the data for this element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        { }

        /// <summary>
        /// Loads the item details.
        /// </summary>
        /// <param name="reader">The SimXmlReader object to provide access to the Xml being read from.</param>
        /// <param name="elem">The XElement object to load details from.</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        { }

        #endregion Protected Methods

        /// <summary>
        /// Calculates the layout for this item.
        /// </summary>
        /// <param name="drawer">The graphics object to calculate the layout with.</param>
        /// <returns>A LayoutCalculationInfo object indicating the required size.</returns>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            // With fields hidden, the name block is centred in the box rather than stacked from
            // the top.
            if (!AreFieldsDisplayed)
                return CalculateStandardCenterLayout(drawer);

            // The fixed fields start where the header layout ended, and lastY is moved on past
            // each field so the returned height covers them all.
            float lastY = CalculateStandardTopLayout(drawer).LastY;

            CalculateFixedFieldsLayout(drawer, Bounds, ref lastY);

            return new LayoutCalculationInfo(lastY);
        }
    }

    /// <summary>
    /// Concrete SysMLValueType diagram element
    /// </summary>
    [Serializable]
    [Obsolete]
    public class ConcreteSysMLValueType : ConcreteMultiPartElement<SysMLValueType, ConcreteSysMLValueType>
    {
        #region Constructors

        /// <summary>
        /// Gets a new element for use in deserialization.
        /// </summary>
        protected ConcreteSysMLValueType()
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        public ConcreteSysMLValueType(SysMLValueType element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element and where specified.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        /// <param name="bounds">The rectangle where the diagram element is to be drawn.</param>
        public ConcreteSysMLValueType(SysMLValueType element, RectangleF bounds)
            : base(element, bounds)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Saves the item details.
        /// </summary>
        /// <param name="sxw">THe SimXmlWriter object to provide access to the Xml being created.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        { }

        /// <summary>
        /// Instantiates the element from its Xml data.
        /// </summary>
        /// <param name="reader">The SimXmlReader object providing access to the xml document.</param>
        /// <param name="elem">The XElement object containing all the data for this element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        { }

        /// <summary>
        /// Loads the item details.
        /// </summary>
        /// <param name="reader">The SimXmlReader object to provide access to the Xml being read from.</param>
        /// <param name="elem">The XElement object to load details from.</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        { }

        #endregion Public Methods
    }

    /// <summary>
    /// Concrete SysMLViewpoint diagram element
    /// </summary>
    [Serializable]
    [Obsolete]
    public class ConcreteSysMLViewpoint : ConcreteEntity<SysMLViewpoint>
    {
        /// <summary>
        /// Gets or sets whether or not to show the viewpoint's attributes.
        /// </summary>
        [Core.Projecting.Comparison.Comparable]
        public bool ShowAttributes
        {
            get
            {
                // Defaults to true, so a new viewpoint shows its attribute list.
                return _showAttributes;
            }
            set
            {
                // Nothing changes and no change notice is raised when the value is the same or the
                // instance is locked.
                if (_showAttributes != value && !IsLockedInstance())
                {
                    _showAttributes = value;

                    OnPropertyChanged(value, "ShowAttributes");
                }
            }
        }
        private bool _showAttributes = true;

        /// <summary>
        /// One rectangle per attribute, in the same order as ModelElement.GetFields(); drawing and
        /// hit testing both index into it by position, so it must be rebuilt whenever the field
        /// list changes.
        /// </summary>
        private List<RectangleF> attributesBounds = new List<RectangleF>();

        #region Constructors

        /// <summary>
        /// Gets a new element for use in deserialization.
        /// </summary>
        protected ConcreteSysMLViewpoint()
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        public ConcreteSysMLViewpoint(SysMLViewpoint element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets a new diagram element using the specified model element and where specified.
        /// </summary>
        /// <param name="element">The element to represent in the diagram.</param>
        /// <param name="bounds">The rectangle where the diagram element is to be drawn.</param>
        public ConcreteSysMLViewpoint(SysMLViewpoint element, RectangleF bounds)
            : base(element, bounds)
        {
        }

        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// Draws a diagram item using the specified graphics object and drawing parameters.
        /// </summary>
        /// <param name="drawer">The DiagramDrawer object to draw with.</param>
        /// <param name="param">The drawing parameters to use.</param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            ItemStyle style = param.GetStyle(Style);
            RectangleF bounds = Bounds;

            drawer.DrawRectangleShadow(style, bounds);
            drawer.DrawRectangleBackground(style, bounds);
            drawer.DrawRectangleBorder(style, bounds);

            // Text is clipped to the box grown by 2 on each side, so long attribute text cannot
            // spill outside the border.
            drawer.Graphics.SetClip(GarreTix.Common.Drawing.DrawingUtils.InflateRectangle(drawer.RectangleToScreen(bounds), 2));

            DrawStereotypes(drawer, param);

            DrawName(drawer, param);

            DrawTaggedValues(drawer, param);

            // Attributes come last because their rectangles start below the separator position
            // that the layout computes after the tagged values.
            DrawAttributes(drawer, param);

            drawer.Graphics.ResetClip();
        }

        /// <summary>
        /// A hash code for the concrete element.
        /// </summary>
        /// <returns>A hash code computed from its model maintained data.  Uses model as base.</returns>
        public override int GetHashCode()
        {
            // Viewpoint text fields are added on top of the base hash so that editing any of them
            // changes the code; fields that are null add nothing.
            int code = base.GetHashCode();

            SysMLViewpoint element = ModelElement;

            if (element.Stakeholder != null)
                code += element.Stakeholder.GetHashCode();
            if (element.Concerns != null)
                code += element.Concerns.GetHashCode();
            if (element.Purpose != null)
                code += element.Purpose.GetHashCode();
            if (element.Methods != null)
                code += element.Methods.GetHashCode();
            if (element.Languages != null)
                code += element.Languages.GetHashCode();

            return code;
        }

        private void DrawAttributes(DiagramDrawer drawer, DrawingParameters param)
        {
            if (!_showAttributes)
                return;

            // The field list is fetched again here and may differ in length from the cached
            // rectangles if the model changed since the last layout.
            List<Fields.FixedField> attributes = ModelElement.GetFields();

            // When the counts differ, the layout is recalculated before indexing, so
            // attributesBounds[i] is never read past its end.
            if (attributes.Count != attributesBounds.Count)
                CalculateLayout(drawer);

            for (int i = 0; i < attributes.Count; i++)
            {
                string str = attributes[i].ToString();

                TextStyle textStyle = Style.TextStyle;

                // Only the single field that is highlighted, on this element, gets a highlight
                // background, and it is drawn before the text so the text stays readable.
                if (drawer.HighlightEnabled && drawer.HighlightElement == this && drawer.HighlightPartType == PartType.Field && drawer.HighlightPart == attributes[i])
                    drawer.DrawTextHighlight(textStyle, str, attributesBounds[i], 0);

                drawer.DrawString(str, textStyle, attributesBounds[i], null);
            }
        }

        /// <summary>
        /// Calculates the layout for this item.
        /// </summary>
        /// <param name="drawer">The graphics object to calculate the layout with.</param>
        /// <returns>A LayoutCalculationInfo object indicating the required size.</returns>
        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            RectangleF bounds = Bounds;

            ItemStyle style = Style;

            var innerBounds = style.GetInnerBounds(bounds);

            float y = innerBounds.Y;

            CalculateStereotypesLayout(drawer, innerBounds, ref y);

            // The name is measured at the inner width, so a long name that wraps gets extra height
            // instead of being cut off.
            float nameHeight = drawer.MeasureNameString(style, GetDisplayedName(), innerBounds.Width, false).Height;

            NameBounds = new RectangleF(innerBounds.Left, y, innerBounds.Width, nameHeight);

            y += NameBounds.Height;

            CalculateTaggedValues(drawer, innerBounds, ref y);

            // One border width plus the vertical padding is left between the header and the
            // attributes; the dividing line is placed at half that gap, for example 1 + 8 puts it
            // 4.5 below the tagged values.
            float borderPaddingHeight = style.Border.BorderWidth + style.Padding.Vertical;

            afterNameLineY = y + borderPaddingHeight / 2f;

            y += borderPaddingHeight;

            CalculateAttributesLayout(drawer, innerBounds, ref y);

            // The layout hash and the invalidated flag are stored here so that an unchanged
            // element is not laid out again on every paint.
            cachedLayoutHash = GetLayoutHash();
            LayoutInvalidated = false;

            return new LayoutCalculationInfo(y);
        }

        private void CalculateAttributesLayout(DiagramDrawer drawer, RectangleF bounds, ref float y)
        {
            if (_showAttributes)
            {
                if (attributesBounds.Count != 0)
                    attributesBounds.Clear();

                List<Fields.FixedField> attributes = ModelElement.GetFields();

                // Capacity is set to the field count so the list does not grow step by step while
                // the rectangles are added.
                attributesBounds.Capacity = attributes.Count;

                for (int i = 0; i < attributes.Count; i++)
                {
                    Fields.FixedField field = attributes[i];

                    String displayString = field.ToString();

                    // Each attribute is measured at the full inner width, so multi-line values get
                    // rows of different heights stacked one below another.
                    float height = drawer.MeasureOtherString(Style, displayString, bounds.Width, false).Height;

                    RectangleF fieldBounds = new RectangleF(bounds.X, y, bounds.Width, height);

                    attributesBounds.Add(fieldBounds);

                    y += fieldBounds.Height;
                }

                // Under the last attribute there is a 5 unit gap plus the vertical padding; when
                // attributes are hidden no height is added and the rectangles are cleared.
                y += 5 + Style.Padding.Vertical;
            }
            else
            {
                if (attributesBounds.Count != 0)
                    attributesBounds.Clear();
            }
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// Saves the item details.
        /// </summary>
        /// <param name="sxw">The SimXmlWriter object to provide access to the Xml being created.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        { }

        /// <summary>
        /// Instantiates the element from its Xml data.
        /// </summary>
        /// <param name="reader">The SimXmlReader object providing access to the xml document.</param>
        /// <param name="elem">The XElement object containing all the data for this element.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        { }

        /// <summary>
        /// Loads the item details.
        /// </summary>
        /// <param name="reader">The SimXmlReader object to provide access to the Xml being read from.</param>
        /// <param name="elem">The XElement object to load details from.</param>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        { }


        public override Projecting.DiagramNavigableField GetField(IElementField field)
        {
            // Fixed fields are matched by name against the current field list, and the first match
            // wins; any other field type is left to the base class.
            if (field is Fields.FixedField testField)
            {
                foreach (Fields.FixedField attribute in ModelElement.GetFields())
                {
                    if (attribute.Name == testField.Name)
                        return new Projecting.DiagramNavigableField(this, attribute, attribute.Name, attribute.Value);
                }
                // A fixed field whose name is not in the current list gives null rather than
                // falling back to the base class.
                return null;
            }
            else
                return base.GetField(field);
        }

        protected override Projecting.DiagramNavigableField GetFieldAtNormalized(Point location)
        {
            var theFields = ModelElement.GetFields();

            // The loop runs only as far as the shorter of the two lists, so stale rectangles left
            // over after fields were removed cannot index past the field list.
            for (int i = 0; i < Math.Min(attributesBounds.Count, theFields.Count); i++)
            {
                if (attributesBounds[i].Contains(location))
                    return new Projecting.DiagramNavigableField(this, theFields[i], theFields[i].Name, i, theFields[i].Value, attributesBounds[i])
                    { MultilineText = true, SupportJumpToNext = true };
            }

            return base.GetFieldAtNormalized(location);
        }
        #endregion Public Methods
    }
}
