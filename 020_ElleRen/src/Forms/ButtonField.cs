/*
 * Holds the data for one button drawn as a field: a float rectangle, a caption, an optional image
 * and a caller-supplied tag object, each set by the constructor and replaceable through its
 * property.
 */
using System.Drawing;

namespace ElleRen.Forms
{
    class ButtonField
    {
        RectangleF bounds;
        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
        string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        Image image;
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }
        object tag;
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public ButtonField(string text, object tag, Image image, RectangleF bounds)
        {
            this.text = text;
            this.tag = tag;
            this.image = image;
            this.bounds = bounds;
        }
    }
}
