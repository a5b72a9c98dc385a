/*
 * Draws one comment as a row split into two areas: the comment text on the left and a fixed-width
 * author column on the right. Both areas are derived from Bounds, with the author width scaled to
 * the owning panel's DPI. Draw shades the text area on hover or draws a separator line otherwise,
 * then writes the author name and creation date and renders the comment text with inner padding.
 * Bounds must be assigned before drawing, because every drawn area is derived from it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.TextRendering;
using ElleRen.Core.Projecting.Cooperation;
using TextRenderer = GarreTix.Common.TextRendering.TextRenderer;

namespace ElleRen.Cooperation.ItemProperties
{
	public class RenderedComment
    {
        /// <summary>
        /// The owning panel's DPI is read on every use, so a DPI change on that panel applies to
        /// the next layout or paint.
        /// </summary>
        int Dpi
        {
            get { return owner.DeviceDpi; }
        }

        /// <summary>
        /// The author column width in unscaled units; AuthorBounds and CommentBounds scale it on
        /// each call.
        /// </summary>
        int authorWidth = 150;
        CommentPanel owner;
		Comment comment;
		Rectangle bounds;

        internal static Font defaultFont = new Font(ApplicationRenderer.BasicStyle.DefaultUIFontName, 10);
        private static StringFormat sf = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
        };

        /// <summary>
        /// Centres the author name and date on both axes within the author column.
        /// </summary>
        private static StringFormat personSf = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center,
        };

        public Comment Comment
        {
			get { return comment; }
			set { comment = value; }
		}

		public Rectangle Bounds
        {
			get { return bounds; }
			set { bounds = value; }
		}

        public Rectangle AuthorBounds
        {
            get
            {
                // If ScaleD returns 150 for bounds X=10 and Width=600, the author column runs from
                // 460 to 610.
                int authorWidth = ApplicationRenderer.ScaleD(this.authorWidth, Dpi);
                return new Rectangle(bounds.Right - authorWidth, bounds.Y, authorWidth, bounds.Height);
            }
        }

        public Rectangle CommentBounds
        {
            get
            {
                int authorWidth = ApplicationRenderer.ScaleD(this.authorWidth, Dpi);
                // With the same numbers, the comment area runs from 10 to 460, so the two areas
                // meet without overlapping.
                return new Rectangle(bounds.X, bounds.Y, bounds.Width - authorWidth, bounds.Height);
            }
        }

        public RenderedComment(CommentPanel owner, Comment comment)
        {
            this.owner = owner;
            this.comment = comment;
		}

        public virtual void Draw(Graphics g, bool isHover)
        {
            using (SolidBrush b = new SolidBrush(ApplicationRenderer.BasicStyle.HoverColor1))
            using (Pen p = new Pen(ApplicationRenderer.BasicStyle.ListBorderColor, 2))
            using (SolidBrush brush = isHover ? new SolidBrush(ApplicationRenderer.BasicStyle.HoverForeColor) :
                new SolidBrush(ApplicationRenderer.BasicStyle.ListForeColor))
            {
                if (isHover)
                {
                    // On hover the whole text area gets a rounded background fill with a corner
                    // size of 5.
                    DrawingUtils.FillRoundRectangle(g, b, CommentBounds, 5);
                }
                else
                {
                    // When not hovered, a 2-pixel line on the text area's right edge separates it
                    // from the author column.
                    g.DrawLine(p, CommentBounds.Right, CommentBounds.Y, CommentBounds.Right, CommentBounds.Bottom);
                }

                // With no author, the author column is left empty and only the text is drawn.
                if (comment.Author != null)
                {
                    g.DrawString(comment.Author.Name + Environment.NewLine + comment.CreationDate.ToString(),
                        owner.Font, brush, AuthorBounds, personSf);
                }

                TextRenderer renderer = new TextRenderer(Dpi, g.DpiY);

                renderer.Text = comment.Text;
                // The default style is copied rather than edited, and only the text brush is
                // replaced with the button foreground colour.
                renderer.Text.DefaultStyle = new TextStyle(renderer.Text.DefaultStyle)
                {
                    TextBrush = new SolidTextBrush(ApplicationRenderer.BasicStyle.ButtonForeColor),
                };

                // The offset moves the text 5 scaled units in from the area's corner, and the draw
                // bounds take 10 off each size, giving 5 units of padding on every side.
                renderer.Offset = new Point(CommentBounds.X + ApplicationRenderer.ScaleD(5, Dpi), CommentBounds.Y + ApplicationRenderer.ScaleD(5, Dpi));
                renderer.DrawBounds = new Rectangle(0, 0,
                    CommentBounds.Width - ApplicationRenderer.ScaleD(10, Dpi),
                    CommentBounds.Height - ApplicationRenderer.ScaleD(10, Dpi));
                // Calculate runs after the text, offset and bounds are set, because Draw uses the
                // layout it produces.
                renderer.Calculate();

                renderer.Draw(g, CommentBounds, false);
            }
		}
	}
}
