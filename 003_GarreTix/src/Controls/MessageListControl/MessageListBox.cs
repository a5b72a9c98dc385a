/*
 * Lays out, paints and hit-tests message items in a scrollable, double-buffered control.
 * AddMessage stamps each item with this owner and its arrival index. UpdateLayout then stores
 * rectangles on every visible item, and OnPaint and GetItemAt read those rectangles back, shifted
 * by the scroll position. Hover and selection are item references that are redrawn by invalidating
 * the control.
 */
using System.Collections.Generic;

namespace GarreTix.Controls.MessageListControl
{
    /// <summary>
    /// A conversation: messages one under the other, each a box of text with its time and sender
    /// under it; the user's own messages stand on the right, the others' on the left. The list
    /// scrolls to the newest message when one is added.
    /// </summary>
    public class MessageListBox : UserControl
    {
        private readonly List<MessageItem> items = new();
        private MessageItem hoverItem;
        private MessageItem selectedItem;

        public event MessageEventHandler MessageSelected;

        public MessageListBox()
        {
            DoubleBuffered = true;
            AutoScroll = true;
        }

        public IReadOnlyList<MessageItem> Items => items;

        public MessageItem SelectedItem => selectedItem;

        public void AddMessage(MessageItem item)
        {
            item.Owner = this;
            item.OrderIndex = items.Count;
            items.Add(item);
            UpdateLayout();
            // Layout has just set AutoScrollMinSize to the content height. Asking for that height
            // as the scroll position moves the view to the bottom, since WinForms clamps it to the
            // furthest scroll.
            AutoScrollPosition = new Point(0, AutoScrollMinSize.Height);
        }

        public void Clear()
        {
            items.Clear();
            // Drops the hover and selection references, so they don't point at items that are no
            // longer in the list.
            selectedItem = hoverItem = null;
            UpdateLayout();
        }

        /// <summary>Places the messages: a box of at most two thirds of the width, the sender line under it.</summary>
        public void UpdateLayout()
        {
            using var g = CreateGraphics();
            // The scroll bar's width is always reserved, so the layout width stays the same
            // whether or not the bar shows.
            int width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            // For example, a client width of 417 with a 17-pixel bar gives width 400 and boxWidth
            // 266, so own messages start at x 126 and others at x 8. Below 90 usable pixels the
            // box stays 60 wide.
            int boxWidth = Math.Max(60, width * 2 / 3);
            int y = 8;
            foreach (var item in items.Where(i => i.Visible))
            {
                // Text wraps at the box width less 20 pixels, and those 20 pixels are added back
                // to the height as padding.
                var size = g.MeasureString(item.Text ?? "", Font, boxWidth - 20);
                int x = item.IsMine ? width - boxWidth - 8 : 8;
                item.TextBounds = new Rectangle(x, y, boxWidth, (int)size.Height + 20);
                item.SenderNameBounds = new Rectangle(x, item.TextBounds.Bottom, boxWidth, Font.Height + 20);
                item.Bounds = Rectangle.Union(item.TextBounds, item.SenderNameBounds);
                y = item.Bounds.Bottom + 8;
            }
            // Zero width means no horizontal scrolling. The height is the last box's bottom plus
            // the 8-pixel gap.
            AutoScrollMinSize = new Size(0, y);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Item bounds are in content coordinates. Shifting by AutoScrollPosition, which is
            // zero or negative, draws each item where the scroll places it.
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            foreach (var item in items.Where(i => i.Visible))
                item.Draw(e.Graphics, item == hoverItem, item == selectedItem);
        }

        private MessageItem GetItemAt(Point point)
        {
            // This reverses the paint shift, turning a client point into content coordinates.
            var content = new Point(point.X - AutoScrollPosition.X, point.Y - AutoScrollPosition.Y);
            return items.FirstOrDefault(i => i.Visible && i.Bounds.Contains(content));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var item = GetItemAt(e.Location);
            if (item != hoverItem)
            {
                hoverItem = item;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // A click on empty space clears the selection without raising MessageSelected.
            selectedItem = GetItemAt(e.Location);
            if (selectedItem != null)
                MessageSelected?.Invoke(this, new MessageEventArgs(selectedItem));
            Invalidate();
        }
    }
}
