/*
 * Draws a heading and, under it, a scrolling list of fixed-height rows with hover and selection
 * highlights and optional delete icons. Paint places the rows downward from headerHeight, shifted
 * by the scrollbar value. MouseMove maps the pointer Y back to hoverIndex using the same geometry,
 * and mouse-up turns hoverIndex into a selection, a delete request or a context menu. Resize
 * recomputes the scroll range from the item count. ZoomControl scales the header font and heights,
 * and the wheel is handled in ProcessMouseWheel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Common.Gui.Scrollable;
using System.Drawing.Drawing2D;
using ElleRen.Core.Utils;
using ElleRen.Collections.Generic;
using ElleRen.Gui;
using System.ComponentModel.Design;
using ElleRen.Properties;

namespace ElleRen.Controls.StylishList
{
    public partial class StylishList : UserControl, IZoomable, IGlobalScrollable
    {
        private static Image deleteImage = Resources.Delete;
        /// <summary>
        /// A grayscale copy shared by all instances, drawn whenever the pointer is not over a row's
        /// delete icon.
        /// </summary>
        private static Image deleteImageG = deleteImage.ConvertToGrayScale();
        
        private List<IStylishCollectionItem> items = new List<IStylishCollectionItem>();
        private string headingText = "Heading";
        private Font headingFont = new Font(ApplicationRenderer.DefaultUIFontName, 16f, FontStyle.Bold);
        private Color headingColor = Color.Black;
        private Color itemColor = Color.Black;
        private bool showDeleteButtons;
        private bool showPinButtons;
        private bool deleteHover;
        /// <summary>
        /// X of the delete icon, recorded during Paint; MouseMove compares the pointer against it,
        /// so deleteHover relies on an earlier paint with delete buttons shown.
        /// </summary>
        private int deleteX;

        /// <summary>
        /// Item last right-clicked; Paint keeps drawing it with the hover look for as long as this
        /// field holds it.
        /// </summary>
        private IStylishCollectionItem clickedItem;

        /// <summary>
        /// -1 means no row; MouseMove computes this from Y without clamping, so it can also be
        /// negative or at least Items.Count.
        /// </summary>
        private int hoverIndex = -1;
        private int selectedIndex = -1;
        private int headerHeight = 35;
        private int lineHeight = 25;
        private Brush itemBrush;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IStylishCollectionItem> Items { get { return items; } set { items = value; } }
        public string HeadingText { get { return headingText; } set { headingText = value; } }
        public Font HeadingFont { get { return headingFont; } set { headingFont = value; } }
        public Color HeadingColor { get { return headingColor; } set { headingColor = value; } }
        /// <summary>
        /// Dropping the cached brush makes ItemBrush build a new one with the new colour on next
        /// use.
        /// </summary>
        public Color ItemColor { get { return itemColor; } set { itemBrush = null; itemColor = value; } }

        public int SelectedIndex { get { return selectedIndex; } set { selectedIndex = value; } }
        /// <summary>
        /// Returns null for any index outside the list, such as -1 or an index left over after
        /// items shrink.
        /// </summary>
        public IStylishCollectionItem SelectedItem { get { return selectedIndex > -1 && selectedIndex < items.Count ? items[selectedIndex] : null; } }

        public Brush ItemBrush 
        { 
            get 
            {
                // Created lazily and reused until ItemColor is set again.
                if (itemBrush == null) itemBrush = new SolidBrush(itemColor);
                return itemBrush; 
            } 
        }

        public ContextMenuStrip ItemContextMenu { get; set; }

        public bool ShowDeleteButtons { get { return showDeleteButtons; } set { showDeleteButtons = value; } }
        public bool ShowPinButtons { get { return showPinButtons; } set { showPinButtons = value; } }

        public event EventHandler ItemSelected;
        public void OnItemSelected(EventArgs e)
        {
            if (ItemSelected != null) ItemSelected(this, e);
        }

        public event EventHandler ItemDelete;
        public void OnItemDelete(EventArgs e)
        {
            if (ItemDelete != null) ItemDelete(this, e);
        }

        public StylishList()
        {
            InitializeComponent();
        }

        private void StylishList_Paint(object sender, PaintEventArgs e)
        {
            var sfRight = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int scrollbarWidth = verticalScrollBar.Visible ? verticalScrollBar.Width : 0;
            // Running top edge of the next row: it starts at minus the scroll offset and then
            // moves below the header, so scroll 40 and header 35 put row 0 at y = -5.
            int scrollValue = -verticalScrollBar.Value;

            var rHeader = new Rectangle(0, 0, Width, headerHeight);
            g.DrawString(headingText, headingFont, new SolidBrush(headingColor), rHeader, sfRight);

            scrollValue += headerHeight;

            Rectangle itemBounds = new Rectangle(0, headerHeight, Width - scrollbarWidth, Height - headerHeight);
            // The clip keeps rows scrolled up under the heading from drawing over it and keeps
            // them off the scrollbar strip.
            g.SetClip(itemBounds);

            for (int i = 0; i < items.Count; i++)
            {
                Rectangle itemRect = new Rectangle(5, scrollValue, Width - 10 - scrollbarWidth, lineHeight);
                // Rows outside the invalidated area are skipped but still advance the running top
                // so later rows stay aligned.
                if (!itemRect.IntersectsWith(e.ClipRectangle))
                {
                    scrollValue += itemRect.Height;
                    continue;
                }

                var item = items[i];

                var textRect = new Rectangle(10, scrollValue, Width - 15 - scrollbarWidth, lineHeight);

                string text = item.Name;

                if (selectedIndex == i) ApplicationRenderer.DrawButtonSelection(g, itemRect);
                if (hoverIndex == i || item == clickedItem) ApplicationRenderer.DrawButtonHover(g, itemRect);

                // When the item's own Draw returns false, the name is drawn as plain text, using
                // the hover colour on the hovered row.
                if (!item.Draw(g, textRect, this, hoverIndex == i))
                {
                    if (hoverIndex == i)
                        g.DrawString(text, Font, new SolidBrush(ApplicationRenderer.HoverForeColor), textRect, sfRight);
                    else
                        g.DrawString(text, Font, ItemBrush, textRect, sfRight);
                }

                if (showDeleteButtons)
                {
                    Rectangle imageRect = new Rectangle(itemRect.Right - 20, itemRect.Y + (itemRect.Height - 16) / 2, 16, 16);
                    // Rewritten for every painted row; all rows share the same X because each row
                    // spans the same width.
                    deleteX = imageRect.X;

                    if (deleteHover && hoverIndex == i)
                        g.DrawImage(deleteImage, imageRect);
                    else
                        g.DrawImage(deleteImageG, imageRect);
                }

                scrollValue += itemRect.Height;
            }

            g.ResetClip();
        }

        private void verticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            Invalidate();
        }

        private void verticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void StylishList_MouseMove(object sender, MouseEventArgs e)
        {
            // Inverse of the Paint layout: Y 70, header 35, scroll 15 and row 25 give (70 - 35 +
            // 15) / 25 = 2. Floor, unlike truncation, sends Y 20 in the header to -1 rather than
            // 0.
            hoverIndex = (int)Math.Floor((e.Y - headerHeight + verticalScrollBar.Value) / (double)lineHeight);
            if(showDeleteButtons)
                deleteHover = e.X > deleteX;
            Invalidate();
        }

        private void StylishList_MouseDown(object sender, MouseEventArgs e)
        {
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                // Copied without a range check; the events carry no item, so handlers read
                // SelectedIndex or SelectedItem, which returns null out of range.
                selectedIndex = hoverIndex;

                if (deleteHover && showDeleteButtons)
                    OnItemDelete(new EventArgs());
                else
                    OnItemSelected(new EventArgs());
            }
            else if (e.Button == MouseButtons.Right && hoverIndex >= 0 && hoverIndex < items.Count && ItemContextMenu != null)
            {
                clickedItem = items[hoverIndex];
                // The Tag carries the clicked item to the menu's item handlers.
                ItemContextMenu.Tag = items[hoverIndex];
                ItemContextMenu.Show(this, e.Location);
            }

            Invalidate();
        }

        private void StylishList_Resize(object sender, EventArgs e)
        {
            UpdateScrollbars();
        }

        private void UpdateScrollbars()
        {
            int contentHeight;
            {
                // For example, 10 items with header 35 and rows 25 give 285 pixels.
                contentHeight = headerHeight + items.Count * lineHeight;
            }

            if (contentHeight > ClientSize.Height)
            {
                verticalScrollBar.Visible = true;
                verticalScrollBar.Maximum = contentHeight;
                // With LargeChange set to the visible height, the top of the range leaves the last
                // row at the bottom edge.
                verticalScrollBar.LargeChange = ClientSize.Height;
            }
            else
            {
                if (verticalScrollBar.Visible)
                {
                    verticalScrollBar.Visible = false;
                    // Resetting to 0 keeps Paint and MouseMove from using a stale offset while the
                    // bar is hidden.
                    verticalScrollBar.Value = 0;
                    verticalScrollBar.Maximum = 0;
                }
            }
        }

        private void StylishList_MouseLeave(object sender, EventArgs e)
        {
            hoverIndex = -1;
            Invalidate();
        }

        
        public void ZoomControl(float zoom)
        {
            // Scales the current values, so repeated calls compound, and each height is truncated
            // to an int.
            headingFont = Resizer.ZoomFont(headingFont, zoom, Resizer.GetRelativeDpi(this));
            headerHeight = (int)(headerHeight * zoom);
            lineHeight = (int)(lineHeight * zoom);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Registers with the shared ScrollMessageFilter; OnMouseLeave below deregisters, and
            // its base call also raises MouseLeave, which clears hoverIndex.
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        public void ProcessMouseWheel(MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                // Scrolling down is capped at Maximum - LargeChange: Value 0, SmallChange 15,
                // Maximum 285 and LargeChange 200 give min(15, 85) = 15. The outer Max holds the
                // value at Minimum if that cap is negative.
                verticalScrollBar.Value = Math.Max(Math.Min(verticalScrollBar.Value + verticalScrollBar.SmallChange, verticalScrollBar.Maximum - verticalScrollBar.LargeChange), verticalScrollBar.Minimum);
            }
            else
            {
                // Scrolling up needs only the lower bound; setting Value raises ValueChanged,
                // which also invalidates.
                verticalScrollBar.Value = Math.Max(verticalScrollBar.Value - verticalScrollBar.SmallChange, verticalScrollBar.Minimum);
            }

            Invalidate();
        }
    }
}
