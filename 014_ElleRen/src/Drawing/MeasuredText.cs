/*
 * Holds a string together with the rectangle it occupies. The bounds come from the caller; nothing
 * is measured here.
 */
using System.Drawing;

namespace ElleRen.Drawing {
    public class MeasuredText {
        private string text;
        private RectangleF bounds;

        public string Text {
            get { return text; }
            set { text = value; }
        }

        public RectangleF Bounds {
            get { return bounds; }
            set { bounds = value; }
        }

        public MeasuredText (string text, RectangleF bounds) {
            this.text = text;
            this.bounds = bounds;
        }
    }
}
