using System;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Utils;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML package drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlPackage : ConcreteEntity<UmlPackage>
    {
        #region Private fields

        /// <summary>
        /// The package is drawn as a header tab above a body rectangle; both are recomputed by
        /// CalculateLayout and realigned to the current bounds in GetPointOnBorder.
        /// </summary>
        private RectangleF bodyBounds;
        private RectangleF headerBounds;
        /// <summary>
        /// Empty when the URI is hidden or blank, so DrawUri and OffsetInnerParts act on an empty
        /// rectangle.
        /// </summary>
        private RectangleF uriBounds;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete UML package for deserialization.
        /// </summary>
        protected ConcreteUmlPackage()
        { }

        /// <summary>
        /// Initializes a new instance of the concrete UML package class for the specified concept.
        /// </summary>
        /// <param name="umlPackage">The underlying UML package concept.</param>
        public ConcreteUmlPackage(UmlPackage umlPackage)
            : base(umlPackage)
        {

        }

        /// <summary>
        /// Initializes a new instance of the concrete UML package class for the specified concept and the bounding rectangle.
        /// </summary>
        /// <param name="umlPackage">The underlying UML package concept.</param>
        /// <param name="bounds">The bounding rectangle of the item.</param>
        public ConcreteUmlPackage(UmlPackage umlPackage, RectangleF bounds)
            : base(umlPackage, bounds)
        {

        }

        #endregion

        #region ConcreteDiagramElement implementation

        /// <summary>
        /// Gets the default bounding rectangle of the element.
        /// </summary>
        /// <returns>
        /// The default bounding rectangle.
        /// </returns>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(0, 0, 300, 200);
        }

        /// <summary>A package holds the elements that its model element holds.</summary>
        public override bool IsContainer => ModelElement != null && ModelElement.IsContainer;

        /// <summary>
        /// The tab and the body fill the bounds; the outline is known before the first layout
        /// sets them, so that the package is drawn at all.
        /// </summary>
        protected override RectangleF CalculateOutlineBounds()
        {
            return Bounds;
        }

        /// <summary>
        /// Gets the area of the element where nested diagram items are placed.
        /// </summary>
        /// <returns>
        /// The rectangle bounding the container area.
        /// </returns>
        public override RectangleF GetContainerNestingArea()
        {
            // Measures the name only, without stereotypes, URI or tagged values, so the nesting
            // area can start higher than the drawn header when those are shown.
            SizeF size = DiagramDrawer.MeasureDrawer.MeasureNameString(Style, GetDisplayedName(), bounds.Width - 20);

            // Example: a name 15 high with a vertical padding of 6 gives a header of 15 + 10 + 6 =
            // 31, so nested items start 31 below the top.
            float headerHeight = size.Height + 10 + Style.Padding.Vertical;

            return new RectangleF(bounds.X, bounds.Y + headerHeight, bounds.Width, bounds.Height - headerHeight);
        }

        /// <summary>
        /// Draws the main part of the entity.
        /// </summary>
        /// <param name="drawer">The drawing interface of the diagram.</param>
        /// <param name="param">
        /// The additional drawing parameters including the state of the entity.
        /// </param>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // The layout is recalculated when it is flagged invalid or when the layout hash has
            // changed since the last calculation, so header and body rectangles follow any bounds
            // or content change before drawing.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            // The outline holds both the body and the header rectangles, so the shadow and the
            // selection or hover frame follow the tab shape.
            GraphicsPath outline = GetOutlinePath();

            drawer.DrawPathShadow(Style, outline, bounds);

            if (param.IsSelected)
                drawer.DrawPath(drawer.SelectionPen, outline);

            if (param.IsHover)
                drawer.DrawPath(drawer.HoverPen, outline);

            drawer.DrawRectangleBackground(Style, headerBounds);
            drawer.DrawRectangleBorder(Style, headerBounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
            DrawUri(drawer, param);
            DrawTaggedValues(drawer, param);

            // A package shorter than its header leaves a body with zero or negative height; the
            // body is then not drawn.
            if (bodyBounds.Height > 0)
            {
                drawer.DrawRectangleBackground(Style, bodyBounds);
                drawer.DrawRectangleBorder(Style, bodyBounds);
            }
        }

        private void DrawUri(DiagramDrawer drawer, DrawingParameters param)
        {
            // The same condition guards the URI layout in CalculateHeaderLayout, so uriBounds is
            // set whenever this draws.
            if(AreFieldsDisplayed && !string.IsNullOrWhiteSpace(ModelElement.Uri))
                drawer.DrawString("{" + ModelElement.Uri.ToString() + "}", Style.TaggedValueTextStyle, uriBounds);
        }

        /// <summary>
        /// Calculates the positions of the inner parts - name, icon and other.
        /// </summary>
        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            // Calculate required space

            SizeF nameSize = drawer.MeasureNameString(Style, GetDisplayedName(), bodyBounds.Width - 20);

            SizeF stringSize = new SizeF();

            // The measured string has an extra space before the closing brace, unlike the drawn
            // and laid out strings, so the header may come out slightly wider than the text.
            if (AreFieldsDisplayed && !string.IsNullOrWhiteSpace(ModelElement.Uri))
                stringSize = drawer.MeasureTaggedValueString(Style, "{" + ModelElement.Uri.ToString() + " }", bodyBounds.Width - 20);
            // The 8 adds horizontal room beyond the widest of name and URI.
            float headerWidth = 8 + Math.Max(nameSize.Width, stringSize.Width);
            // Example: name 16 high, URI 14 high, vertical padding 6 gives 16 + 14 + 10 + 6 = 46.
            float headerHeight = nameSize.Height + stringSize.Height + 10 + Style.Padding.Vertical;

            if (AreStereotypesDisplayed)
                headerHeight += Style.StereotypeTextStyle.Font.GetHeight(drawer.Graphics.DpiY) * Stereotypes.Count;

            if (AreTaggedValuesDisplayed)
                headerHeight += Style.TaggedValueTextStyle.Font.GetHeight(drawer.Graphics.DpiY) * ModelElement.TaggedValues.Count;

            // The header is never shorter than 25, even for an empty name with nothing else
            // displayed.
            headerHeight = Math.Max(25, headerHeight);

            // The body is the bounds minus the header strip at the top.
            bodyBounds = Bounds;
            bodyBounds.Y += headerHeight;
            bodyBounds.Height -= headerHeight;

            // The tab is at least 150 wide but never wider than the body minus 20; example: body
            // 300, text 90 gives 150, body 120 gives 100.
            headerBounds = new RectangleF(Bounds.Left, Bounds.Top, Math.Min(Math.Max(150, headerWidth), bodyBounds.Width - 20), headerHeight);

            CalculateHeaderLayout(drawer, headerBounds);
            if (ShowNameInBody)
                NameBounds = new RectangleF(bodyBounds.Left + Style.Padding.Left, bodyBounds.Top + Style.Padding.Top, bodyBounds.Width - Style.Padding.Horizontal, NameBounds.Height);
        }

        /// <summary>Whether the name stands at the top of the body rather than in the header tab.</summary>
        public bool ShowNameInBody { get; set; }

        /// <summary>
        /// Cakculates the layout of the header (name, icon).
        /// </summary>
        /// <param name="bounds">The bounds of the header.</param>
        protected float CalculateHeaderLayout(DiagramDrawer drawer, RectangleF bounds)
        {
            // Positions are first built relative to top 0 and then shifted into place by
            // OffsetInnerParts.
            RectangleF innerBounds = DrawingUtils.GetInnerBounds(bounds, Style.Padding);
            float topOffset = 0;

            // Stereotypes

            CalculateStereotypesLayout(drawer, innerBounds, ref topOffset);

            // Name

            float nameHeight = drawer.MeasureNameString(Style, GetDisplayedName(), innerBounds.Width).Height;
            RectangleF nameBounds = new RectangleF(innerBounds.Left, topOffset, innerBounds.Width, nameHeight);

            // An empty name measures zero high; the font height keeps a clickable name area.
            if (nameBounds.Height == 0)
                nameBounds.Height = Style.NameStyle.Font.Height;

            NameBounds = nameBounds;

            topOffset += nameBounds.Height;

            if (AreFieldsDisplayed && !string.IsNullOrWhiteSpace(ModelElement.Uri))
            {
                float uriHeight = drawer.MeasureTaggedValueString(Style, "{" + ModelElement.Uri.ToString() + "}", innerBounds.Width).Height;
                uriBounds = new RectangleF(innerBounds.Left, topOffset, innerBounds.Width, uriHeight);

                if (uriBounds.Height == 0)
                    uriBounds.Height = Style.TaggedValueTextStyle.Font.Height;

                topOffset += uriBounds.Height;
            }

            else
                uriBounds = RectangleF.Empty;

            // Tagged values

            CalculateTaggedValues(drawer, innerBounds, ref topOffset);

            // Stored relative to the inner top, before the vertical offset is applied.
            afterNameLineY = topOffset + 4;

            // Centres the header content vertically; when content is taller than the header the
            // offset is clamped to 0 so it starts at the top.
            float vertOffset = Math.Max((innerBounds.Height - topOffset) / 2, 0) + innerBounds.Top;

            OffsetInnerParts(0, vertOffset);

            // Storing the hash here stops DrawElement from recalculating on every paint.
            cachedLayoutHash = GetLayoutHash();

            LayoutInvalidated = false;
            
            // The returned value is the content height, not counting the centring offset.
            return topOffset;
        }

        /// <summary>
        /// Performs the move of the inner elements by the specified offsets.
        /// </summary>
        /// <param name="offsetX">The x offset.</param>
        /// <param name="offsetY">The y offset.</param>
        protected override void OffsetInnerParts(float offsetX, float offsetY)
        {
            base.OffsetInnerParts(offsetX, offsetY);

            // The URI rectangle is local to this class, so it has to be shifted here along with
            // the parts moved by the base class.
            uriBounds.Offset(offsetX, offsetY);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Saves the item details.
        /// </summary>
        /// <param name="sxw">The XML writer.</param>
        public override void SaveDetails(SimXmlWriter sxw)
        {
            // no extra data
        }

        /// <summary>
        /// Sets the item details from the XML element.
        /// </summary>
        /// <param name="reader">The XML content reader.</param>
        /// <param name="elem">The XML element to read the data from.</param>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }

        /// <summary>
        /// Loads the item details from the binary stream.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }


        #endregion

        #region Other functions

        /// <summary>
        /// Gets a point on border at the specified position. This point is used as anchor for 
        /// relationships and decides their razoring.
        /// </summary>
        /// <param name="perimeterPosition">The position relative to item boundary in range <c>0.0</c> .. <c>1.0</c>.</param>
        /// <returns>The location of the border point excluding width of any pen that is used to draw the border.</returns>
        public override Point GetPointOnBorder(double perimeterPosition)
        {
            // The cached rectangles may lag behind the bounds after a move or resize without a
            // redraw; they are realigned here so anchors follow the current bounds.
            if (bounds.X != headerBounds.X)
            {
                headerBounds.X = bounds.X;
                bodyBounds.X = bounds.X;
            }

            if (bounds.Y != headerBounds.Y)
            {
                headerBounds.Y = bounds.Y;
                // The body is kept directly under the header, keeping the header height from the
                // last layout.
                bodyBounds.Y = headerBounds.Bottom;
            }

            if (bounds.Bottom != bodyBounds.Bottom)
            {
                bodyBounds.Height = bounds.Bottom - bodyBounds.Y;
            }

            if (bounds.Width != bodyBounds.Width)
            {
                bodyBounds.Width = bounds.Width;
            }

            return PathUtils.GetPointOnPackage(headerBounds, bodyBounds, perimeterPosition);
        }

        /// <summary>
        /// Gets the recommended size that the entity should be automatically resized to. The size takes into account nested 
        /// items and the name size.
        /// </summary>
        /// <param name="drawer">The drawing interface of the diagram.</param>
        /// <param name="includeNested">Indicates whether to include nested items in the size calculations.</param>
        /// <param name="maxWidth">The maximum width of the auto size.</param>
        /// <returns>The size of the automatic bounds.</returns>
        public override RectangleF GetAutoSize(ElleRen.Core.DiagramRendering.DiagramDrawer drawer, bool includeNested = true, int maxWidth = 0)
        {
            RectangleF size = base.GetAutoSize(drawer, includeNested, maxWidth);
            // Adds a 20 margin to width and height around the base auto size.
            size = new RectangleF(size.X, size.Y, size.Width + 20, size.Height + 20);

            return size;
        }

        public override bool IsInContainerMainArea(Point location)
        {
            // Only the tab area is excluded; every other point counts as the main area, including
            // points outside the bounds.
            if (headerBounds.Contains(location))
                return false;
            else
                return true;
        }

        public override GraphicsPath GetOutlinePath()
        {
            // The caller owns the returned path and has to dispose it.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(bodyBounds);
            path.AddRectangle(headerBounds);
            return path;
        }

        #endregion
    }
}
