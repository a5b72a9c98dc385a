/*
 * Gallery item data (text, image and tag) plus an OwnerDraw hook that returns a bool.
 */
using System.Drawing;

namespace Ribbon.RibbonControl
{
    public interface IRibbonGalleryItem
    {
        string Text { get; }

        Image Image { get; }

        object Tag { get; }

        bool OwnerDraw(Graphics g, Font font, Rectangle bounds);
    }
}
