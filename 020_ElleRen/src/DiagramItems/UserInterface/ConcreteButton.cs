using System;
using System.Linq;
using System.Drawing;
using ElleRen.Visualisation;
using System.Drawing.Drawing2D;
using ElleRen.Projecting;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Utils;
using ElleRen.DiagramItems.UmlObjects;

namespace ElleRen.DiagramItems.UserInterface
{
    /// <summary>
    /// Represents a button object in the prototype
    /// </summary>
    [Serializable()]
    public class ConcreteButton : ConcreteUIObject
    {
        /// <summary>
        /// Creates an empty instance of this object.  This is used for serialization.
        /// </summary>
        protected ConcreteButton()
        {
        }

        /// <summary>
        /// Creates an instance of this class setting the UI object.
        /// </summary>
        /// <param name="obj">The UI object.</param>
        public ConcreteButton(UIObject obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Constructor initializes the bounds of the instance
        /// </summary>
        /// <param name="obj">The UI object.</param>
        /// <param name="bounds">The bounds of the item on the diagram</param>
        public ConcreteButton(UIObject obj, RectangleF bounds)
            : base(obj, bounds)
        {
        }

        #region Abstract Methods

        /// <summary>
        /// Draws this diagram item to the diagram drawer taking into
        /// account the drawing parameters.
        /// </summary>
        /// <param name="drawer">Object used to draw the diagram item.</param>
        /// <param name="param">Drawing parameters.</param>
        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            //Draw background and border
            drawer.FillGradientRoundRectangle(Color.WhiteSmoke, Color.LightGray, LinearGradientMode.Vertical, Bounds, 4);
            // The lighter overlay covers only the top half of the button, drawn over the full
            // gradient and under the border.
            drawer.FillGradientRoundRectangle(Color.White, Color.FromArgb(100, Color.White), LinearGradientMode.Vertical,
                new RectangleF(Bounds.Location, new SizeF(Bounds.Width, Bounds.Height / 2.0f)), 4);
            drawer.DrawRoundRectangle(Pens.Black, Bounds, 4);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // The name is centered both ways inside the whole button bounds.
            drawer.DrawString(this.Name, Style.TextFont, Style.TextBrush, Bounds, sf);

        }

        /// <summary>
        /// Saves the additional details of this diagram item to the xml text writer
        /// given.
        /// </summary>
        protected override void SaveDetails(XmlTextWriter xw)
        {
        }

        /// <summary>
        /// Loads additional details from the given xml element and sets them on 
        /// this diagram item.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        /// <summary>
        /// Loads the item details from the given xml element.
        /// </summary>
        protected override void LoadItemDetails(XElement elem)
        {
        }

        #endregion
    }
}
