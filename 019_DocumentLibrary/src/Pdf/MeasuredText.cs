/*
 * Holds a string together with its RectangleF bounds, set in the constructor and replaceable
 * through the properties; the class is visible only inside its assembly.
 */
using System.Drawing;

namespace DocumentLibrary.Pdf
{
    class MeasuredText
    {
        string text;
        RectangleF bounds;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        public RectangleF Bounds
        {
            get { return this.bounds; }
            set { this.bounds = value; }
        }

        public MeasuredText(string text, RectangleF bounds)
        {
            this.text = text;
            this.bounds = bounds;
        }
    }
}
