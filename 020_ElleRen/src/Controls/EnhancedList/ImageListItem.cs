/*
 * A list item that draws an image in a square at the left of the content area and moves the text
 * right, past the image, while keeping its base's ellipsis text.
 */
using System.Drawing;

namespace ElleRen.Controls.EnhancedList {
    public class ImageListItem : OneLineListItem {
        public override RectangleF TextBounds {
            get {
                // With ContentBounds X=0, Height=20 and Width=200, the text starts at X=30 and is
                // 170 wide, while the image ends at 25.
                return new RectangleF( ContentBounds.X + ContentBounds.Height + 10, ContentBounds.Y, ContentBounds.Width - ContentBounds.Height - 10, ContentBounds.Height );
            }
        }

        public virtual Rectangle ImageBounds {
            get {
                return new Rectangle( ContentBounds.X + 5, ContentBounds.Y, ContentBounds.Height, ContentBounds.Height );
            }
        }

        public Image Image { get; set; }

        /// <summary>
        /// The image is drawn after the base highlights and text, so it sits above the highlight.
        /// </summary>
        public override void Draw( Graphics g, bool isHover, bool isSelected ) {
            base.Draw( g, isHover, isSelected );

            DrawImage( g, ImageBounds );
        }

        protected virtual void DrawImage( Graphics g, Rectangle imageBounds ) {
            if ( Image != null )
                g.DrawImage( Image, imageBounds );
        }
    }
}
