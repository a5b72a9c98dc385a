using System;
using System.Drawing;
using System.Xml;
using ElleRen.ProjectXml;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;
using System.Xml.Linq;

namespace ElleRen.DiagramItems.UserInterface
{
    /// <summary>
    /// Concrete user interface label.
    /// </summary>
    [Serializable()]
    public class ConcreteLabel : ConcreteUIObject
    {
        protected ConcreteLabel() { }

        /// <summary>
        /// Creates a new instance of a concrete label.
        /// </summary>
        /// <param name="obj">User interface label to instantiate from.</param>
        public ConcreteLabel(UIObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Creates a new instance of a concrete label.
        /// </summary>
        /// <param name="obj">User interface label to instantiate from.</param>
        /// <param name="bounds">Bounds of the concrete item.</param>
        public ConcreteLabel(UIObject obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        /// <summary>
        /// Draws this item.
        /// </summary>
        /// <param name="drawer">Drawer.</param>
        /// <param name="param">Additional drawing parameters.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Text starts at the left and is centred vertically within the bounds.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            // The label draws only its name; it has no background or border.
            drawer.DrawString(Name, Style.TextFont, Style.TextBrush, Bounds, sf);
        }

        /// <summary>
        /// Saves the item details.  This is implemented by the derived classes
        /// for any special item-specific handling that needs to be done.
        /// </summary>
        /// <param name="xw">The xml writer to use.</param>
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }


        /// <summary>
        /// Loads the item details.  This is implemented by the derived classes
        /// for any special item-specific detail handling that needs to be done.
        /// </summary>
        /// <param name="elem">The element from which item data can be read.</param>
        protected override void LoadItemDetails(XElement elem)
        {
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }
    }
}
