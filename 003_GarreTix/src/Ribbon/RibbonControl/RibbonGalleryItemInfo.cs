/*
 * Supplies a plain gallery item holding text, image and tag, and the per-slot wrapper that gives
 * an item its bounds, hit-testing and default drawing. RibbonGalleryItem never draws itself, so
 * its wrappers always use the caption-and-image layout.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;

namespace GarreTix.Ribbon.RibbonControl
{
    public class RibbonGalleryItem : IRibbonGalleryItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        public RibbonGalleryItem()
        {
        }

        public RibbonGalleryItem(string text)
        {
            Text = text;
        }

        public RibbonGalleryItem(string text, Image image) : this(text)
        {
            Image = image;
        }

        /// <summary>
        /// Returning false tells the caller to use the default text-and-image drawing.
        /// </summary>
        public bool OwnerDraw(Graphics g, Font font, Rectangle bounds)
        {
            return false;
        }
    }

    /// <summary>
    /// Pairs an item with its on-screen slot so it can be drawn, hit-tested and stored as the
    /// gallery's hover target.
    /// </summary>
    public class RibbonGalleryItemInfo : IRibbonGalleryComponent, IRibbonHitControl
    {
        public IRibbonGalleryItem Item { get; private set; }
        public Rectangle Bounds { get; set; }

        public RibbonGalleryItemInfo(IRibbonGalleryItem item)
        {
            Item = item;
        }

        public bool IsSelectable { get; set; } = true;

        public void Draw(PaintEventArgs e, Font font, RibbonBar ribbon)
        {
            var g = e.Graphics;
            var ownerDraw = Item.OwnerDraw(g, font, Bounds);
            if (!ownerDraw)
            {
                // The caption band is one font height plus 2 pixels at the bottom of the slot, and
                // the image is fitted into the area above it.
                var height = font.Height + 2;
                var textRect = new RectangleF(Bounds.X, Bounds.Bottom - height, Bounds.Width, height);
                var sf = new StringFormat { LineAlignment = StringAlignment.Far, Alignment = StringAlignment.Center };
                g.DrawString(Item.Text, font, Brushes.Black, textRect, sf);
                var imageBounds = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height - height);
                if (Item.Image != null)
                {
                    DrawingUtils.DrawRatioImage(g, Item.Image, imageBounds, true);
                }
            }
        }
        public bool Contains(Point location)
        {
            return Bounds.Contains(location);
        }
        /// <summary>
        /// Empty, because item clicks are handled by the gallery's selection call before this runs.
        /// </summary>
        public void PerformClick()
        {
        }
    }
}
