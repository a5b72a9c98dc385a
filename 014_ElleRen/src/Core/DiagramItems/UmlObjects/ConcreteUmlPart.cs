using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.LinkedObjects;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML part drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlPart : ConcreteEntity<UmlPart>
    {
        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete UML part for deserialization.
        /// </summary>
        protected ConcreteUmlPart()
        {
        }

        /// <summary>
        /// Initializes a new instance of the concrete UML part class for the specified concept.
        /// </summary>
        /// <param name="umlPart">The underlying UML part concept.</param>
        public ConcreteUmlPart(UmlPart umlPart)
            : base(umlPart)
        {
        }

        /// <summary>
        /// Initializes a new instance of the concrete UML part class for the specified concept and the bounding rectangle.
        /// </summary>
        /// <param name="umlPart">The underlying UML part concept.</param>
        /// <param name="bounds">The bounding rectangle of the item.</param>
        public ConcreteUmlPart(UmlPart umlPart, RectangleF bounds)
            : base(umlPart, bounds)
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
            // Default part size of 100 by 40.
            return new RectangleF(0, 0, 100, 40);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Saves the item details.
        /// </summary>
        /// <param name="sxw">The XML writer.</param>
        protected override void SaveDetails(SimXmlWriter sxw)
        {
            // no extra data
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
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
                CalculateLayout(drawer);

            // The selection and hover frames are drawn before the body, so the background paints
            // over their inner half.
            if (param.IsSelected)
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);

            if (param.IsHover)
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);

            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);

            // A composite part gets a solid border; any other aggregation kind gets a dashed
            // border of 7 on, 4 off.
            if (ModelElement.AggregationKind == UmlAggregationKind.Composite)
                drawer.DrawRectangleBorder(Style, bounds);
            else
                drawer.DrawRectangleBorder(Style, DashStyle.Custom, new[] { 7f, 4f }, bounds);

            DrawStereotypes(drawer, param);
            DrawName(drawer, param);
        }

        /// <summary>
        /// The displayed name is the property string of the part, not the plain name, and this text
        /// is also what gets measured for the layout.
        /// </summary>
        public override string GetDisplayedName()
        {
            return ModelElement.GetPropertyString();
        }

        /// <summary>
        /// Calculates the positions of the inner parts - name, icon and other.
        /// </summary>
        /// <param name="drawer">The drawing interface of the diagram.</param>
        protected override void CalculateLayout(DiagramDrawer drawer)
        {
            CalculateStandardCenterLayout(drawer);
        }

        /// <summary>
        /// Sets the item details from the XML element.
        /// </summary>
        /// <param name="reader">The XML content reader.</param>
        /// <param name="elem">The XML element to read the data from.</param>
        protected override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }

        /// <summary>
        /// Loads the item details from the binary stream.
        /// </summary>
        protected override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            // no extra data
        }

        #endregion

        #region Other functions

        public override ElleRen.Core.Projecting.DiagramNavigableField GetNameField()
        {
            // The in-place editor edits the property string at the current name position; returns
            // null when the name is hidden so no editor opens.
            if (IsNameDisplayed)
                return DiagramNavigableField.GetMultiLineTextField(this, null,
                    "Name", ModelElement.GetPropertyString(), Rectangle.Round(NameBounds), Style.NameStyle.Font, true);
            else
                return null;
        }

        #endregion
    }
}
