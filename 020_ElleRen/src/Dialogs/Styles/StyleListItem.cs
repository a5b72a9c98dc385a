/*
 * List entry pairing a StyleIdentifier with its ItemStyle, whose image is a rendered preview of
 * that style.
 */
using GarreTix.Controls.EnhancedList;
using System.Drawing;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting;
using ElleRen.Core;

namespace ElleRen.Dialogs.Styles
{
    public class StyleListItem : ImageListItem
    {
        private StyleIdentifier identifier;
        public StyleIdentifier Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }


        private ItemStyle style;
        public ItemStyle Style
        {
            get { return style; }
            set { style = value; }
        }


        /// <summary>
        /// When text is null the label comes from identifier.ToString(), so identifier must then be
        /// non-null.
        /// </summary>
        public StyleListItem(StyleIdentifier identifier, ItemStyle style, string text = null)
        {
            this.identifier = identifier;
            this.style = style;
            if (text != null)
                Text = text;
            else
                Text = identifier.ToString();
        }

        protected override void DrawImage(Graphics g, Rectangle imageBounds)
        {
            // A new renderer is made on each draw, with 5 pixels of padding and two-letter sample
            // texts for the name and text previews.
            StylePreviewRenderer renderer = new StylePreviewRenderer(g);
            renderer.Padding = 5;
            renderer.NamePreviewText = "Nm";
            renderer.TextPreviewText = "Tx";
            renderer.DrawStyle(style, imageBounds);
        }
    }
}
