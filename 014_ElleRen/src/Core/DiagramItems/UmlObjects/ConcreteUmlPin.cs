using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    /// <summary>
    /// Represents UML pin drawn in a diagram.
    /// </summary>
    [Serializable]
    public class ConcreteUmlPin : ConcreteBorderNamedElement<UmlPin>
    {
        #region Constructors

        /// <summary>
        /// Creates an empty instance of the concrete UML pin for deserialization.
        /// </summary>
        protected ConcreteUmlPin()
        {
            // Each constructor sets these values, so pins sit outside the owner's border and show
            // their name whichever way they are created.
            BorderElementAlignment = BorderElementAlignment.Outside;
            ShowName = true;
        }

        /// <summary>
        /// Initializes a new instance of the concrete UML pin class for the specified concept.
        /// </summary>
        /// <param name="item">The underlying UML pin concept.</param>
        public ConcreteUmlPin(UmlPin item)
            : base(item)
        {
            BorderElementAlignment = BorderElementAlignment.Outside;
            ShowName = true;
        }

        /// <summary>
        /// Initializes a new instance of the concrete UML pin class for the specified concept and the bounding rectangle.
        /// </summary>
        /// <param name="item">The underlying UML pin concept.</param>
        /// <param name="bounds">The bounding rectangle of the item.</param>
        public ConcreteUmlPin(UmlPin item, RectangleF bounds)
            : base(item, bounds)
        {
            BorderElementAlignment = BorderElementAlignment.Outside;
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
            // 20 is the pin thickness kept by ApplyBoundsConstraints.
            return new RectangleF(0, 0, 20, 20);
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

            // The shadow and background cover the inner half of the selection frame drawn before
            // them.
            drawer.DrawRectangleShadow(Style, bounds);
            drawer.DrawRectangleBackground(Style, bounds);
            drawer.DrawRectangleBorder(Style, bounds);

            DrawName(drawer, param);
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
        /// One side is always held at 20 and the other is at least 20, so the pin stays a strip
        /// along its border side.
        /// </summary>
        public override void ApplyBoundsConstraints()
        {
            if (BorderSide == BorderElementPosition.Top || BorderSide == BorderElementPosition.Bottom)
            {
                // A 20-wide pin moved onto a top or bottom edge swaps its length into the width;
                // example: 20x60 becomes 60x20.
                if (bounds.Width == 20 && bounds.Height != 20)
                    bounds = new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Height, 20), 20));
                else
                    bounds = new RectangleF(bounds.Location, new SizeF(Math.Max(bounds.Width, 20), 20));
            }
            else
            {
                // A 20-high pin moved onto a left or right edge swaps its length into the height;
                // example: 60x20 becomes 20x60.
                if (bounds.Width != 20 && bounds.Height == 20)
                    bounds = new RectangleF(bounds.Location, new SizeF(20, Math.Max(bounds.Width, 20)));
                else
                    bounds = new RectangleF(bounds.Location, new SizeF(20, Math.Max(bounds.Height, 20)));
            }
        }

        #endregion
    }
}
