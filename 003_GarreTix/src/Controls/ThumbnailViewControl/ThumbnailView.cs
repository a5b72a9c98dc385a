/*
 * Holds a list of ThumbnailItem and places the visible ones in a grid whose column count follows
 * the client width. Each item's rectangle is stored in its Bounds in content coordinates. Painting
 * and hit-testing both shift by AutoScrollPosition to map between content and screen. BeginUpdate
 * and EndUpdate nest through a counter, so layout can wait while many items are added. A mouse
 * down sets SelectedItem, which repaints and raises SelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarreTix.Controls.ThumbnailViewControl
{
    /// <summary>
    /// A scrolling grid of thumbnails, each of ThumbnailSize with an optional caption of
    /// CaptionLines lines under it, Offset apart; a click selects one. Items without an image show
    /// DefaultImage; CustomThumbnailPaint lets the owner draw a thumbnail itself.
    /// </summary>
    public class ThumbnailView : ScrollableControl
    {
        /// <summary>
        /// List order is layout order, and when several items are hit, GetItemAt takes the first
        /// visible one.
        /// </summary>
        private readonly List<ThumbnailItem> items = new();
        /// <summary>
        /// Nesting depth of BeginUpdate calls; layout is skipped while it is above zero.
        /// </summary>
        private int updateCount;
        private ThumbnailItem selectedItem;

        public event EventHandler<CustomThumbnailPaintEventArgs> CustomThumbnailPaint;
        public event EventHandler SelectedItemChanged;

        public ThumbnailView()
        {
            // Selectable lets the Focus call in OnMouseDown take keyboard focus. ResizeRedraw
            // repaints on every size change.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
        }

        /// <summary>
        /// The size and caption properties do not lay out again when set; they take effect at the
        /// next UpdateLayout, which runs on add, clear, resize or EndUpdate.
        /// </summary>
        public Size ThumbnailSize { get; set; } = new Size(64, 64);
        public Size Offset { get; set; } = new Size(10, 10);
        public Padding ContentPadding { get; set; } = new Padding(5);
        public int CaptionLines { get; set; } = 1;
        public bool ShowCaption { get; set; } = true;
        public bool ShowThumbnailBorder { get; set; } = true;
        public Image DefaultImage { get; set; }

        public IReadOnlyList<ThumbnailItem> Items => items;

        public ThumbnailItem SelectedItem
        {
            get => selectedItem;
            set
            {
                // Assigning the current item again does nothing and raises no event; assigning
                // null clears the selection.
                if (selectedItem == value)
                    return;
                selectedItem = value;
                Invalidate();
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each BeginUpdate needs a matching EndUpdate; layout resumes only when the count returns
        /// to zero.
        /// </summary>
        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            // An EndUpdate at zero is ignored, so the counter never goes below zero.
            if (updateCount > 0 && --updateCount == 0)
                UpdateLayout();
        }

        public void Clear()
        {
            items.Clear();
            // Sets the field directly, so clearing raises no SelectedItemChanged.
            selectedItem = null;
            UpdateLayout();
        }

        public void AddItem(ThumbnailItem item)
        {
            // Inside BeginUpdate this only appends, and the layout waits for EndUpdate.
            items.Add(item);
            UpdateLayout();
        }

        /// <summary>
        /// For example, a font height of 13 with one caption line gives 15. The extra 2 matches the
        /// 2-pixel gap OnPaint leaves between image and caption.
        /// </summary>
        private int CaptionHeight => ShowCaption && CaptionLines > 0 ? Font.Height * CaptionLines + 2 : 0;

        /// <summary>
        /// With the defaults (64x64 thumbnail, padding of 5 on each side) and a 15-pixel caption, a
        /// cell is 74 by 89.
        /// </summary>
        private Size CellSize => new Size(ThumbnailSize.Width + ContentPadding.Horizontal, ThumbnailSize.Height + ContentPadding.Vertical + CaptionHeight);

        /// <summary>Places the visible items in rows that fit the width and sets the scroll area.</summary>
        private void UpdateLayout()
        {
            if (updateCount > 0)
                return;
            var cell = CellSize;
            // With a client width of 400, an offset of 10 and cells 74 wide, this gives (400 - 10)
            // / 84 = 4 columns. Max keeps one column when the view is narrower than a cell, which
            // also keeps the later divisions by perRow from dividing by zero.
            int perRow = Math.Max(1, (ClientSize.Width - Offset.Width) / (cell.Width + Offset.Width));
            int i = 0;
            foreach (var item in items.Where(x => x.Visible))
            {
                // Only visible items advance i, so hidden ones leave no gaps. With four columns, i
                // = 5 lands in column 1 of row 1: x = 10 + 84 = 94 and y = 10 + 99 = 109.
                item.Bounds = new Rectangle(Offset.Width + i % perRow * (cell.Width + Offset.Width), Offset.Height + i / perRow * (cell.Height + Offset.Height), cell.Width, cell.Height);
                i++;
            }
            // Rounds up, so 5 items in rows of 4 make 2 rows, and no items make 0 rows.
            int rows = (i + perRow - 1) / perRow;
            // A minimum width of 0 gives vertical scrolling only, because the columns are already
            // fitted to the width.
            AutoScrollMinSize = new Size(0, Offset.Height + rows * (cell.Height + Offset.Height));
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        private ThumbnailItem GetItemAt(Point location)
        {
            // AutoScrollPosition is negative when scrolled. At 100 pixels down it is -100, so a
            // click at y = 20 maps to content y = 120.
            var p = new Point(location.X - AutoScrollPosition.X, location.Y - AutoScrollPosition.Y);
            return items.FirstOrDefault(x => x.Visible && x.Bounds.Contains(p));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The view takes focus first, then sets the selection.
            Focus();
            // A click on empty space finds no item and so clears the selection.
            SelectedItem = GetItemAt(e.Location);
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            // After this shift, items are drawn at their content Bounds. Every visible item is
            // drawn, including those scrolled out of view.
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (var item in items.Where(x => x.Visible))
            {
                var b = item.Bounds;
                if (item == selectedItem)
                    g.FillRectangle(SystemBrushes.Highlight, b);
                var imageBounds = new Rectangle(b.X + ContentPadding.Left, b.Y + ContentPadding.Top, ThumbnailSize.Width, ThumbnailSize.Height);
                // A handler sets WasRendered to suppress the default image, but the border and
                // caption are still drawn.
                var args = new CustomThumbnailPaintEventArgs(g, item, imageBounds);
                CustomThumbnailPaint?.Invoke(this, args);
                var image = item.Image ?? DefaultImage;
                if (!args.WasRendered && image != null)
                    g.DrawImage(image, imageBounds);
                if (ShowThumbnailBorder)
                    g.DrawRectangle(SystemPens.ControlDark, imageBounds);
                if (CaptionHeight > 0)
                {
                    // The caption starts 2 pixels under the image and spans the cell's width;
                    // WordBreak and EndEllipsis cut text that does not fit.
                    var captionBounds = new Rectangle(b.X, imageBounds.Bottom + 2, b.Width, CaptionHeight);
                    TextRenderer.DrawText(g, item.Name, Font, captionBounds, item == selectedItem ? SystemColors.HighlightText : ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
