/*
 * Carries what a handler needs to custom-paint one thumbnail: a graphics surface clipped to the
 * thumbnail's bounds, the item being drawn, and a WasRendered flag the handler can set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.ThumbnailViewControl
{
    public class CustomThumbnailPaintEventArgs : PaintEventArgs
    {
        public bool WasRendered { get; set; }
        public Rectangle ThumbnailBounds { get; private set; }
        public ThumbnailItem Thumbnail { get; set; }

        public CustomThumbnailPaintEventArgs(Graphics graphics, ThumbnailItem item, Rectangle thumbnailBounds) :
            base(graphics, thumbnailBounds)
        {
            Thumbnail = item;
            ThumbnailBounds = thumbnailBounds;
        }
    }
}
