using ElleRen.Svg;
using GarreTix.Common.Gui.Rendering;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl
{

    /// <summary>
    /// Base class for RibbonBar components which has images
    /// </summary>
    public abstract class RibbonImageItem : RibbonItem
    {
        /// <summary>
        /// Main image of the component
        /// </summary>
        public AnyImage Image
        {
            get { return image; }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// Image drawn in the command palette when the ribbon shows simple icons
        /// </summary>
        public AnyImage SimpleImage { get; set; }

        /// <summary>
        /// Size of button image
        /// </summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        /// <summary>
        /// Image of small size
        /// </summary>
        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; }
        }

        /// <summary>
        /// Image of large size
        /// </summary>
        public Image LargeImage
        {
            get { return largeImage; }
            set { largeImage = value; }
        }

        /// <summary>
        /// This size is also used by the combo box layout to reserve space for the image.
        /// </summary>
        private Size imageSize = new Size(16, 16);
        private AnyImage image;
        private Image smallImage;
        private Image largeImage;

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        protected RibbonImageItem()
            : base()
        {

        }

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        public RibbonImageItem(string name)
            : base(name)
        {

        }

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        public RibbonImageItem(string name, string localizationName)
            : base(name, localizationName)
        {

        }

        /// <summary>
        /// Constructor for RibbonImageItem
        /// </summary>
        public RibbonImageItem(RibbonImageItem item)
            : base(item)
        {
            // Only the image references are copied; the images themselves are shared with the
            // source item.
            this.LargeImage = item.LargeImage;
            this.SmallImage = item.SmallImage;
            this.Image = item.Image;
            this.SimpleImage = item.SimpleImage;
        }

        /// <summary>
        /// Draws the item's icon in the bounds: the simple image in the command palette when the
        /// ribbon shows simple icons and the item has one, else the image. Returns whether an
        /// icon was drawn.
        /// </summary>
        protected bool DrawCommandIcon(Graphics g, Rectangle bounds)
        {
            var ribbon = RibbonBar;
            int dpi = ribbon?.DeviceDpi ?? 96;
            bool darkMode = ApplicationRenderer.BasicStyle.IsDarkMode;
            if (ribbon != null && ribbon.ShowSimpleIcons && SimpleImage != null)
            {
                SimpleImage.DrawWithCommandPalette(g, bounds, dpi, darkMode, !Enabled);
                return true;
            }
            if (Image == null)
                return false;
            Image.Draw(g, bounds, dpi, imageScaleAdjust: darkMode, disabled: !Enabled);
            return true;
        }

    }

    /// <summary>
    /// Menu item of RibbonSplitButton component
    /// </summary>
    public class RibbonMenuItem
    {
        /// <summary>
        /// Event that occurs when menu item is clicked
        /// </summary>
        public event ClickEventHandler Click;

        /// <summary>
        /// Delegate for Click event
        /// </summary>
        public delegate void ClickEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Provides notification when menu item is clicked
        /// </summary>
        /// <param name="e">Instance of EventArgs with event data</param>
        protected void OnClick(EventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        private RibbonSplitButton owner;
        private RibbonItem item;
        private string name;
        private string text;
        /// <summary>
        /// Location and size of menu items
        /// </summary>
        protected Rectangle bounds;
        private object tag;

        /// <summary>
        /// Owner of menu item
        /// </summary>
        public RibbonSplitButton Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// RibbonBar containing owner of menu item
        /// </summary>
        public RibbonBar RibbonBar
        {
            // Owner must be set before this is read or before Draw is called.
            get { return owner.RibbonBar; }
        }

        /// <summary>
        /// RibbonItem displayed by this menu item
        /// </summary>
        public RibbonItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Name of this menu item
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Text displayed in item if Item property is null
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Location and size of menu items
        /// </summary>
        public virtual Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// Location of menu item
        /// </summary>
        public Point Location
        {
            get { return bounds.Location; }
            set { bounds.Location = value; }
        }

        /// <summary>
        /// Size of menu item
        /// </summary>
        public Size Size
        {
            get { return bounds.Size; }
            set { bounds.Size = value; }
        }

        /// <summary>
        /// User defined data of item
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }


        /// <summary>
        /// Constructor for RibbonMenuItem
        /// </summary>
        public RibbonMenuItem(string text)
        {
            // New menu items start at 70 by 60 until the owner resizes them.
            Size = new Size(70, 60);
            Text = text;
        }

        /// <summary>
        /// Draws component
        /// </summary>
        /// <param name="e">Paint event arguments</param>
        public void Draw(PaintEventArgs e, bool isHover)
        {
            Graphics g = e.Graphics;

            RectangleF buttonBounds = Bounds;

            Rectangle hoverRect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);

            if (isHover)
            {
                RibbonBar.Renderer.DrawMenuHover(g, hoverRect);
            }

            RectangleF captionBounds = Rectangle.Empty;
            StringFormat sf = null;

            float widthDistance = 2;

            // The caption starts 2 pixels from the left edge of the drawing surface, not from
            // Bounds.X.
            captionBounds = new RectangleF(widthDistance,
                buttonBounds.Y,
                buttonBounds.Right - widthDistance,
                buttonBounds.Height);

            sf = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };



            // Text is drawn whether or not Item is set.
            g.DrawString(Text, RibbonBar.Style.ItemFont, new SolidBrush(RibbonBar.Style.ItemForeColor), captionBounds, sf);




            // Item must be set before drawing. The unavailable mark is drawn over the whole item
            // rectangle after the caption.
            if (item.PermanentlyNotAvailable)
            {
                RibbonBar.Renderer.DrawPermanentlyNotAvailable(g
                    , hoverRect);
            }
        }


    }
}
