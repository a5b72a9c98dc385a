/*
 * Pairs a System.Drawing.Color with the Document it belongs to. RtfWriter finds it with IndexOf in
 * Document.Colors, so text must use the same instance that is in that list.
 */
using System.Drawing;

namespace DocumentLibrary.Document
{
    public class DefinedColor
    {
        private Document document;
        private Color color;

        public Document Document
        {
            get { return document; }
            set { document = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public DefinedColor(Document document, Color color)
        {
            this.document = document;
            this.color = color;
        }
    }
}
