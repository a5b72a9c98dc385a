/*
 * Plain holder for a button's text, tag, image and bounds, with RectangleF bounds so a hit area
 * can be kept in fractional coordinates; it draws nothing and handles no input itself.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ElleRen.Forms
{
    class ButtonField
    {
        private RectangleF bounds;
        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private Image image;
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        private object tag;
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Stores the four values as given, without checks, so a null text, tag or image stays
        /// null.
        /// </summary>
        public ButtonField(string text, object tag, Image image, RectangleF bounds)
        {
            this.text = text;
            this.tag = tag;
            this.image = image;
            this.bounds = bounds;
        }
    }
}
