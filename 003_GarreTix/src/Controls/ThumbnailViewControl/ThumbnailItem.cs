/*
 * Holds one thumbnail's name, image, optional tag, rectangle and visibility as plain mutable
 * properties. It does no drawing or layout itself, so Bounds holds whatever its owner last
 * assigned, and a new item starts visible.
 */
using System.Drawing;

namespace GarreTix.Controls.ThumbnailViewControl
{
    public class ThumbnailItem
    {
        private string name;
        private object? tag;
        private Image image;
        private Rectangle bounds;
        private bool visible = true;

        public string Name { get => name; set => name = value; }
        public object? Tag { get => tag; set => tag = value; }
        public Image Image { get => image; set => image = value; }
        public Rectangle Bounds { get => bounds; set => bounds = value; }
        public bool Visible { get => visible; set => visible = value; }

        public ThumbnailItem(string name, Image image)
        {
            this.name = name;
            this.image = image;
        }
    }
}
