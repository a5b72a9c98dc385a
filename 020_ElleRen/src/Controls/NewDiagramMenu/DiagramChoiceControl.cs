/*
 * Shows diagram types as tiles arranged in titled groups, and raises DiagramSelected when the user
 * clicks a tile or confirms one from the keyboard. Calculate lays out every tile and group, and
 * UpdateScrollbars and OnPaint then read those stored rectangles. All three run again whenever the
 * size, the scroll value, the scale or the filter changes. Typing a letter or digit opens a search
 * box at the bottom, and its text hides every tile that doesn't match. hoverItem is both the tile
 * under the mouse and the keyboard selection, so Enter, the arrow-style selectors and a click all
 * act on it.
 */
namespace ElleRen.Controls.NewDiagramMenu
{
    using GarreTix.Common.Gui.Rendering;
    using GarreTix.Common.Gui.Scrollable;
    using ElleRen.Core.Projecting;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;

    public class DiagramChoiceControl : UserControl, IGlobalScrollable, GarreTix.Common.Gui.Resizing.IZoomable
    {
        public delegate void DiagramSelectedEventHandler(object sender, DiagramTypeEventArgs e);

        public event DiagramSelectedEventHandler DiagramSelected;

        /// <summary>
        /// Raises DiagramSelected only when a handler is attached, passing this control as the
        /// sender.
        /// </summary>
        protected virtual void OnDiagramSelected(DiagramTypeEventArgs e)
        {
            if (DiagramSelected != null)
            {
                DiagramSelected(this, e);
            }
        }

        /// <summary>
        /// Tile size in pixels. UpdateScale, ZoomControl and ButtonWidth change it, and Calculate
        /// reads it.
        /// </summary>
        private int buttonWidth = 75;
        private int buttonHeight = 70;

        /// <summary>
        /// Hidden from designer serialization. Setting the list lays it out and sizes the scroll
        /// bar at once, but does not repaint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DiagramMenuGroup> Groups
        {
            get
            {
                return groups;
            }

            set
            {
                groups = value;
                Calculate();
                UpdateScrollbars();
            }
        }

        /// <summary>
        /// The tile and group under the mouse or picked from the keyboard, or null. Paint
        /// highlights them and Enter or a click selects hoverItem.
        /// </summary>
        private DiagramMenuItem hoverItem;
        private DiagramMenuGroup hoverGroup;

        private IContainer components;
        private VScrollBar scrollBar;
        private TextBox searchTextBox;
        private Panel searchPanel;
        private PictureBox searchIcon;
        private Button closeButton;

        private List<DiagramMenuGroup> groups = new List<DiagramMenuGroup>();

        #region IGlobalScrollable Members

        /// <summary>
        /// Setting the value raises ValueChanged on the scroll bar, which lays out and repaints the
        /// tiles.
        /// </summary>
        public int ScrollBarY
        {
            get { return scrollBar.Value; }
            set { scrollBar.Value = value; }
        }

        #endregion
        #region IZoomable Members

        /// <summary>The tiles and icons at their sizes for the screen's dpi (75 x 70 and 32 pixels at 96).</summary>
        public void UpdateScale(int dpi)
        {
            // At 144 dpi the zoom is 1.5, giving 112 x 105 tiles and 48-pixel icons.
            float zoom = dpi / 96f;
            buttonWidth = (int)(75 * zoom);
            buttonHeight = (int)(70 * zoom);
            iconSize = new Size((int)(32 * zoom), (int)(32 * zoom));
            Calculate();
            UpdateScrollbars();
            Invalidate();
        }

        /// <summary>
        /// Icon size inside a tile; the caption is drawn in the height left below it.
        /// </summary>
        private Size iconSize = new Size(32, 32);

        /// <summary>
        /// Setting this doesn't lay the tiles out again; only the next paint uses it.
        /// </summary>
        public Size IconSize
        {
            get
            {
                return iconSize;
            }

            set
            {
                iconSize = value;
            }
        }

        #endregion

        /// <summary>
        /// The group list is still empty here, so UpdateScrollbars resets the bar, which stays
        /// hidden while AutoHideScrollbar is true.
        /// </summary>
        public DiagramChoiceControl()
        {
            InitializeComponent();

            Calculate();
            UpdateScrollbars();
        }

        /// <summary>
        /// Places every visible group and tile from the top in client coordinates, minus the scroll
        /// value, so scrolled-off content gets negative Y values. Hidden groups and tiles get
        /// Rectangle.Empty, so hit tests and painting pass over them.
        /// </summary>
        private void Calculate()
        {
            // The title strip is the font height plus 6, e.g. 19 pixels for a 13-pixel font.
            int titleHeight = Font.Height + 6;

            int x = -scrollBar.Value;
            int stepSize = 0;
            foreach (DiagramMenuGroup group in groups)
            {
                if (group.Visible)
                {
                    int scrollBarDistance = (group.IsFixed) ? scrollBar.Value : 0;
                    x += scrollBarDistance;
                    int groupStart = x;

                    // Title bounds span the control's full width, and 4 pixels separate them from
                    // the first row of tiles.
                    group.TitleBounds = new Rectangle(0, x, Width, titleHeight);
                    x += titleHeight + 4;

                    stepSize = 0;
                    foreach (DiagramMenuItem item in group.Items)
                    {
                        if (item.Visible)
                        {
                            // Tiles flow left to right with 5-pixel gaps. With width 240 and
                            // 75-pixel tiles, X runs 0, 80, 160; then 240 + 75 > 240 wraps the
                            // next tile to X 0, one row plus 5 pixels lower.
                            item.Bounds = new Rectangle(stepSize, x, buttonWidth, buttonHeight);
                            stepSize += item.Bounds.Width + 5;

                            if (stepSize + item.Bounds.Width > Width)
                            {
                                stepSize = 0;
                                x += buttonHeight + 5;
                            }
                        }
                        else
                        {
                            item.Bounds = Rectangle.Empty;
                        }
                    }
                    if (group.Items.Count > 0)
                    {
                        // The bottom of the last visible tile ends the group, so a wrap after the
                        // last tile adds no empty row.
                        x = group.Items.Where(itm => itm.Visible).Last().Bounds.Bottom;
                    }

                    // Group bounds run from the title top to the last tile's bottom; 6 pixels then
                    // separate it from the next group.
                    group.Bounds = new Rectangle(0, groupStart, Width, x - groupStart);
                    x -= scrollBarDistance;
                    x += 6;
                }
                else
                {
                    group.Bounds = Rectangle.Empty;
                }
            }
        }

        /// <summary>
        /// A new width changes where rows wrap, so the layout and the scroll range are rebuilt
        /// before repainting.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Calculate();
            UpdateScrollbars();
            Invalidate();
        }

        /// <summary>
        /// Sizes the scroll bar from the laid-out height of the visible groups. It depends on
        /// Calculate having run first.
        /// </summary>
        private void UpdateScrollbars()
        {
            if (groups == null || groups.Count == 0)
            { 
                ResetScrollbars();
                return;
            }
            IEnumerable<DiagramMenuGroup> visibleGroups = groups.Where(x => x.Visible);
            if (visibleGroups == null || !visibleGroups.Any())
            {
                ResetScrollbars();
                return;
            }

            DiagramMenuGroup topGroup = visibleGroups.First();
            // Measured from the first visible group's top to the last one's bottom, so the scroll
            // offset cancels out.
            int menuHeight = visibleGroups.Last().Bounds.Bottom - topGroup.Bounds.Top;
            if (searchPanel.Visible)
            {
                // An open search panel covers the bottom, so its height plus 10 is added to keep
                // the last row reachable.
                menuHeight += searchPanel.Height + 10;
            }
            if (menuHeight > Height)
            {
                scrollBar.Maximum = menuHeight;
                scrollBar.SmallChange = 10;
                // One page is the client height minus 20, and never less than 10.
                scrollBar.LargeChange = Math.Max(ClientSize.Height - 20, 10);
                scrollBar.Visible = true;
            }
            else
            {
                ResetScrollbars();
            }
        }

        /// <summary>
        /// Returns to the top with an empty range.
        /// </summary>
        private void ResetScrollbars()
        {
            scrollBar.Value = 0;
            scrollBar.Maximum = 0;
            // With AutoHideScrollbar false the bar stays shown even when nothing can scroll.
            scrollBar.Visible = !AutoHideScrollbar;
        }

        /// <summary>Whether the scroll bar hides while all tiles fit; else it stays shown, empty.</summary>
        public bool AutoHideScrollbar { get; set; } = true;

        /// <summary>The width of a tile; the tiles are laid out again.</summary>
        public int ButtonWidth
        {
            get { return buttonWidth; }
            set
            {
                buttonWidth = value;
                Calculate();
                UpdateScrollbars();
                Invalidate();
            }
        }

        /// <summary>
        /// Registers with the shared ScrollMessageFilter while the pointer is over this control;
        /// OnMouseLeave unregisters it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        /// <summary>
        /// Uses whatever tile the last mouse move found, for any button; no folder is passed with
        /// the choice.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (hoverItem != null)
            {
                OnDiagramSelected(new DiagramTypeEventArgs(hoverItem.DiagramType, null));
            }
        }

        /// <summary>
        /// Hit tests on each move and repaints so the hover highlight follows the pointer.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            hoverItem = GetItemAt(e.Location);
            hoverGroup = GetGroupAt(e.Location);

            Invalidate();
        }

        /// <summary>
        /// Clears the hover so nothing stays highlighted and a click outside selects nothing.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            hoverItem = null;
            hoverGroup = null;
            Invalidate();
            ScrollMessageFilter.Instance.LeaveControl(this);
        }

        private DiagramMenuGroup GetGroupAt(Point point)
        {
            foreach (DiagramMenuGroup group in groups)
            {
                if (group.Bounds.Contains(point))
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks for tiles only inside a group whose bounds hold the point, and the first match in
        /// list order wins.
        /// </summary>
        private DiagramMenuItem GetItemAt(Point point)
        {
            foreach (DiagramMenuGroup group in groups)
            {
                if (group.Bounds.Contains(point))
                {
                    foreach (DiagramMenuItem item in group.Items)
                    {
                        if (item.Bounds.Contains(point))
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Draws from the rectangles Calculate stored and skips groups and tiles outside the client
        /// area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            StringFormat centeredFormat = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter
            };

            // LineLimit draws only whole lines of a tile caption in the space below the icon;
            // longer text ends in an ellipsis.
            StringFormat limitedFormat = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter,
                FormatFlags = StringFormatFlags.LineLimit
            };

            Font boldFont = new Font(Font, FontStyle.Bold);

            // OrderBy keeps the list order but puts fixed groups last, so they are drawn over the
            // groups that scroll beneath them.
            foreach (DiagramMenuGroup group in groups.OrderBy(x => x.IsFixed))
            {
                if (group.Visible)
                {
                    if (group.Bounds.IntersectsWith(ClientRectangle))
                    {
                        // The hovered group gets a white body, a light blue title and a 2-pixel
                        // blue underline; the others get a light gray gradient with a dark gray
                        // underline.
                        if (hoverGroup == group)
                        {
                            g.FillRectangle(Brushes.White, group.Bounds);
                            g.FillRectangle(new SolidBrush(Color.LightBlue), group.TitleBounds);
                            g.FillRectangle(new SolidBrush(Color.DodgerBlue), new Rectangle(group.TitleBounds.X, group.TitleBounds.Bottom - 2, group.TitleBounds.Width, 2));
                            g.DrawString(group.Caption ?? group.Name, boldFont, Brushes.Black, group.TitleBounds, centeredFormat);
                        }
                        else
                        {
                            g.FillRectangle(new LinearGradientBrush(group.Bounds, Color.FromArgb(225, 225, 225), Color.FromArgb(235, 235, 235), LinearGradientMode.Vertical), group.Bounds);
                            g.FillRectangle(new SolidBrush(Color.LightGray), group.TitleBounds);
                            g.FillRectangle(new SolidBrush(Color.DarkGray), new Rectangle(group.TitleBounds.X, group.TitleBounds.Bottom - 2, group.TitleBounds.Width, 2));
                            g.DrawString(group.Caption ?? group.Name, boldFont, new SolidBrush(Color.FromArgb(80, 80, 80)), group.TitleBounds, centeredFormat);
                        }

                        // Fixed groups get a gray outline.
                        if (group.IsFixed)
                        {
                            g.DrawRectangle(Pens.Gray, group.Bounds);
                        }

                        foreach (DiagramMenuItem item in group.Items)
                        {
                            if (item.Visible)
                            {
                                // The hover highlight comes from the application renderer, then
                                // the icon and the name are drawn on top of it.
                                if (item.Bounds.IntersectsWith(ClientRectangle))
                                {
                                    if (hoverItem == item)
                                    {
                                        ApplicationRenderer.GetRenderer(this).DrawButtonHover(g, item.Bounds);
                                    }
                                    // The icon is centred across the top of the tile and drawn for
                                    // the control's current dpi.
                                    item.Icon?.Draw(g, new Rectangle((item.Bounds.X + (item.Bounds.Width - iconSize.Width) / 2), item.Bounds.Y, iconSize.Width, iconSize.Height), this.DeviceDpi);
                                    // The name fills the tile below the icon.
                                    g.DrawString(item.Name, Font, Brushes.Black, new Rectangle(item.Bounds.X, item.Bounds.Y + iconSize.Height, item.Bounds.Width, item.Bounds.Height - iconSize.Height), limitedFormat);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both scroll events re-run the layout, because tile positions carry the scroll offset.
        /// </summary>
        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            Calculate();
            Invalidate();
        }

        private void scrollBar_ValueChanged(object sender, EventArgs e)
        {
            Calculate();
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }
        /// <summary>
        /// Moves three small steps (30 pixels) per notch. Scrolling down stops at Maximum minus
        /// LargeChange, e.g. Max 600, page 400, value 180 gives 200, not 210. Any delta that isn't
        /// negative scrolls up.
        /// </summary>
        public void ProcessMouseWheel(MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                scrollBar.Value = Math.Max(Math.Min(scrollBar.Value + scrollBar.SmallChange * 3, scrollBar.Maximum - scrollBar.LargeChange), scrollBar.Minimum);
            }
            else
            {
                scrollBar.Value = Math.Max(scrollBar.Value - scrollBar.SmallChange * 3, scrollBar.Minimum);
            }
        }

        private void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            ApplyFilter(searchTextBox.Text);
        }

        /// <summary>
        /// Shows only the tiles whose name or tags contain the text, ignoring case, and hides any
        /// group left with no match. The first match becomes the hover, so Enter picks it right
        /// away. Empty text matches every name, so every tile shows.
        /// </summary>
        private void ApplyFilter(string text)
        {
            hoverGroup = null;
            hoverItem = null;
            text = text.ToLower();
            foreach (DiagramMenuGroup group in groups)
            {
                // A group starts hidden and becomes visible only if one of its items matches.
                group.Visible = false;
                foreach (DiagramMenuItem item in group.Items)
                {
                    if (item.Name.ToLower().Contains(text) || item.ContainsTag(text))
                    {
                        if (hoverItem == null)
                        {
                            hoverItem = item;
                            hoverGroup = group;
                        }
                        group.Visible = true;
                        item.Visible = true;
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
            }
            Calculate();
            UpdateScrollbars();
            Invalidate();
            // Update paints at once instead of waiting for the next paint message, so results
            // follow each keystroke.
            Update();
        }
        /// <summary>
        /// Does nothing unless the search box is open. It then shows every tile again and gives
        /// focus back so typing can start a new search.
        /// </summary>
        public void EndSearch()
        {
            if (searchPanel.Visible)
            {
                searchPanel.Visible = false;
                ResetFilter();
                Focus();
            }
        }


        /// <summary>
        /// Makes every group and tile visible again, then lays out and repaints immediately.
        /// </summary>
        public void ResetFilter()
        {
            foreach (DiagramMenuGroup group in groups)
            {
                group.Visible = true;

                foreach (DiagramMenuItem item in group.Items)
                {
                    item.Visible = true;
                }
            }
            Calculate();
            UpdateScrollbars();
            Invalidate();
            Update();
        }

        /// <summary>
        /// Escape and Enter are caught only while the search box is open; at other times they reach
        /// the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (searchPanel.Visible)
            {
                if (keyData == Keys.Escape)
                {
                    EndSearch();
                    return true;
                }
                else if (keyData == Keys.Return)
                {
                    if (hoverItem != null)
                    {
                        ConfirmHoverItem();
                    }
                    // Enter is consumed even when no tile matched.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Raises the same selection a click would, with a null folder.
        /// </summary>
        public void ConfirmHoverItem()
        {
            if (hoverItem != null)
                OnDiagramSelected(new DiagramTypeEventArgs(hoverItem.DiagramType, null));
        }

        /// <summary>The shown tiles in the order they are laid out.</summary>
        private List<DiagramMenuItem> GetVisibleItems()
        {
            return groups.Where(g => g.Visible).SelectMany(g => g.Items.Where(i => i.Visible)).ToList();
        }

        public void SelectNextItem()
        {
            SelectItemByIndex(1);
        }

        public void SelectPreviousItem()
        {
            SelectItemByIndex(-1);
        }

        /// <summary>
        /// With no hover, a forward step picks the first tile and a backward step the last.
        /// Otherwise the index moves by the step and is clamped, so the ends don't wrap: with 5
        /// tiles and the last hovered, +1 stays on index 4.
        /// </summary>
        private void SelectItemByIndex(int step)
        {
            var items = GetVisibleItems();
            if (items.Count == 0)
                return;
            // A hover that is no longer visible gives IndexOf -1, so +1 lands on the first tile.
            int index = hoverItem == null ? (step > 0 ? 0 : items.Count - 1) : items.IndexOf(hoverItem) + step;
            SetHoverItem(items[Math.Max(0, Math.Min(items.Count - 1, index))]);
        }

        public void SelectItemBelow()
        {
            SelectItemInRow(1);
        }

        public void SelectItemAbove()
        {
            SelectItemInRow(-1);
        }

        /// <summary>The tile in the nearest row below (or above) the hovered one, the closest to it across.</summary>
        private void SelectItemInRow(int direction)
        {
            var items = GetVisibleItems();
            // Without a hover this falls back to the first or last visible tile.
            if (hoverItem == null)
            {
                SelectItemByIndex(direction);
                return;
            }
            var current = hoverItem.Bounds;
            // Takes the tiles wholly below (or above) the hovered one and groups them into rows by
            // Top. The nearest row is taken, even when it belongs to another group.
            var row = items.Where(i => direction > 0 ? i.Bounds.Top >= current.Bottom : i.Bounds.Bottom <= current.Top)
                           .GroupBy(i => i.Bounds.Top)
                           .OrderBy(g => direction > 0 ? g.Key : -g.Key)
                           .FirstOrDefault();
            // Picks the tile in that row whose left edge is closest; when there is no such row the
            // hover stays.
            if (row != null)
                SetHoverItem(row.OrderBy(i => Math.Abs(i.Bounds.X - current.X)).First());
        }

        /// <summary>
        /// The hover group is the first group that holds the tile, so a group title highlights like
        /// it does on mouse hover.
        /// </summary>
        private void SetHoverItem(DiagramMenuItem item)
        {
            hoverItem = item;
            hoverGroup = groups.FirstOrDefault(g => g.Items.Contains(item));
            Invalidate();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            EndSearch();
        }

        /// <summary>
        /// A letter or digit opens the search box seeded with that character, so the first
        /// keystroke isn't lost.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (char.IsLetterOrDigit(e.KeyChar) && !char.IsWhiteSpace(e.KeyChar))
            {
                searchPanel.Visible = true;
                // Setting Text raises TextChanged, which filters on this one character.
                searchTextBox.Text = e.KeyChar.ToString();
                searchTextBox.SelectionStart = searchTextBox.Text.Length;
                // Places the panel across the bottom, leaving 30 pixels on the right for the
                // scroll bar.
                searchPanel.Bounds = new Rectangle(0, ClientSize.Height - searchPanel.Height, ClientSize.Width - 30, searchPanel.Height);
                searchTextBox.Focus();
            }
        }

        #region IZoomable Members

        /// <summary>
        /// Scales the current sizes, so repeated calls compound, and nothing is laid out again
        /// until the next Calculate.
        /// </summary>
        public void ZoomControl(float zoom)
        {
            buttonWidth = (int)(buttonWidth * zoom);
            buttonHeight = (int)(buttonHeight * zoom);
            iconSize = new Size((int)(iconSize.Width * zoom), (int)(iconSize.Height * zoom));
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The scroll bar is docked right and the search panel is anchored to the bottom, hidden at
        /// first. AutoScaleMode.None leaves dpi scaling to UpdateScale.
        /// </summary>
        private void InitializeComponent()
        {
            scrollBar = new VScrollBar();
            searchTextBox = new TextBox();
            searchPanel = new Panel();
            closeButton = new Button();
            searchIcon = new PictureBox();
            searchPanel.SuspendLayout();
            ((ISupportInitialize)searchIcon).BeginInit();
            SuspendLayout();

            scrollBar.Dock = DockStyle.Right;
            scrollBar.Location = new Point(348, 0);
            scrollBar.Name = "scrollBar";
            scrollBar.Size = new Size(17, 501);
            scrollBar.TabIndex = 0;
            scrollBar.Scroll += new ScrollEventHandler(scrollBar_Scroll);
            scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);

            searchTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            searchTextBox.Location = new Point(29, 3);
            searchTextBox.Name = "searchTextBox";
            searchTextBox.Size = new Size(254, 20);
            searchTextBox.TabIndex = 1;
            searchTextBox.TextChanged += new EventHandler(searchTextBox_TextChanged);

            searchPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            searchPanel.BackColor = Color.Black;
            searchPanel.Controls.Add(closeButton);
            searchPanel.Controls.Add(searchIcon);
            searchPanel.Controls.Add(searchTextBox);
            searchPanel.Location = new Point(0, 474);
            searchPanel.Name = "searchPanel";
            searchPanel.Size = new Size(315, 27);
            searchPanel.TabIndex = 2;
            searchPanel.Visible = false;

            closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            closeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 0, 0);
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.Image = ElleRen.Properties.Resources.CloseWhite;
            closeButton.Location = new Point(289, 1);
            closeButton.Name = "closeButton";
            closeButton.Size = new Size(23, 23);
            closeButton.TabIndex = 3;
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new EventHandler(closeButton_Click);

            searchIcon.BackgroundImage = ElleRen.Properties.Resources.FindWhite;
            searchIcon.BackgroundImageLayout = ImageLayout.Center;
            searchIcon.Location = new Point(3, 3);
            searchIcon.Name = "searchIcon";
            searchIcon.Size = new Size(20, 20);
            searchIcon.TabIndex = 2;
            searchIcon.TabStop = false;

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(searchPanel);
            Controls.Add(scrollBar);
            DoubleBuffered = true;
            ForeColor = Color.Black;
            Name = "DiagramChoiceControl";
            Size = new Size(365, 501);
            searchPanel.ResumeLayout(false);
            searchPanel.PerformLayout();
            ((ISupportInitialize)searchIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
