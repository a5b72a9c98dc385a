/*
 * Holds a grid button's text, image, tag and bounds. Every setter stores its value without checks,
 * so null text or image and an empty rectangle are kept as given. A GridButtonEventArgs refers to
 * an instance as the clicked button.
 */
using System.Drawing;

namespace GarreTix.Controls.FastGrid
{
    public class GridButton
    {
        private string text;
        private object tag;
        private Image image;
        private Rectangle bounds;

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        public object Tag
        {
            get
            {
                return tag;
            }

            set
            {
                tag = value;
            }
        }

        public Image Image
        {
            get
            {
                return image;
            }

            set
            {
                image = value;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }

            set
            {
                bounds = value;
            }
        }

        /// <summary>
        /// Text, tag and image stay null and bounds stay an empty rectangle until they are set.
        /// </summary>
        public GridButton()
        {
        }

        public GridButton(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Runs the text constructor first, then sets the image, so only the tag stays null.
        /// </summary>
        public GridButton(string text, Image image)
            : this(text)
        {
            this.image = image;
        }
    }
}
