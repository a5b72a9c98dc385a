/*
 * Bundles a Graphics surface with a current X and Y position, which start at the constructor's
 * values and can be changed freely through the setters.
 */
using System.Drawing;

namespace GarreTix.Common.TextRendering
{
    public class TextRenderingContext
    {
        private Graphics graphics;
        private float x;
        private float y;

        public Graphics Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }
        public float X
        {
            get { return x; }
            set { x = value; }
        }
        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// The arguments are stored as given, with no checks.
        /// </summary>
        public TextRenderingContext(Graphics g, float startX, float startY)
        {
            graphics = g;
            this.x = startX;
            this.y = startY;
        }
    }
}
