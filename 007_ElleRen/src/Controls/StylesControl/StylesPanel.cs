/*
 * Shows ItemStyle objects in an owner-drawn list box, each row a square preview as tall as the row
 * followed by the style's name, in bold for DefaultStyle. Styles are added with Add, AddRange or
 * SetStyles, and Clear also drops DefaultStyle. Renaming places a TextBox child over the selected
 * row's name; EndRenaming removes it and raises StyleRenamed for a changed, non-blank name,
 * leaving the actual rename to the handler. A double click with a selection raises StyleApplied
 * without arguments, so handlers read SelectedStyle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Controls.StylesControl
{
    /// <summary>
    /// The styles of a style set, each drawn as a preview with its name, as a list or as a table of
    /// tiles. A double click applies the selected style; a style is renamed in place.
    /// </summary>
    public class StylesPanel : ListBox
    {
        private ViewStyle viewStyle = ViewStyle.List;
        private TextBox renameBox;

        public event EventHandler StyleApplied;

        public event EventHandler<RenameEventArgs> StyleRenamed;

        public StylesPanel()
        {
            // With OwnerDrawFixed every row is ItemHeight high and is painted by OnDrawItem.
            DrawMode = DrawMode.OwnerDrawFixed;
            // Lets the control keep any height instead of snapping to whole rows.
            IntegralHeight = false;
            ItemHeight = 50;
        }

        /// <summary>The style shown as the set's default (its name in bold).</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemStyle DefaultStyle { get; set; }

        /// <summary>The style under the mouse; null when none.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object HoverField { get; set; }

        public int RowHeight
        {
            get { return ItemHeight; }
            // RowHeight is only another name for ItemHeight. The table column width is derived
            // from it only when ViewStyle is assigned.
            set { ItemHeight = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewStyle ViewStyle
        {
            get { return viewStyle; }
            set
            {
                viewStyle = value;
                // Table view uses the list box's multi-column layout.
                MultiColumn = value == ViewStyle.Table;
                // Tiles are twice as wide as rows are high; 50-high rows give 100-wide columns.
                ColumnWidth = ItemHeight * 2;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemStyle SelectedStyle
        {
            get { return SelectedItem as ItemStyle; }
        }

        public void Clear()
        {
            Items.Clear();
            DefaultStyle = null;
        }

        public void Add(ItemStyle style, bool isDefault)
        {
            Items.Add(style);
            // When several Add calls pass isDefault, the last of them wins.
            if (isDefault)
                DefaultStyle = style;
        }

        public void AddRange(ItemStyle[] styles)
        {
            // AddRange leaves DefaultStyle as it is.
            Items.AddRange(styles);
        }

        public void SetStyles(List<ItemStyle> styles)
        {
            BeginUpdate();
            // Clear also sets DefaultStyle to null and no default is set here, so no name is bold
            // until the caller assigns DefaultStyle.
            Clear();
            Items.AddRange(styles.ToArray());
            EndUpdate();
        }

        /// <summary>Opens an edit box over the selected style; Enter renames it, Escape cancels.</summary>
        public void StartRenaming()
        {
            ItemStyle style = SelectedStyle;
            if (style == null)
                return;
            // Any rename box still open is closed without renaming before a new one is made.
            EndRenaming(false);
            Rectangle bounds = GetItemRectangle(SelectedIndex);
            // The box starts ItemHeight from the row's left, past the preview square, and is
            // centred vertically and at least 40 wide. For a row at x 0, 200 wide and 50 high, it
            // sits at x 50 and is 150 wide.
            renameBox = new TextBox { Text = style.Name, Bounds = new Rectangle(bounds.X + ItemHeight, bounds.Y + (bounds.Height - Font.Height) / 2, Math.Max(40, bounds.Width - ItemHeight), Font.Height + 6) };
            renameBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    EndRenaming(true);
                else if (e.KeyCode == Keys.Escape)
                    EndRenaming(false);
            };
            // Leaving the box counts the same as pressing Enter.
            renameBox.LostFocus += (s, e) => EndRenaming(true);
            Controls.Add(renameBox);
            renameBox.Focus();
            renameBox.SelectAll();
        }

        private void EndRenaming(bool accept)
        {
            TextBox box = renameBox;
            if (box == null)
                return;
            // The field is cleared before the box is removed, so any later call, such as LostFocus
            // after Enter, finds null and returns; the event is raised at most once.
            renameBox = null;
            // The style renamed is whichever is selected when renaming ends.
            ItemStyle style = SelectedStyle;
            Controls.Remove(box);
            box.Dispose();
            // The text is compared with the old name untrimmed and handed on trimmed.
            if (accept && style != null && !string.IsNullOrWhiteSpace(box.Text) && box.Text != style.Name)
                StyleRenamed?.Invoke(this, new RenameEventArgs(style, box.Text.Trim()));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The background is drawn first, so an index outside the list, such as -1 on an empty
            // list, still gets its background.
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            var style = (ItemStyle)Items[e.Index];
            // The preview square is the row height minus 4 and is inset 2 pixels.
            var preview = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height - 4, e.Bounds.Height - 4);
            new StylePreviewRenderer(e.Graphics, (int)e.Graphics.DpiX) { Padding = 3, NamePreviewText = "Nm", TextPreviewText = "Tx" }.DrawStyle(style, preview);
            using (var font = style == DefaultStyle ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular))
            {
                // The width is never negative, even when the row is narrower than the preview.
                var text = new Rectangle(preview.Right + 4, e.Bounds.Y, Math.Max(0, e.Bounds.Right - preview.Right - 4), e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, style.Name, font, text, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexFromPoint(e.Location);
            // This only stores the style under the pointer; nothing here repaints when it changes.
            HoverField = index >= 0 && index < Items.Count ? Items[index] : null;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HoverField = null;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (SelectedStyle != null)
                StyleApplied?.Invoke(this, EventArgs.Empty);
        }
    }
}
