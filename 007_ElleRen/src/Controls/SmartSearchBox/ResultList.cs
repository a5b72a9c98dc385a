/*
 * Keeps a list of result groups, filters their items against the search text, places the visible
 * titles and items at their scrolled positions and paints them with one item highlighted. Setting
 * Groups or calling SearchResultsFor filters again. The selection is kept while it still matches,
 * otherwise it moves to the first visible item, and the list scrolls back to the top.
 * LayoutResults writes the Bounds of each visible title and item. Painting, hit testing on mouse
 * move and click, and scrolling the selection into view all read those bounds, so LayoutResults
 * runs after every change to the scroll offset, the size or the selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;

namespace ElleRen.Controls.SmartSearchBox
{
    /// <summary>
    /// Draws the <see cref="ResultGroup"/>s under their titles, each item with its icon, name and
    /// description, filtered by the search text (name or tags). One item is selected (the keys of
    /// the search box move it); a click or <see cref="ConfirmChoice"/> raises ResultSelected with
    /// the item's action.
    /// </summary>
    public class ResultList : UserControl
    {
        private List<ResultGroup> groups = new List<ResultGroup>();
        private string searchText = "";
        private ResultItem selectedItem;
        private int scrollBarY;

        public event EventHandler<ResultEventArgs> ResultSelected;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ResultGroup> Groups
        {
            get => groups;
            set
            {
                // A null list becomes empty, so the LINQ queries over groups never meet null.
                groups = value ?? new List<ResultGroup>();
                UpdateResults();
            }
        }

        public Project Project { get; private set; }

        public int ItemHeight { get; set; } = 36;

        public int TitleHeight { get; set; } = 17;

        /// <summary>
        /// How far the list is scrolled down, in pixels.
        /// </summary>
        public int ScrollBarY
        {
            get => scrollBarY;
            set
            {
                // The offset is clamped to the range from 0 to the content height minus the client
                // height. For example, content 200 high in a 150-high control allows 0–50, and
                // content shorter than the control pins the offset at 0. The setter only
                // invalidates; callers run LayoutResults so that the bounds follow the new offset.
                scrollBarY = Math.Max(0, Math.Min(value, Math.Max(0, GetContentHeight() - ClientSize.Height)));
                Invalidate();
            }
        }

        public ResultList()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, false);
        }

        public void SetProject(Project project)
        {
            Project = project;
        }

        public void SearchResultsFor(string text)
        {
            // Null becomes empty, which Matches treats as showing every item.
            searchText = text ?? "";
            UpdateResults();
        }

        public void SelectPrevious() => MoveSelection(-1);

        public void SelectNext() => MoveSelection(1);

        public void ConfirmChoice()
        {
            // Nothing is raised when no item is visible, because the selection is null then.
            if (selectedItem != null)
                ResultSelected?.Invoke(this, new ResultEventArgs(selectedItem.Action));
        }

        /// <summary>
        /// The height that shows every visible item, at most eight items high.
        /// </summary>
        public int GetPreferredHeight(int deviceDpi)
        {
            // The cap is one title plus eight items, in 96-dpi units. With the defaults that is 17
            // + 8 * 36 = 305, which at 144 dpi gives 305 * 144 / 96 = 457 in integer arithmetic,
            // plus 2.
            int maxHeight = TitleHeight + 8 * ItemHeight;
            return Math.Min(GetContentHeight(), maxHeight) * deviceDpi / 96 + 2;
        }

        private bool Matches(ResultItem item)
        {
            // Blank text matches everything. Otherwise the trimmed text is searched for anywhere
            // in the name, ignoring case under the current culture, and the untrimmed text is also
            // handed to the item's tag check.
            return searchText.Trim().Length == 0
                || (item.Name ?? "").IndexOf(searchText.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0
                || item.ContainsTag(searchText);
        }

        /// <summary>
        /// A group shows only when at least one of its items matches, so empty groups get no title
        /// in the layout or the painting.
        /// </summary>
        private IEnumerable<ResultGroup> VisibleGroups => groups.Where(g => g.Items.Any(Matches));

        /// <summary>
        /// Items come in display order, group after group; MoveSelection steps through this order.
        /// </summary>
        private List<ResultItem> VisibleItems => VisibleGroups.SelectMany(g => g.Items.Where(Matches)).ToList();

        private int GetContentHeight()
        {
            // Each visible group adds its title and its matching items. For example, groups with 3
            // and 1 matches give 2 * 17 + 4 * 36 = 178.
            return VisibleGroups.Sum(g => TitleHeight + g.Items.Count(Matches) * ItemHeight);
        }

        private void UpdateResults()
        {
            List<ResultItem> items = VisibleItems;
            if (!items.Contains(selectedItem))
                selectedItem = items.FirstOrDefault();
            // The offset is reset before the layout so the new results start at the top; the clamp
            // already uses the new content height.
            ScrollBarY = 0;
            LayoutResults();
        }

        private void MoveSelection(int step)
        {
            List<ResultItem> items = VisibleItems;
            if (items.Count == 0)
                return;
            // IndexOf gives -1 when nothing is selected, so SelectNext lands on index 0 and
            // SelectPrevious is clamped to 0. Neither end wraps around.
            int index = Math.Max(0, Math.Min(items.Count - 1, items.IndexOf(selectedItem) + step));
            selectedItem = items[index];
            // This first layout makes the new selection's bounds match the current offset before
            // they are compared with the client area.
            LayoutResults();
            // The selected item is scrolled into view.
            if (selectedItem.Bounds.Top < 0)
                ScrollBarY += selectedItem.Bounds.Top;
            else if (selectedItem.Bounds.Bottom > ClientSize.Height)
                ScrollBarY += selectedItem.Bounds.Bottom - ClientSize.Height;
            // This second layout moves every bound by the adjusted offset.
            LayoutResults();
        }

        // Sets the bounds of the titles and items as they are drawn now (scrolled).
        private void LayoutResults()
        {
            // Starting at minus the offset places rows scrolled past the top at negative y.
            int y = -scrollBarY;
            foreach (ResultGroup group in VisibleGroups)
            {
                int top = y;
                group.TitleBounds = new Rectangle(0, y, ClientSize.Width, TitleHeight);
                y += TitleHeight;
                foreach (ResultItem item in group.Items.Where(Matches))
                {
                    item.Bounds = new Rectangle(0, y, ClientSize.Width, ItemHeight);
                    y += ItemHeight;
                }
                // The group's bounds span its title and all of its visible items.
                group.Bounds = new Rectangle(0, top, ClientSize.Width, y - top);
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Titles and items are as wide as the client area, so they are laid out again on every
            // resize.
            LayoutResults();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One wheel notch (Delta 120) scrolls by one item height, and a positive delta scrolls
            // up. Integer division drops smaller deltas, so a delta of 60 scrolls nothing.
            ScrollBarY -= e.Delta / 120 * ItemHeight;
            LayoutResults();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hovering selects the item under the pointer. Over a title or empty space the
            // selection stays as it was.
            ResultItem item = VisibleItems.FirstOrDefault(x => x.Bounds.Contains(e.Location));
            if (item != null && item != selectedItem)
            {
                selectedItem = item;
                Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Mouse move has already selected the item under the pointer, so a click confirms only
            // when it falls inside the selected item.
            if (selectedItem != null && selectedItem.Bounds.Contains(e.Location))
                ConfirmChoice();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (var titleFont = new Font(Font, FontStyle.Bold))
            using (var descriptionBrush = new SolidBrush(SystemColors.GrayText))
            using (var textBrush = new SolidBrush(ForeColor))
            {
                foreach (ResultGroup group in VisibleGroups)
                {
                    g.DrawString(group.Name ?? "", titleFont, descriptionBrush, group.TitleBounds.X + 4, group.TitleBounds.Y + 2);
                    foreach (ResultItem item in group.Items.Where(Matches))
                    {
                        Rectangle bounds = item.Bounds;
                        if (item == selectedItem)
                            g.FillRectangle(SystemBrushes.Highlight, bounds);
                        Brush brush = item == selectedItem ? SystemBrushes.HighlightText : textBrush;
                        // The icon is a square 8 pixels smaller than the row (28 by default) inset
                        // by 4; the text starts 6 pixels to the right of it.
                        int iconSize = ItemHeight - 8;
                        item.Icon?.Draw(g, new Rectangle(bounds.X + 4, bounds.Y + 4, iconSize, iconSize), (int)g.DpiX);
                        int textX = bounds.X + iconSize + 10;
                        g.DrawString(item.Name ?? "", Font, brush, textX, bounds.Y + 3);
                        // The description starts at the row's vertical middle, in gray text unless
                        // the item is selected.
                        g.DrawString(item.Description ?? "", Font, item == selectedItem ? brush : descriptionBrush, textX, bounds.Y + ItemHeight / 2);
                    }
                }
            }
        }
    }
}
