/*
 * Text entry that measures its string with the style font, wrapping at the default page width, and
 * draws it into whatever bounds it is given.
 */
using System.Drawing;


namespace ElleRen.Core.Projecting.Documentation
{
        public class TextItem:DocumentationItem
        {
            private string text;

            public string Text
            {
                get { return text; }
                set { text = value; }
            }

            public TextItem(string text)
            {
                this.text = text;
            }

            public override RectangleF CalculateBounds(Graphics g)
            {
                var maxWidth = Section.Owner.DefaultPageFormat.Width;
                // The page width is cast to int and used as the wrap width, so the measured height
                // grows with the number of wrapped lines.
                var size = g.MeasureString(text, Style.TextStyle.Font, (int)maxWidth);
                return new RectangleF(0, 0, size.Width, size.Height);
            }

            /// <summary>
            /// DrawString with a rectangle wraps the text to itemBounds rather than to the size
            /// measured earlier.
            /// </summary>
            protected override void DrawContent(Graphics g, RectangleF itemBounds, int dpi)
            {
                g.DrawString(text, Style.TextStyle.Font, Style.TextStyle.Brush, itemBounds);
            }
        }
}
