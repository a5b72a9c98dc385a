/*
 * Lays out and paints the items of a vertical side menu, using sizes, font, colors, DPI and a
 * renderer taken from the owning control. CalculateLayout takes a running y position, sets Bounds,
 * TextBounds and ImageBounds, and returns how far to move down for the next item. Draw only reads
 * those rectangles, so layout has to run before drawing. Setting Visible asks the owner to refresh
 * its content. A separator subclass replaces both steps with a thin line, and an event-args class
 * carries one item.
 */
namespace GarreTix.Controls.VerticalMenu
{
    using ElleRen.Svg;
    using GarreTix.Common.Drawing;
    using GarreTix.Common.Gui.Rendering;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class MenuItem
    {
        public VerticalMenuControl Owner { get; private set; }
        public string Name { get; set; }
        public string LocalizationName { get; set; }
        public string Caption { get; set; }
        public AnyImage Image { get; set; }
        public AnyImage DisabledImage { get; set; }
        public object Tag { get; set; }
        public bool Visible { get { return visible; }
            set
            {
                // Owner may be null here, and then the flag is stored without any refresh.
                visible = value;
                Owner?.UpdateContent();
            }
        }

        /// <summary>
        /// Whole item area, set by CalculateLayout; Draw fills it with BackgroundColor and paints
        /// hover and selection over it.
        /// </summary>
        public Rectangle Bounds { get; set; }

        public Rectangle TextBounds { get; set; }
        public Rectangle ImageBounds { get; set; }
        public bool IsSecondaryItem { get; set; }
        /// <summary>
        /// Draw skips the background fill when this equals Color.Transparent.
        /// </summary>
        public Color BackgroundColor { get; internal set; }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        private bool visible = true;
        private bool enabled = true;

        public MenuItem(VerticalMenuControl owner) 
        { 
            Owner = owner;
        }

        /// <summary>
        /// Caption starts as the localization name and can be replaced later.
        /// </summary>
        public MenuItem(VerticalMenuControl owner, string name, string localizationName) : this(owner)
        {
            Name = name;
            LocalizationName = localizationName;
            Caption = localizationName;
        }

        public event EventHandler Click;
        /// <summary>
        /// Passes this item as sender and does nothing when no handler is attached.
        /// </summary>
        protected void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);

        }

        public virtual void Draw(Graphics g, bool isHover, bool isSelected)
        {
            // The DPI is passed to the image so it can produce a bitmap at the current scale.
            var dpi = Owner.DeviceDpi;
            if (BackgroundColor != Color.Transparent)
            {
                g.FillRectangle(new SolidBrush(BackgroundColor), Bounds);
            }

            // Selection is painted before hover, so a hovered selected item shows both layers with
            // hover on top.
            if (isSelected)
                DrawSelectedButton(g, Bounds);

            if (isHover)
                DrawHoverButton(g, Bounds);

            if (Enabled)
            {
                Image?.Draw(g, ImageBounds, dpi);
            
                g.DrawString(Caption,
                    Owner.Font,
                    new SolidBrush(Owner.ForeColor),
                    TextBounds,
                    new StringFormat() { Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center });
            }
            else
            {
                // The grayscale copy is built once, at the current image size and DPI, and cached
                // in DisabledImage, so later changes to Image or DPI are not reflected until
                // DisabledImage is cleared.
                if (DisabledImage == null && Image != null)
                    DisabledImage = DrawingUtils.ConvertToGrayScale(Image.GetBitmap(ImageBounds.Size, dpi));
                // The disabled image is blended at half opacity.
                if (DisabledImage != null)
                    DrawingUtils.DrawAlphaImage(g, DisabledImage.GetBitmap(ImageBounds.Size, dpi), ImageBounds, 0.5f);

                // Alpha 128 draws the caption in the owner's text color at about half opacity.
                g.DrawString(Caption,
                    Owner.Font,
                    new SolidBrush(Color.FromArgb(128, Owner.ForeColor)),
                    TextBounds,
                    new StringFormat()
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center
                    });

            }

        }

        private void DrawHoverButton(Graphics g, Rectangle bounds)
        {
            Owner.Renderer.DrawHoverSideMenuItem(g, bounds);
        }

        private void DrawSelectedButton(Graphics g, Rectangle bounds)
        {
            Owner.Renderer.DrawSelectedSideMenuItem(g, bounds);
            Owner.Renderer.DrawActiveItemMarker(g, GetActiveItemMarkerBounds(bounds));
        }

        /// <summary>
        /// Example: with scaled values of 3 and 4, an item at (0,100) of height 40 gets a marker at
        /// (3,103) that is 4 wide and 34 tall.
        /// </summary>
        private Rectangle GetActiveItemMarkerBounds(Rectangle itemBounds)
        {
            int padding = ApplicationRenderer.Scale(3, Owner);
            int width = ApplicationRenderer.Scale(4, Owner);
            return new Rectangle(itemBounds.X + padding, itemBounds.Y + padding, width, itemBounds.Height - padding * 2);
        }

        /// <summary>
        /// Example: with scaled icon size 24, padding 4, item height 32, owner width 200 and an
        /// image, imageSpace is 32, Bounds is (0,y,199,40), TextBounds is (36,y+4,160,32),
        /// ImageBounds is (4,y+8,24,24), and the method returns 40 plus the scaled ItemOffset.
        /// </summary>
        internal virtual int CalculateLayout(Graphics g, int y, bool reserveImageSpace)
        {
            int size = ApplicationRenderer.Scale(IsSecondaryItem ? Owner.SecondaryIconSize : Owner.IconSize, Owner);
            int padding = ApplicationRenderer.Scale(Owner.ItemPadding, Owner);
            int itemHeight = ApplicationRenderer.Scale(IsSecondaryItem ? Owner.SecondaryItemHeight : Owner.ItemHeight, Owner);
            // reserveImageSpace keeps captions aligned when some items have no image; the 8-pixel
            // gap is added without scaling.
            int imageSpace = (Image == null && !reserveImageSpace) ? 0 : size + 8;
            g.MeasureString(Caption, Owner.Font, Owner.Width - (padding * 2) - imageSpace);
            Bounds = new Rectangle(0, y, Owner.Width - 1, itemHeight + (padding * 2));
            TextBounds = new Rectangle(imageSpace + padding, y + padding,
                Owner.Width - (padding * 2) - imageSpace, (Bounds.Height - (padding * 2)));
            ImageBounds = new Rectangle(Bounds.X + padding, Bounds.Y + (Bounds.Height - size) / 2, size, size);
            return Bounds.Height + ApplicationRenderer.Scale(Owner.ItemOffset, Owner);
        }
    }

    public class MenuSeparator : MenuItem
    {
        public MenuSeparator(VerticalMenuControl owner) : base(owner)
        {
        }

        /// <summary>
        /// Ignores hover, selection and enabled state and draws a faint line across the middle, 5
        /// pixels in from each side.
        /// </summary>
        public override void Draw(Graphics g, bool isHover, bool isSelected)
        {
            int y = Bounds.Y + Bounds.Height / 2;
            g.DrawLine(new Pen(Color.FromArgb(50, Owner.ForeColor)), Bounds.X + 5, y, Bounds.Right - 5, y);
        }

        /// <summary>
        /// Padding and offset are used unscaled here, unlike in the base class; with ItemPadding 4
        /// the height is 9. ImageBounds is left unset.
        /// </summary>
        internal override int CalculateLayout(Graphics g, int y, bool reserveImageSpace)
        {
            Bounds = new Rectangle(0, y, Owner.Width, 1 + Owner.ItemPadding * 2);
            TextBounds = Bounds;
            return Bounds.Height + Owner.ItemOffset;
        }
    }

    /// <summary>
    /// Carries a single menu item, which is set in the constructor and read-only afterwards.
    /// </summary>
    public class MenuItemEventArgs : EventArgs
    {
        public MenuItem MenuItem { get; private set; }
        public MenuItemEventArgs(MenuItem menuItem)
        {
            MenuItem = menuItem;
        }
    }
}
