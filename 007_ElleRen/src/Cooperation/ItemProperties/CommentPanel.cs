/*
 * Shows an element's comments as stacked rows of equal height and lets the user add one through a
 * dialog. UpdateLayout rebuilds the rows whenever the list is replaced, the panel is resized or a
 * comment is added. Each row's bounds are in unscrolled content coordinates, so painting and hit
 * testing both shift by AutoScrollPosition. AddNewComment appends to the shared list, lays out
 * again, scrolls to the new last row and only then raises CommentAdded, so handlers already see
 * the new comment in Comments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Cooperation;

namespace ElleRen.Cooperation.ItemProperties
{
    /// <summary>
    /// The comments on an element, one under the other, each with its author and date; a new one
    /// is written in the comment dialog and added at the end.
    /// </summary>
    public class CommentPanel : Panel
    {
        /// <summary>
        /// Row height before DPI scaling; layout and GetRecommendedSize both scale it with the
        /// control's DeviceDpi.
        /// </summary>
        private const int CommentHeight = 80;

        /// <summary>
        /// The getter returns this same list, so a caller holding Comments also sees comments added
        /// by AddNewComment.
        /// </summary>
        private List<Comment> comments = new List<Comment>();
        /// <summary>
        /// One row per comment, in the same order, replaced as a whole by UpdateLayout.
        /// </summary>
        private readonly List<RenderedComment> renderedComments = new List<RenderedComment>();
        /// <summary>
        /// The row under the mouse, drawn highlighted; it is compared by reference with the entries
        /// of renderedComments.
        /// </summary>
        private RenderedComment hoverComment;

        public event EventHandler CommentAdded;

        public CommentPanel()
        {
            // With AutoScrollMinSize set in UpdateLayout, this gives a vertical scroll bar once
            // the rows are taller than the panel.
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>The element commented on.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModelElement Item { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Comment> Comments
        {
            get { return comments; }
            set
            {
                // A null list becomes an empty one, so Add and Count never meet null.
                comments = value ?? new List<Comment>();
                UpdateLayout();
            }
        }

        /// <summary>True while the comment dialog is open.</summary>
        public bool IsDialogShown { get; private set; }

        /// <summary>Asks for a comment; the comment written becomes the current person's, dated now.</summary>
        public void AddNewComment()
        {
            using (var form = new CommentForm())
            {
                // KeepOpen in CommentsForm reads this flag while ShowDialog blocks; the finally
                // block resets it even if the dialog throws.
                IsDialogShown = true;
                try
                {
                    // On Cancel nothing is added, laid out or raised.
                    if (form.ShowDialog(FindForm()) != DialogResult.OK)
                        return;
                }
                finally
                {
                    IsDialogShown = false;
                }
                // Author is null when there is no Item or the item has no Project.
                comments.Add(new Comment { Author = Item?.Project?.CurrentPerson, CreationDate = DateTime.Now, Text = form.Comment });
            }
            // The layout has to run before ScrollToEnd, which needs the new last row's bounds.
            UpdateLayout();
            ScrollToEnd();
            CommentAdded?.Invoke(this, EventArgs.Empty);
        }

        public void ScrollToEnd()
        {
            // With no comments there is no row to scroll to.
            if (renderedComments.Count > 0)
                AutoScrollPosition = new Point(0, renderedComments.Last().Bounds.Bottom - AutoScrollPosition.Y);
        }

        /// <summary>The size that shows every comment without scrolling.</summary>
        public Size GetRecommendedSize()
        {
            // An empty panel still asks for one row; with three comments it asks for three scaled
            // rows plus the vertical padding.
            return new Size(Width, ApplicationRenderer.ScaleD(CommentHeight, this.DeviceDpi) * Math.Max(1, comments.Count) + Padding.Vertical);
        }

        /// <summary>
        /// Stacks the rows from the top across the full client width; with two comments and a
        /// scaled height of 80 they span 0–80 and 80–160, and AutoScrollMinSize becomes 0×160.
        /// </summary>
        private void UpdateLayout()
        {
            renderedComments.Clear();
            int height = ApplicationRenderer.ScaleD(CommentHeight, this.DeviceDpi);
            int y = 0;
            foreach (var comment in comments)
            {
                renderedComments.Add(new RenderedComment(this, comment) { Bounds = new Rectangle(0, y, ClientSize.Width, height) });
                y += height;
            }
            AutoScrollMinSize = new Size(0, y);
            Invalidate();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // The rows take the client width, so a resize has to rebuild them.
            UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // AutoScrollPosition is zero or negative, so this shifts the content-coordinate rows
            // up by the distance scrolled.
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (var comment in renderedComments)
                comment.Draw(e.Graphics, comment == hoverComment);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Reverses the paint translation, so the mouse point can be compared with the row
            // bounds.
            var point = new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
            var hover = renderedComments.FirstOrDefault(x => x.Bounds.Contains(point));
            // Repaints only when the hovered row changes, not on every mouse move.
            if (hover != hoverComment)
            {
                hoverComment = hover;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the highlight once the pointer has left the panel.
            hoverComment = null;
            Invalidate();
        }
    }
}
