/*
 * Draws a ribbon gallery's groups as a scrollable grid and turns pointer input into hover
 * highlighting and selection. OnResize rebuilds the layout through CalculateLayout, which fills
 * the caption and item lists in content coordinates and sizes the scroll bar. OnPaint and
 * GetItemAt then apply the scroll value to map between content and client coordinates. A click
 * closes Owner before calling gallery.Select.
 */
using System.Windows.Forms;
using GarreTix.Common;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.LightweightControls;

namespace GarreTix.Ribbon.RibbonControl
{
    /// <summary>
    /// The drop-down of a ribbon gallery: each group's caption, then its items in rows of cells of
    /// ItemSize; it scrolls with the wheel. Clicking an item selects it in the gallery and closes
    /// the drop-down.
    /// </summary>
    public class RibbonGalleryControl : Control
    {
        private readonly RibbonGallery gallery;
        private readonly VScrollBar scrollBar = new() { Dock = DockStyle.Right };
        /// <summary>
        /// Rebuilt from scratch on each layout; bounds are in content coordinates, so the scroll
        /// value must be applied when drawing or hit-testing.
        /// </summary>
        private readonly List<RibbonGalleryItemInfo> infos = new();
        private readonly List<(string Caption, Rectangle Bounds)> captions = new();
        /// <summary>
        /// Item under the pointer, or null; it is matched by reference against entries of infos.
        /// </summary>
        private RibbonGalleryItemInfo hoverItem;

        public RibbonGalleryControl(RibbonGallery gallery)
        {
            this.gallery = gallery;
            DoubleBuffered = true;
            Controls.Add(scrollBar);
            // Any scroll movement only repaints, since OnPaint reads the current Value.
            scrollBar.ValueChanged += (s, e) => Invalidate();
        }

        public Size ItemSize { get; set; } = new Size(80, 60);

        public EnhancedDropDownControl Owner { get; set; }

        /// <summary>
        /// Falls back to the control's own Font when there is no RibbonBar or it supplies no group
        /// font.
        /// </summary>
        private Font CaptionFont => gallery.RibbonBar?.Style.GroupFont ?? Font;

        /// <summary>Lays the groups out for the current width; positions are in content coordinates.</summary>
        private void CalculateLayout()
        {
            infos.Clear();
            captions.Clear();
            int width = ClientSize.Width - scrollBar.Width;
            // At least one column even for zero or negative width; for example, width 250 with
            // 80-wide cells gives 3 columns.
            int columns = Math.Max(1, width / Math.Max(1, ItemSize.Width));
            int y = 0;
            foreach (var group in gallery.Groups)
            {
                if (!string.IsNullOrEmpty(group.Caption))
                {
                    // Each caption row is the caption font height plus 4 pixels.
                    captions.Add((group.Caption, new Rectangle(0, y, width, CaptionFont.Height + 4)));
                    y += CaptionFont.Height + 4;
                }
                for (int i = 0; i < group.Items.Count; i++)
                {
                    // Items fill rows left to right; with 3 columns and 80x60 cells, item 4 lands
                    // at column 1, row 1, at (80, y+60).
                    var bounds = new Rectangle(i % columns * ItemSize.Width, y + i / columns * ItemSize.Height, ItemSize.Width, ItemSize.Height);
                    infos.Add(new RibbonGalleryItemInfo(group.Items[i]) { Bounds = bounds });
                }
                // Ceiling division moves y past the last partial row: 7 items in 3 columns take 3
                // rows.
                y += (group.Items.Count + columns - 1) / columns * ItemSize.Height;
            }
            scrollBar.Maximum = Math.Max(0, y);
            // With LargeChange equal to the visible height, the largest reachable Value is Maximum
            // - LargeChange + 1, which brings the last row to the bottom edge.
            scrollBar.LargeChange = Math.Max(1, ClientSize.Height);
            // Half an item row; OnMouseWheel moves three of these per wheel event, whatever the
            // delta's size.
            scrollBar.SmallChange = Math.Max(1, ItemSize.Height / 2);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Layout depends on ClientSize; until the first resize the lists are empty, so nothing
            // is drawn or hit.
            CalculateLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var ribbon = gallery.RibbonBar;
            // Without a RibbonBar there is no renderer or style, so only the base painting
            // happens.
            if (ribbon == null)
                return;
            ribbon.Renderer.DrawBodyBackground(e.Graphics, ClientRectangle, true);
            // The background is drawn in client coordinates first; the translation then shifts
            // captions and items up by the scroll value.
            e.Graphics.TranslateTransform(0, -scrollBar.Value);
            foreach (var caption in captions)
                TextRenderer.DrawText(e.Graphics, caption.Caption, CaptionFont, caption.Bounds, ribbon.Style.GroupForeColor, TextFormatFlags.VerticalCenter);
            foreach (var info in infos)
            {
                // The highlight is drawn before the item, so the item appears on top of it.
                if (info == hoverItem)
                    ribbon.Renderer.DrawHoverItem(e.Graphics, info.Bounds);
                info.Draw(e, ribbon.Style.GalleryItemFont, ribbon);
            }
        }

        /// <summary>
        /// Adds the scroll value to turn a client point into content coordinates; returns the first
        /// match or null.
        /// </summary>
        private RibbonGalleryItemInfo GetItemAt(Point point) =>
            infos.FirstOrDefault(i => i.Contains(new Point(point.X, point.Y + scrollBar.Value)));

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var item = GetItemAt(e.Location);
            // Repaints only when the hovered item changes, not on every move.
            if (item != hoverItem)
            {
                hoverItem = item;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var item = GetItemAt(e.Location);
            if (item == null)
                return;
            // A click on empty space does nothing; otherwise the drop-down is closed before the
            // gallery's selection is made.
            Owner?.Close(ToolStripDropDownCloseReason.ItemClicked);
            gallery.Select(item);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // A positive delta scrolls up; with SmallChange 30, Value moves by 90.
            int value = scrollBar.Value - Math.Sign(e.Delta) * scrollBar.SmallChange * 3;
            // Clamps to between 0 and Maximum - LargeChange + 1, with the upper bound floored at 0
            // when the content is shorter than the view.
            scrollBar.Value = Math.Max(0, Math.Min(Math.Max(0, scrollBar.Maximum - scrollBar.LargeChange + 1), value));
        }
    }
}
