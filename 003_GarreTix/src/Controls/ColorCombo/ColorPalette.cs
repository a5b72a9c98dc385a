using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Resizing;
using GarreTix.Common.Gui.Scrollable;
using GarreTix.Common.Gui.Utils;
using GarreTix.Controls.ThemedControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.ColorCombo
{
    public class ColorPalette : UserControl, IZoomable, IGlobalScrollable
    {
        private System.ComponentModel.IContainer components;
        private GarreTix.Controls.ThemedControls.ThemedVScrollBar scrollBar;

        public ColorPalette()
        {
            InitializeComponent();


            // The control is made non-selectable, yet OnKeyDown still handles arrow keys and
            // Enter, and the internal Select* methods let a host drive keyboard navigation.
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.StandardClick, false);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }


        float scaleFactor = 1.0f;

        private List<NamedColor> colors = new List<NamedColor>();
        private Palette palette;
        
            

        int baseDefaultFieldWidth = 16;
        int baseDefaultFieldHeight = 16;
        int baseDefaultFieldOffsetX = 19;
        int baseDefaultFieldOffsetY = 19;

        int defaultFieldWidth = 16;
        int defaultFieldHeight = 16;
        int defaultFieldOffsetX = 19;
        int defaultFieldOffsetY = 19;

        int fieldWidth = 16;
        int fieldHeight = 16;

        int fieldOffsetX = 19;
        int fieldOffsetY = 19;

        int hoverIndex = -1;
        int columns = 11;

        private Color selectedColor = Color.Black;

        


        public event ColorChangedHandler ColorChanged;
        protected virtual void OnColorChanges(ColorChangeEventArgs e)
        {
            ColorChanged?.Invoke(this, e);
        }
        public event ColorChangedHandler ColorConfirmed;
        protected virtual void OnColorConfirmed(ColorChangeEventArgs e)
        {
            ColorConfirmed?.Invoke(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Scale is applied before the scroll layout, because UpdateScrollbars depends on the
            // padding and scrollbar width set by UpdateScale.
            UpdateScale(this.DeviceDpi);
            UpdateScrollbars();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            Graphics g = e.Graphics;
            SmoothingMode previousSmoothingMode = g.SmoothingMode;
            
            g.SmoothingMode = SmoothingMode.AntiAlias;


            bool isDark = ApplicationRenderer.BasicStyle.IsDarkMode;
            Color bgColor = ApplicationRenderer.BasicStyle.TextBoxBackgroundColor;
            Color borderColor = isDark ? Color.FromArgb(70, 75, 85) : Color.FromArgb(212, 218, 226);

            // One pixel is subtracted from width and height so the right and bottom edges of the 1
            // px border fall inside the client area.
            var clientBounds = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            int borderRadius = Math.Max(4, (int)(5 * scaleFactor));

            // Fill background
            using (System.Drawing.Drawing2D.GraphicsPath bgPath = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(clientBounds, borderRadius))
            using (SolidBrush bgBrush = new SolidBrush(bgColor))
            {
                g.FillPath(bgBrush, bgPath);
            }

            int columns = GetViewColumns();
            // One row beyond the visible count is added, and the loop below runs to rows
            // inclusive, so a row that is only partly scrolled into view is still drawn at the
            // bottom edge.
            int rows = GetViewRows() + 1;
            int cellRadius = Math.Max(2, (int)Math.Round(3.5f * scaleFactor));

            Color separatorColor = isDark ? Color.FromArgb(65, 255, 255, 255) : Color.FromArgb(42, 0, 0, 0);
            Color hoverBorderColor = ApplicationRenderer.BasicStyle.HoverBorderColor;
            if (hoverBorderColor.IsEmpty || hoverBorderColor.A == 0)
            {
                hoverBorderColor = Color.FromArgb(36, 82, 168);
            }
            
            // The clip is widened by 2 px on each side of the padded area so hover glow and
            // outlines that extend past a cell are not cut off, while still leaving the scrollbar
            // strip untouched.
            var patternClipRect = new Rectangle(
                Padding.Left - 2,
                Padding.Top - 2,
                ClientSize.Width - Padding.Horizontal - (scrollBar.Visible ? scrollBar.Width : 0) + 4,
                ClientSize.Height - Padding.Vertical + 4);

            var oldClip = g.Clip;
            g.SetClip(patternClipRect);
            
            using (System.Drawing.Pen separatorNonempty = new System.Drawing.Pen(separatorColor, 1.0f))
            using (System.Drawing.Pen separatorEmpty = new System.Drawing.Pen(isDark ? Color.FromArgb(55, 255, 255, 255) : Color.FromArgb(28, 0, 0, 0), 1.0f))
            using (System.Drawing.Pen hoverOutlinePen = new System.Drawing.Pen(Color.White, 2.0f * scaleFactor))
            using (System.Drawing.Pen hoverAccentPen = new System.Drawing.Pen(hoverBorderColor, 1.6f * scaleFactor))
            using (System.Drawing.Pen selectedPen = new System.Drawing.Pen(hoverBorderColor, 1.5f * scaleFactor))
            {
                // Whole rows scrolled past pick the first palette row to draw; the remainder
                // shifts every drawn row up by that many pixels. Example: with a 19 px row pitch
                // and a scroll value of 45, drawing starts two rows down, shifted up by 7 px.
                int renderOffsetY = scrollBar.Value / Math.Max(1, fieldOffsetY);
                int partialOffset = scrollBar.Value % Math.Max(1, fieldOffsetY);

                for (int y = 0; y <= rows; y++)
                {
                    int rowStartIndex = (y + renderOffsetY) * columns;
                    
                    if (rowStartIndex >= colors.Count) break;

                    bool hasSpaceInRow = false;
                    for (int x = 0; x < columns; x++)
                    {
                        int index = rowStartIndex + x;
                        if (index >= colors.Count) break;

                        if (!(colors[index] is EmptySpace))
                        {
                            var rectPixels = GetColorBounds(x, y, partialOffset);
                            var color = colors[index].Color;

                            bool isHovered = hoverIndex == index;
                            // ToArgb already includes alpha, so the extra alpha test does not
                            // change the result; named and unnamed colors with the same ARGB both
                            // count as selected.
                            bool isSelected = color.ToArgb() == selectedColor.ToArgb() && color.A == selectedColor.A;

                            // Expand hovered item slightly outward (only outward, no fill shift)
                            var hoverRectPixels = isHovered
                                ? Rectangle.Inflate(rectPixels, 1, 1)
                                : rectPixels;

                            using (var path = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(hoverRectPixels, cellRadius))
                            {
                                // Background pattern for transparent colors
                                if (color.A < 255)
                                {
                                    // The chessboard is clipped to the rounded cell so its corners
                                    // do not show outside the swatch; the previous clip is
                                    // restored so later cells are not cut to this one.
                                    var previousClip = g.Clip;
                                    g.SetClip(path, CombineMode.Intersect);
                                    ColorUtil.DrawChessboard(g, hoverRectPixels, this.DeviceDpi);
                                    g.Clip = previousClip;
                                }

                                // Fill the color itself
                                using (var brush = new SolidBrush(color))
                                {
                                    g.FillPath(brush, path);
                                }

                                // Outlines
                                if (isHovered)
                                {
                                    g.DrawPath(hoverOutlinePen, path);
                                    using (var glowPath = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(Rectangle.Inflate(hoverRectPixels, 1, 1), cellRadius + 1))
                                    {
                                        g.DrawPath(hoverAccentPen, glowPath);
                                    }
                                }
                                else if (isSelected)
                                {
                                    g.DrawPath(selectedPen, path);
                                }
                                else
                                {
                                    g.DrawPath(separatorNonempty, path);
                                }

                                // Draw checkmark on the currently selected color
                                if (isSelected)
                                {
                                    DrawCheckmark(g, hoverRectPixels, color);
                                }
                            }
                        }
                        else if (x == columns - 1)
                        {
                            hasSpaceInRow = true;
                        }
                    }

                    // Draw horizontal separator if there was an empty space row
                    if (hasSpaceInRow && rowStartIndex + columns < colors.Count)
                    {
                        var startRect = GetColorBounds(0, y, partialOffset);
                        int endX = GetColorBounds(columns - 1, y, partialOffset).Right;
                        int yPos = startRect.Bottom + (fieldOffsetY - fieldHeight) / 2;
                        if (colors[rowStartIndex] is EmptySpace)
                        {
                            yPos = startRect.Top + fieldHeight / 2;
                            g.DrawLine(separatorEmpty, startRect.Left, yPos, endX, yPos);
                        }
                    }
                }
            }

            g.Clip = oldClip;

            // Border
            using (System.Drawing.Drawing2D.GraphicsPath borderPath = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(clientBounds, borderRadius))
            using (System.Drawing.Pen borderPen = new System.Drawing.Pen(borderColor, 1.0f))
            {
                g.DrawPath(borderPen, borderPath);
            }

            g.SmoothingMode = previousSmoothingMode;
        }

        private void DrawCheckmark(Graphics g, Rectangle bounds, Color bgColor)
        {
            
            // Luma is blended toward white by the alpha, matching the light checkerboard seen
            // through transparent swatches. Example: opaque black gives 0 and a white check; black
            // at alpha 0 gives 255 and a dark check.
            double luma = (0.299 * bgColor.R + 0.587 * bgColor.G + 0.114 * bgColor.B) * (bgColor.A / 255.0) +
                          255.0 * (1 - bgColor.A / 255.0);
            
            // Above this brightness the checkmark is drawn dark; otherwise it is white, so it
            // stays visible on both light and dark swatches.
            Color checkColor = luma > 155 ? Color.FromArgb(30, 41, 59) : Color.White;

            float cx = bounds.X + bounds.Width / 2f;
            float cy = bounds.Y + bounds.Height / 2f;
            float size = Math.Min(bounds.Width, bounds.Height) * 0.24f;

            var p1 = new PointF(cx - size * 1.1f, cy + size * 0.05f);
            var p2 = new PointF(cx - size * 0.25f, cy + size * 0.9f);
            var p3 = new PointF(cx + size * 1.25f, cy - size * 0.85f);

            using (var pen = new Pen(checkColor, Math.Max(1.6f, 1.65f * scaleFactor)))
            {
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                pen.LineJoin = LineJoin.Round;
                g.DrawLines(pen, new[] { p1, p2, p3 });
            }
        }

        private Rectangle GetColorBounds(int x, int y, int scrollOffsetY)
        {
            return new Rectangle(x * fieldOffsetX + Padding.Left, y * fieldOffsetY + Padding.Top - scrollOffsetY, fieldWidth, fieldHeight);
        }

        private Point GetColorCoordinates(int index)
        {
            int x = index % columns;
            int y = index / columns;
            return new Point(x, y);
        }

        public int GetViewRows()
        {
            // The visible row count is capped by the palette's own row count, and never drops
            // below one even when the control is shorter than a row.
            return Math.Min((int)Math.Ceiling((float)colors.Count / GetViewColumns()), Math.Max(1, (Height - Padding.Vertical) / Math.Max(1, fieldOffsetY)));
        }

        public int GetViewColumns(int totalColors = 0)
        {
            // Always stick to the specific set number of columns
            return columns;
        }

        public int GetViewColumns(bool scrollBarVisible)
        {
            return columns;
        }



        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            var idx = GetColorIndexAt(e.Location);
            if (idx != -1)
            {
                ClickOnColor(colors[idx]);
            }
        }

        private int GetColorIndexAt(Point location)
        {
            int viewColumns = GetViewColumns();
            int localX = location.X - Padding.Left;
            // The scroll value is added so that a hit test maps to palette rows rather than screen
            // rows, matching the shift used when painting.
            int localY = location.Y - Padding.Top + scrollBar.Value;
            // Points in the top or left padding return -1 here, because integer division would
            // otherwise round small negative values up to row or column 0.
            if (localX < 0 || localY < 0) return -1;

            // Hit testing uses the full pitch, so the gap between swatches belongs to the swatch
            // on its left or above it.
            int col = localX / Math.Max(1, fieldOffsetX);
            if (col >= viewColumns) return -1;

            int row = localY / Math.Max(1, fieldOffsetY);
            int index = row * viewColumns + col;
            
            if (index >= 0 && index < colors.Count && !(colors[index] is EmptySpace))
            {
                return index;
            }
            return -1;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int oldHoverIndex = hoverIndex;
            hoverIndex = GetColorIndexAt(e.Location);

            if (hoverIndex != oldHoverIndex)
            {
                this.Cursor = hoverIndex != -1 ? Cursors.Hand : Cursors.Default;
                HoveredColorChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }
        public void ClickOnColor(NamedColor color)
        {
            // Clicking stores the color and raises only ColorConfirmed, not ColorChanged; the
            // repaint happens through later invalidation.
            selectedColor = color.Color;
            OnColorConfirmed(new ColorChangeEventArgs(selectedColor, 0));
        }

        public void UpdateScale(int dpi)
        {
            scaleFactor = ApplicationRenderer.GetScaleFactor(dpi);
            // The base sizes are scaled here, but UpdateScrollbars recomputes the working field
            // sizes from the client width, so it has to run after this method.
            defaultFieldWidth = (int)Math.Round(baseDefaultFieldWidth * scaleFactor);
            defaultFieldHeight = (int)Math.Round(baseDefaultFieldHeight * scaleFactor);
            defaultFieldOffsetX = (int)Math.Round(baseDefaultFieldOffsetX * scaleFactor);
            defaultFieldOffsetY = (int)Math.Round(baseDefaultFieldOffsetY * scaleFactor);

            fieldWidth = defaultFieldWidth;
            fieldHeight = defaultFieldHeight;
            fieldOffsetX = defaultFieldOffsetX;
            fieldOffsetY = defaultFieldOffsetY;

            // Set comfortable padding on all sides for rounded border room
            int pad = Math.Max(4, (int)Math.Round(6 * scaleFactor));
            // Padding is set from the scale factor, which overrides the designer value of 5.
            Padding = new Padding(pad);

            scrollBar.Width = GarreTix.Common.Gui.Rendering.ApplicationRenderer.Scale(11, this);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollbars();
            Invalidate();
        }

        private void UpdateScrollbars()
        {
            int viewColumns = Math.Max(1, GetViewColumns(false));
            int gap = Math.Max(2, (int)Math.Round(3 * scaleFactor));
            // Cells are sized to fill the available width, with at least 8 px of pitch per column.
            // Example: 200 px of width over 11 columns gives a pitch of 18, and with a 3 px gap
            // the swatch is 15 px.
            int newOffsetX = Math.Max(viewColumns * 8, ClientSize.Width - Padding.Horizontal) / viewColumns;
            int newWidth = Math.Max(8, newOffsetX - gap);
            
            float colorsToViewColumns = colors.Count / (float)viewColumns;
            int viewRows = (int)Math.Ceiling(colorsToViewColumns);
            // The row pitch is taken to be equal to the column pitch, because the cells are made
            // square below.
            int maxViewRows = Math.Max(1, (ClientSize.Height - Padding.Vertical) / Math.Max(1, newOffsetX));

            // When the rows do not fit, the width left beside the scrollbar and a 2 px margin is
            // used instead, and the scroll range is set to cover every row.
            if (viewRows > maxViewRows)
            {
                int scrollbarWidth = Math.Max(viewColumns * 8, ClientSize.Width - Padding.Horizontal - scrollBar.Width - 2);
                fieldOffsetX = scrollbarWidth / viewColumns;
                fieldWidth = Math.Max(8, fieldOffsetX - gap);
                fieldHeight = fieldWidth;
                fieldOffsetY = fieldOffsetX;

                // This runs only after the field pitch has been reassigned, because GetViewRows
                // reads fieldOffsetY; the result sets the page size so a page scroll keeps one row
                // of overlap.
                int newViewRows = GetViewRows();
                
                scrollBar.Maximum = viewRows * fieldOffsetY;
                scrollBar.LargeChange = Math.Max(fieldOffsetY, (newViewRows - 1) * fieldOffsetY);
                scrollBar.SmallChange = fieldOffsetY;
                scrollBar.Visible = true;
            }
            else
            {
                fieldOffsetX = newOffsetX;
                fieldWidth = newWidth;
                fieldHeight = fieldWidth;
                fieldOffsetY = fieldOffsetX;

                // The value is reset before Maximum drops to zero, so the drawing offset does not
                // hold a stale scroll once the bar is hidden.
                scrollBar.Value = 0;
                scrollBar.Maximum = 0;
                scrollBar.Visible = false;
            }
        }
        private void ScrollBar_Scroll(object sender, ThemedScrollEventArgs e)
        {
            this.Refresh();
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Wheel scrolling is routed through this method, which is called via IGlobalScrollable
        /// while the mouse is over the control, rather than through OnMouseWheel.
        /// </summary>
        public void ProcessMouseWheel(MouseEventArgs e)
        {
            ControlUtils.DoSystemMouseWheelScroll(scrollBar, e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The control registers with the scroll filter on enter and unregisters on leave, so
            // wheel input is sent here only while hovered.
            ScrollMessageFilter.Instance.EnterControl(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hoverIndex != -1)
            {
                hoverIndex = -1;
                this.Cursor = Cursors.Default;
                HoveredColorChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
            ScrollMessageFilter.Instance.LeaveControl(this);
        }
#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            UpdateScale(DeviceDpi);
            UpdateScrollbars();
        }
#endif

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Left)
            {
                SelectPreviousColor();
            }
            else if (e.KeyCode == Keys.Right)
            {
                SelectNextColor();
            }
            else if (e.KeyCode == Keys.Down)
            {
                SelectColorBelow();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SelectColorAbove();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                ConfirmColor();
            }
        }

        internal void SelectPreviousColor()
        {
            // This does nothing when nothing is hovered (-1) or the first cell is hovered. The
            // loop skips EmptySpace entries, but it can stop on index 0 even when that entry is an
            // EmptySpace.
            if (hoverIndex <= 0) return;
            do
            {
                hoverIndex--;
            } while (hoverIndex > 0 && colors[hoverIndex] is EmptySpace);
            HoveredColorChanged?.Invoke(this, EventArgs.Empty);

            Invalidate();
            AdjustView();
        }

        internal void SelectNextColor()
        {
            // The loop skips EmptySpace entries going forward; it can stop on the last index even
            // when that entry is an EmptySpace.
            if (hoverIndex >= colors.Count - 1) return;
            do
            {
                hoverIndex++;
            } while (hoverIndex < colors.Count - 1 && colors[hoverIndex] is EmptySpace);
            HoveredColorChanged?.Invoke(this, EventArgs.Empty);

            Invalidate();
            AdjustView();
        }

        internal void SelectColorBelow()
        {
            // Moving down steps one row, and one row more if it lands on an EmptySpace; it is
            // clamped to the last index, so from -1 it goes to the first cell of the second row.
            hoverIndex = Math.Min(colors.Count - 1, hoverIndex + columns);
            if (hoverIndex >= 0 && hoverIndex < colors.Count && colors[hoverIndex] is EmptySpace)
            {
                hoverIndex = Math.Min(colors.Count - 1, hoverIndex + columns);
            }
            HoveredColorChanged?.Invoke(this, EventArgs.Empty);

            Invalidate();
            AdjustView();
        }

        internal void SelectColorAbove()
        {
            // Moving up is clamped to index 0, and skips at most one EmptySpace row.
            hoverIndex = Math.Max(0, hoverIndex - columns);
            if (hoverIndex >= 0 && hoverIndex < colors.Count && colors[hoverIndex] is EmptySpace)
            {
                hoverIndex = Math.Max(0, hoverIndex - columns);
            }
            HoveredColorChanged?.Invoke(this, EventArgs.Empty);

            Invalidate();
            AdjustView();
        }

        private void AdjustView()
        {
            if (hoverIndex == -1) return;
            var coords = GetColorCoordinates(hoverIndex);
            var rect = GetColorBounds(coords.X, coords.Y, scrollBar.Value);
            // A 10 px margin at the bottom keeps the hovered cell clear of the border; the scroll
            // value is changed by the overshoot so that the cell just comes into view.
            if (rect.Bottom > ClientSize.Height - 10)
            {
                scrollBar.Value += rect.Bottom - (ClientSize.Height - 10);
            }
            else if (rect.Top < 0)
            {
                scrollBar.Value += rect.Top;
            }
        }

        internal void ConfirmColor()
        {
            // This confirms nothing unless the hovered index points at a real color, because
            // keyboard moves can leave it on an EmptySpace or at -1.
            if (hoverIndex >= 0 && hoverIndex < colors.Count && !(colors[hoverIndex] is EmptySpace))
            {
                ClickOnColor(colors[hoverIndex]);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Columns
        {
            get => columns;
            set => columns = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                // Setting the property always raises ColorChanged, even when the new value equals
                // the current one.
                selectedColor = value;
                Invalidate();
                OnColorChanges(new ColorChangeEventArgs(selectedColor, 0));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Palette Palette
        {
            get => palette;
            set
            {
                palette = value;
                // The palette's colors are copied into a local list, so later changes to
                // palette.Colors are not seen until the property is set again.
                colors.Clear();
                if (palette != null)
                {
                    colors.AddRange(palette.Colors);
                }
                UpdateScrollbars();
                Invalidate();
            }
        }

        public NamedColor HoveredColor
        {
            get
            {
                // Returns null when nothing is hovered or the hovered slot is an EmptySpace.
                if (hoverIndex < 0 || hoverIndex >= colors.Count || colors[hoverIndex] is EmptySpace)
                {
                    return null;
                }
                return colors[hoverIndex];
            }
        }

        public event EventHandler HoveredColorChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scrollBar = new GarreTix.Controls.ThemedControls.ThemedVScrollBar();
            this.SuspendLayout();

            this.scrollBar.Dock = DockStyle.Right;
            this.scrollBar.Location = new Point(131, 4);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new Size(12, 146);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Visible = false;
            this.scrollBar.ThemedScroll += new GarreTix.Controls.ThemedControls.ThemedScrollBar.ThemedScrollEventHandler(this.ScrollBar_Scroll);
            this.scrollBar.ValueChanged += new System.EventHandler(this.ScrollBar_ValueChanged);

            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.scrollBar);
            this.DoubleBuffered = true;
            this.Name = "ColorPalette";
            this.Padding = new Padding(5);
            
            this.ResumeLayout(false);
        }
        #endregion
    }
}
