/*
 * A user control that draws a grid of square fields and highlights the block from the top-left
 * field to the one under the mouse. A click records that block as the chosen table size. Mouse
 * moves update hoverSize and repaint only when it changes. A click converts the point through
 * GetTableSizeAt, stores the size, hands it to the ribbon button through SelectResult, and closes
 * the hosting drop-down with ItemClicked so the host can report the size.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.Controls.TableCreationMenu
{
    public class TableCreationPopup : UserControl, IDropDownPanel
    {
        /// <summary>
        /// Pixel edge of one grid field; with maxRows and maxColumns it fixes the control's size
        /// and how mouse positions map to table sizes.
        /// </summary>
        int fieldSize = 15;

        int maxRows = 20, maxColumns = 15;

        Size hoverSize = new Size(1, 1);
        Size selectedSize = new Size(3, 3);

        public Size SelectedSize
        {
            get { return selectedSize; }
            set { selectedSize = value; }
        }

        public TableCreationPopup()
        {
            InitializeComponent();

            SetupButtons();
        }

        void InitializeComponent()
        {
            SuspendLayout();

            Name = "TableCreationPopup";
            Text = "";

            this.Padding = new Padding(4);

            DoubleBuffered = true;

            ResumeLayout(false);
        }

        void SetupButtons()
        {
            SuspendLayout();

            Controls.Clear();

            // The client area is exactly the grid plus padding: 15 columns and 20 rows of 15
            // pixels with 4 pixels on each side give 233 by 308.
            ClientSize = new Size(maxColumns * fieldSize + Padding.Horizontal, fieldSize * maxRows + Padding.Vertical);

            ResumeLayout(true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var g = e.Graphics;

            var rect = new Rectangle(0, 0, Width - 1, Height - 1);



            g.FillRectangle(new LinearGradientBrush(rect, Color.White, Color.WhiteSmoke, LinearGradientMode.Vertical), rect);

            // The highlight covers hoverSize fields from the padding corner, so a hover of 3 by 2
            // spans 45 by 30 pixels.
            var rect1 = new Rectangle(Padding.Left, Padding.Top, hoverSize.Width * fieldSize, hoverSize.Height * fieldSize);

            g.FillRectangle(new LinearGradientBrush(rect, Color.DodgerBlue, Color.LightSkyBlue, LinearGradientMode.BackwardDiagonal), rect1);

            var pen1 = new Pen(Color.FromArgb(100, Color.Black), 1);



            for (int i = 0; i < maxColumns; i++)
            {
                g.DrawLine(pen1, this.Padding.Left + i * fieldSize, this.Padding.Top, this.Padding.Left + i * fieldSize, this.Height - this.Padding.Bottom);
            }
            for (int i = 0; i < maxRows; i++)
            {
                g.DrawLine(pen1, this.Padding.Left, this.Padding.Top + i * fieldSize, this.Width - this.Padding.Right, this.Padding.Top + i * fieldSize);
            }

            g.DrawRectangle(pen1, new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Horizontal, this.Height - this.Padding.Vertical));

            var hoverPen = new Pen(Color.Black, 2);

            g.DrawRectangle(hoverPen, rect1);
            g.DrawRectangle(new Pen(Color.Black), new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ClickOnSize(this.GetTableSizeAt(e.Location));

        }

        Size GetTableSizeAt(Point location) {
            // The count is the number of whole fields before the point plus one, clamped to
            // 0..max. With 4 pixels of padding, X = 35 gives floor(31 / 15) + 1 = 3, while X = 2
            // gives floor(-0.13) + 1 = 0.
            int x = Math.Max(Math.Min((int)Math.Floor((double)(location.X - Padding.Left) / fieldSize) + 1, maxColumns), 0);
            int y = Math.Max(Math.Min((int)Math.Floor((double)(location.Y - Padding.Top) / fieldSize) + 1, maxRows), 0);

            return new Size(x, y);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hoverCurrent = hoverSize;
            this.hoverSize = GetTableSizeAt(e.Location);
            if (hoverSize != hoverCurrent)
                Invalidate();
        }

        public void ClickOnSize(Size size)
        {
            selectedSize = size;

            // After the result reaches the button, the parent is cast to ToolStripDropDown and
            // closed with ItemClicked, the only close reason the hosting window reports as a table
            // change.
            SelectResult(selectedSize);

            ((ToolStripDropDown)this.Parent).Close(ToolStripDropDownCloseReason.ItemClicked);
        }

        public RibbonDropDownButton Button
        {
            get; set;
        }

        public EnhancedDropDownControl Owner
        {
            get; set;
        }

        public void DoLayout()
        {
        }

        // The popup sizes itself from its grid of fields.
        Size? IDropDownPanel.DropDownPreferredSize => null;

        /// <summary>
        /// Passes the result to the attached ribbon button; with no Button set, the result goes
        /// nowhere.
        /// </summary>
        public void SelectResult(object result)
        {
            var button = Button;
            if (button != null)
            {
                button.SetResult(result);
            }
        }
    }
}
