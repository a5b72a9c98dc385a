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
    /// Represents UML port drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlPort : ConcreteBorderNamedElement<UmlPort>
    {
        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete UML port for deserialization.
        /// </summary>
        protected ConcreteUmlPort()
        {
            // Every constructor turns the name on; unlike the pin, the alignment along the border
            // keeps the base value.
            ShowName = true;
        }

        /// <summary>
        /// Initializes a new instance of the concrete UML port class for the specified concept.
        /// </summary>
        /// <param name="umlPort">The underlying UML port concept.</param>
        public ConcreteUmlPort(UmlPort umlPort)
            : base(umlPort)
        {
            ShowName = true;
        }

        /// <summary>
        /// Initializes a new instance of the concrete UML port class for the specified concept and the bounding rectangle.
        /// </summary>
        /// <param name="umlPort">The underlying UML port concept.</param>
        /// <param name="bounds">The bounding rectangle of the item.</param>
        public ConcreteUmlPort(UmlPort umlPort, RectangleF bounds)
            : base(umlPort, bounds)
        {
            ShowName = true;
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
            // Ports share the 20 thickness that ApplyBoundsConstraints keeps.
            return new RectangleF(0, 0, 20, 20);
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

            if (param.IsSelected)
                drawer.DrawRoundRectangle(drawer.SelectionPen, Bounds, 10);

            if (param.IsHover)
                drawer.DrawRoundRectangle(drawer.HoverPen, Bounds, 10);

            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);

            // The name is drawn last so it lies over stereotypes and tagged values.
            DrawStereotypes(drawer, param);
            DrawTaggedValues(drawer, param);
            DrawName(drawer, param);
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


        /// <summary>
        /// Same rule as for pins: one side is always 20, and when the port moves to a perpendicular
        /// edge the long side is swapped; example: 20x50 on the top edge becomes 50x20.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            if (BorderPosition == BorderElementPosition.Top || BorderPosition == BorderElementPosition.Bottom)
            {
                if (bounds.Width == 20 && bounds.Height != 20)
                    bounds = new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Height, 20), 20));
                else
                    bounds = new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Width, 20), 20));
            }
            else
            {
                if (bounds.Width != 20 && bounds.Height == 20)
                    bounds = new RectangleF(bounds.Location, new SizeF(20, Math.Max(bounds.Width, 20)));
                else
                    bounds = new RectangleF(bounds.Location, new SizeF(20, Math.Max(bounds.Height, 20)));
            }
        }

        /// <summary>
        /// Returns null when the name is hidden, so no in-place editor is created.
        /// </summary>
        public override DiagramNavigableField GetNameField()
        {
            if (IsNameDisplayed)
                return DiagramNavigableField.GetMultiLineTextField(this, null,
                    "Name", ModelElement.GetPropertyString(), Rectangle.Round(NameBounds), Style.NameStyle.Font, true);
            else
                return null;
        }

        /// <summary>
        /// Shows the property string, which is also what the name editor edits.
        /// </summary>
        public override string GetDisplayedName()
        {
            return ModelElement.GetPropertyString();
        }

        #endregion
    }
}
